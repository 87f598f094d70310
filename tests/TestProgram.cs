using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace I2PTalk.Tests
{
    /// <summary>
    /// One I2PTalk program: its settings saved, then its main window made and shown on a UI thread
    /// of its own, as Program.Main starts it, against the SAM bridge stand-in of the tests.
    /// </summary>
    public class TestProgram : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public readonly UiThread Ui = UiThread.Shared;
        public readonly MainForm MainForm;
        public readonly Core Core;

        public TestProgram(string name, Action<Settings> configure = null)
        {
            var settings = new Settings();
            settings.Identity = Identity.CreateNew(name, "Profile of " + name);
            settings.SamPort = TestBridge.Port;
            settings.StatusUpdateInterval = TimeSpan.FromSeconds(1);
            configure?.Invoke(settings);
            Assert.True(settings.Save());
            this.MainForm = this.Ui.Invoke(() =>
            {
                var mainForm = new MainForm();
                mainForm.Show();
                return mainForm;
            });
            this.Core = Field<Core>(this.MainForm, "core");
        }

        public string Address
        {
            get { return this.Get(() => this.Core.Identity.GetI2PTalkAddress()); }
        }

        public string Destination
        {
            get { return this.Get(() => this.Core.Identity.Destination.Substring(0, 516)); }
        }

        /// <summary>
        /// Disconnects and hides the window of a program still open, which ends what it does.
        /// </summary>
        public void Dispose()
        {
            if (this.Get(() => this.MainForm.Visible))
            {
                this.Get(() => this.Core.SamDisconnect()).Wait();
                this.Do(() => this.MainForm.Hide());
            }
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        public T Get<T>(Func<T> function)
        {
            return this.Ui.Invoke(function);
        }

        public void Do(Action action)
        {
            this.Ui.Invoke(action);
        }

        public void Connect()
        {
            this.Get(() => this.Core.SamConnect()).Wait();
            Assert.Equal(SamStatus.Connected, this.Core.SamStatus);
        }

        public Contact Contact(string name)
        {
            return this.Get(() => this.Core.Identity.Contacts.SingleOrDefault(c => c.Name == name));
        }

        /// <summary>
        /// Presses a button or menu item of a form, or calls a handler of its with the event's
        /// arguments, as a click on a label or a key does.
        /// </summary>
        public void Click(Form form, string name, EventArgs args = null)
        {
            this.Ui.BeginInvoke(() =>
            {
                object item = form.GetType().GetField(name, Private)?.GetValue(form);
                if (item is ToolStripItem)
                    ((ToolStripItem)item).PerformClick();
                else if (item is Button)
                    ((Button)item).PerformClick();
                else
                    form.GetType().GetMethod(name, Private).Invoke(form, new object[] { form, args ?? EventArgs.Empty });
            });
        }

        public void SetText(Form form, string name, string text)
        {
            this.Ui.Invoke(() => Field<Control>(form, name).Text = text);
        }

        /// <summary>
        /// Waits for the shown dialog of type T (a message box when T is Form).
        /// </summary>
        public T Dialog<T>() where T : Form
        {
            T dialog = null;
            WaitUntil(() => (dialog = this.Get(() => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal
                && (typeof(T) != typeof(Form) || f.GetType().Name == "MessageBoxForm")))) != null);
            return dialog;
        }

        /// <summary>
        /// Waits for a message box, presses its button and returns its caption and text.
        /// </summary>
        public string AnswerMessageBox(string button = "OK")
        {
            Form box = this.Dialog<Form>();
            string text = box.Text + ": " + Field<string>(box, "msgbox_text");
            this.Ui.Invoke(() => box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick());
            // Mono destroys the box's handle once its modal loop has ended and the other forms are
            // enabled again; a form still disabled ignores a Close.
            WaitUntil(() => !this.Get(() => box.IsHandleCreated));
            return text;
        }

        public void Until(Func<bool> condition)
        {
            WaitUntil(() => this.Get(condition));
        }

        public static void WaitUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
            {
                Thread.Sleep(100);
            }
            Assert.True(condition());
        }
    }
}
