// Stand-in for the grid framework's connection controls (namespace Aneka.UI.Common): host and port
// of the manager, and a user name and password.
using System;
using System.Windows.Forms;
using Aneka.Security;

namespace Aneka.UI.Common
{
    public class ConnectionControl : UserControl
    {
        private readonly TextBox tbHost = new TextBox();
        private readonly TextBox tbPort = new TextBox();
        private readonly CredentialControl credentialControl = new CredentialControl();

        public ConnectionControl()
        {
            // Added last, so it docks first at the top and the credentials fill the rest.
            credentialControl.Dock = DockStyle.Fill;
            Controls.Add(credentialControl);
            FieldPanel.Create(this, "Connection",
                new Label { Text = "Host" }, tbHost, new Label { Text = "Port" }, tbPort).Parent.Dock = DockStyle.Top;
        }

        public CredentialControl CredentialControl
        {
            get { return credentialControl; }
        }

        /// <summary>
        /// tcp://host:port/Aneka, or null when the host and port make no valid Uri. Setting a Uri
        /// fills the two boxes; setting null leaves them as they are.
        /// </summary>
        public Uri ManagerUri
        {
            get
            {
                int port;
                Uri uri;
                string host = tbHost.Text.Trim();
                if (host.Length == 0 || !int.TryParse(tbPort.Text.Trim(), out port) || port <= 0 || port > 65535)
                    return null;
                return Uri.TryCreate(string.Format("tcp://{0}:{1}/Aneka", host, port), UriKind.Absolute, out uri) ? uri : null;
            }
            set
            {
                if (value == null)
                    return;
                tbHost.Text = value.Host;
                tbPort.Text = value.Port.ToString();
            }
        }
    }

    public class CredentialControl : UserControl
    {
        private readonly TextBox tbUser = new TextBox();
        private readonly TextBox tbPassword = new TextBox { UseSystemPasswordChar = true };

        public CredentialControl()
        {
            FieldPanel.Create(this, "Credentials",
                new Label { Text = "User name" }, tbUser, new Label { Text = "Password" }, tbPassword).Parent.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// True when a user name is given.
        /// </summary>
        public bool IsValid
        {
            get { return tbUser.Text.Trim().Length > 0; }
        }

        /// <summary>
        /// Setting null clears both boxes.
        /// </summary>
        public ICredential UserCredentials
        {
            get { return new UserCredentials(tbUser.Text.Trim(), tbPassword.Text); }
            set
            {
                UserCredentials credentials = value as UserCredentials;
                tbUser.Text = credentials == null ? "" : credentials.Username;
                tbPassword.Text = credentials == null ? "" : credentials.Password;
            }
        }
    }

    internal static class FieldPanel
    {
        /// <summary>
        /// A titled group in owner holding a two-column grid of label and box pairs.
        /// </summary>
        internal static TableLayoutPanel Create(Control owner, string title, params Control[] pairs)
        {
            GroupBox group = new GroupBox { Text = title, Height = 30 + 28 * pairs.Length / 2 };
            TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill };
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            foreach (Control control in pairs)
            {
                control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                panel.Controls.Add(control);
            }
            group.Controls.Add(panel);
            owner.Controls.Add(group);
            return panel;
        }
    }
}
