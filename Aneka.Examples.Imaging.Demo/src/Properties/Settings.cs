/*
 * Declares the per-user settings with their defaults written as strings. ApplicationSettingsBase
 * converts each default to the property's type when the setting is first read. Each property reads
 * and writes one entry of the base indexer under its own name, and casts the stored object back to
 * its type. The shared Default instance is a Synchronized wrapper, so indexer access through it is
 * locked. Changes reach disk only when Save is called on the instance.
 */
using System.Configuration;
using System.Drawing;

using Aneka.Examples.Imaging.Filters;

namespace Aneka.Examples.Imaging.Demo.Properties
{
    /// <summary>
    /// The user-scoped settings that MainForm.LoadSettings reads and SaveSettings writes.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper whose indexer takes a lock. All access through Default is
        /// therefore serialized.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Each user keeps a separate stored value, which falls back to the default until first
        /// saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CheckAneka
        {
            // Unboxes the stored object, so its type must be exactly bool.
            get { return (bool)this["CheckAneka"]; }
            set { this["CheckAneka"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("localhost")]
        public string AnekaManagerHost
        {
            get { return (string)this["AnekaManagerHost"]; }
            set { this["AnekaManagerHost"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("9090")]
        public int AnekaManagerPort
        {
            get { return (int)this["AnekaManagerPort"]; }
            set { this["AnekaManagerPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AnekaUsername
        {
            get { return (string)this["AnekaUsername"]; }
            set { this["AnekaUsername"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string AnekaUserPassword
        {
            get { return (string)this["AnekaUserPassword"]; }
            set { this["AnekaUserPassword"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("64, 64")]
        public Size SliceDimension
        {
            get { return (Size)this["SliceDimension"]; }
            set { this["SliceDimension"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("ZeroFill")]
        public BorderFill FillMethod
        {
            get { return (BorderFill)this["FillMethod"]; }
            set { this["FillMethod"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Default")]
        public ConvolutionMode ConvMode
        {
            get { return (ConvolutionMode)this["ConvMode"]; }
            set { this["ConvMode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FilterName
        {
            get { return (string)this["FilterName"]; }
            set { this["FilterName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3, 3")]
        public Size KernelDimension
        {
            get { return (Size)this["KernelDimension"]; }
            set { this["KernelDimension"] = value; }
        }

        /// <summary>
        /// The kernel row by row, comma separated; the default leaves the image as it is with
        /// Norm 1.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0,0,0,0,1,0,0,0,0")]
        public string KernelData
        {
            get { return (string)this["KernelData"]; }
            set { this["KernelData"] = value; }
        }
    }
}
