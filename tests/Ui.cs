using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Convolution.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: private members by name, and a timer that
    /// answers every dialog they open.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// "caption: text" of every message box shown.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Every other dialog shown, after OnDialog has seen it.
        /// </summary>
        public readonly List<Form> Dialogs = new List<Form>();
        public DialogResult Reply = DialogResult.OK;
        /// <summary>
        /// Typed into file dialogs, which are then confirmed.
        /// </summary>
        public string FileName;
        /// <summary>
        /// Called on each other dialog; closed with Cancel when it returns without closing it.
        /// </summary>
        public Action<Form> OnDialog = form => { };

        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Ui()
        {
            timer.Tick += delegate { AnswerDialogs(); };
            timer.Start();
        }

        public static object Get(object target, string name)
        {
            return target.GetType().GetField(name, Members).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, Members).Invoke(target, args);
        }

        /// <summary>
        /// Runs the window's messages until done holds.
        /// </summary>
        public static void Pump(Func<bool> done, int timeoutMs = 30000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                lock (answered)
                    if (!form.Visible || !form.Modal || !answered.Add(form))
                        continue;
                // A dialog shown again (the progress window) is answered again.
                EventHandler forget = null;
                forget = delegate
                {
                    lock (answered)
                        answered.Remove(form);
                    form.VisibleChanged -= forget;
                };
                form.VisibleChanged += forget;
                // A dialog may belong to another thread (MainForm shows the slices from one).
                form.BeginInvoke(new MethodInvoker(() => Answer(form)));
            }
        }

        private void Answer(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", Members);
            if (text != null)
            {
                lock (Messages)
                    Messages.Add(form.Text + ": " + text.GetValue(form));
                form.DialogResult = Reply;
                return;
            }
            List<Control> controls = All(form).ToList();
            Button confirm = controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save");
            if (confirm != null)
            {
                controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = FileName;
                confirm.PerformClick();
                return;
            }
            lock (Dialogs)
                Dialogs.Add(form);
            // Mono keeps the result of the dialog's last showing.
            form.DialogResult = DialogResult.None;
            OnDialog(form);
            if (form.Visible && form.DialogResult == DialogResult.None)
                form.DialogResult = DialogResult.Cancel;
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
