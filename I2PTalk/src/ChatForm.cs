/*
 * Shows one conversation with a single contact. Incoming text and latency arrive through public
 * methods that may run on another thread, and these are marshalled onto the UI thread with Invoke.
 * Pressing Enter sends the typed text through the core's protocol and then echoes it locally.
 * Closing only hides the window, so the same instance, with its history, can be shown again by
 * InvokeShow. Timestamp settings, the user's own name and the send path all come from the shared
 * core.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class ChatForm : Form
    {
        private Core core;
        private Contact contact;

        public bool HasUnreadMessages
        {
            get;
            set;
        }

        public ChatForm(Core core, Contact contact)
        {
            this.InitializeComponent();

            this.core = core;
            this.contact = contact;

            this.Text = string.Format("I2PTalk - {0}", contact.DisplayName);
        }

        /// <summary>
        /// Invoke blocks the caller until the UI thread has run this method again, where
        /// InvokeRequired is false and Show runs.
        /// </summary>
        public void InvokeShow()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new InvokeShowDelegate(InvokeShow));
                return;
            }
            this.Show();
        }

        private delegate void InvokeShowDelegate();

        public void AddReceivedMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddReceivedMessageDelegate(AddReceivedMessage), new object[]{ message });
                return;
            }
            this.AddMessage(this.contact.DisplayName, message);
        }

        private delegate void AddReceivedMessageDelegate(string message);

        /// <summary>
        /// Each line of the trimmed message gets its own prefix with the sender's name, e.g.
        /// "14:03:07 Bob: hi" with timestamps on.
        /// </summary>
        private void AddMessage(string sender, string message)
        {
            string trimmedMessage = message.Trim();
            // "\r\n" is listed first so a CRLF counts as one break rather than two, which would
            // add an empty line. Blank lines inside the message are kept and print as "Bob: ".
            string[] lines = trimmedMessage.Split(new string[]{ "\r\n", "\r", "\n" }, StringSplitOptions.None);
            foreach (string line in lines)
            {
                string text = string.Format("{0}: {1}", sender, line) + Environment.NewLine;
                if (this.core.Settings.ShowTimeStamps)
                {
                    // The time of day is a TimeSpan, whose custom format needs the colons escaped;
                    // hours run from 0 to 23.
                    text = string.Format("{0} {1}: {2}", DateTime.Now.TimeOfDay.ToString("hh\\:mm\\:ss"), sender, line) + Environment.NewLine;
                }
                this.textBoxChat.AppendText(text);
            }
            this.textBoxChat.ScrollToCaret();
        }

        public void ShowLatency(TimeSpan latency)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ShowLatencyDelegate(ShowLatency), new object[]{ latency });
                return;
            }
            // The cast truncates, so 12.8 ms shows as "Latency: 12 ms".
            this.toolStripStatusLabelLatency.Text = string.Format("Latency: {0} ms", (int)latency.TotalMilliseconds);
        }

        private delegate void ShowLatencyDelegate(TimeSpan latency);

        private void ChatForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling keeps the form from being disposed, so later messages for this contact
            // can still reach it.
            e.Cancel = true;
            this.Hide();
        }

        private async void textBoxChatInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter is not caught here and is left to the text box's own handling.
            if (e.KeyCode == Keys.Return && !e.Control)
            {
                // Suppressed and cleared before the send is awaited, so the key adds no line break
                // and a second Enter or text typed meanwhile finds an empty box.
                e.SuppressKeyPress = true;
                string text = this.textBoxChatInput.Text.Trim();
                this.textBoxChatInput.Clear();
                if (text != string.Empty)
                {
                    // The code after await resumes on the UI thread, so AddMessage is called
                    // without Invoke. If the send throws, the local echo is skipped.
                    await this.core.Protocol.SendChatMessage(this.contact, text);
                    this.AddMessage(this.core.Identity.Name, text);
                }
            }
        }

        private void toolStripButtonDeleteAndBlockContact_Click(object sender, EventArgs e)
        {
            this.core.DeleteAndBlockContact(this.contact);
        }

        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed when it closes, hence the using block.
            using (SettingsForm settingsForm = new SettingsForm(this.core))
            {
                settingsForm.ShowDialog();
            }
        }

        private void toolStripButtonInfo_Click(object sender, EventArgs e)
        {
            MainForm.ShowInfo();
        }
   }
}
