/*
 * Copies the current values from core.Settings into the dialog's controls, lets the user edit them
 * and, on OK, writes them back into that Settings object. The two combo boxes map by index to the
 * AuthorizationPolicy and IncomingChatMessageAction enums, and the port box is parsed as an
 * integer. OK writes nothing until the port is valid, and Cancel closes the dialog without
 * touching the settings. The blocked-contacts button opens a separate dialog on the current
 * identity's blocklist.
 */
using System;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class SettingsForm : Form
    {
        private Core core;

        /// <summary>
        /// The two lists hold one entry per enum value, in the order of the values.
        /// </summary>
        public SettingsForm(Core core)
        {
            this.InitializeComponent();

            this.core = core;

            Settings settings = core.Settings;
            this.checkBoxConnectAtStartup.Checked = settings.ConnectAtStartup;
            this.comboBoxAuthorizationPolicy.SelectedIndex = (int)settings.AuthorizationPolicy;
            this.checkBoxSaveWindowLocation.Checked = settings.SaveWindowLocation;
            this.checkBoxShowTimeStamps.Checked = settings.ShowTimeStamps;
            this.comboBoxIncomingChatMessageAction.SelectedIndex = (int)settings.IncomingChatMessageAction;
            this.textBoxSamHost.Text = settings.SamHost;
            this.textBoxSamPort.Text = settings.SamPort.ToString();
        }

        private void buttonBlockedContacts_Click(object sender, EventArgs e)
        {
            BlockedContactsForm blockedContactsForm = new BlockedContactsForm(this.core.Identity.Blocklist);
            blockedContactsForm.ShowDialog();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int samPort;
            // The port is checked before any setting is assigned, so a rejected value such as "0",
            // "70000" or "abc" leaves every setting as it was and keeps the dialog open.
            if (!int.TryParse(this.textBoxSamPort.Text, out samPort) || samPort < 1 || samPort > 65535)
            {
                MessageBox.Show("The SAM port must be a number from 1 to 65535.", "Settings", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Settings settings = this.core.Settings;
            settings.ConnectAtStartup = this.checkBoxConnectAtStartup.Checked;
            settings.AuthorizationPolicy = (AuthorizationPolicy)this.comboBoxAuthorizationPolicy.SelectedIndex;
            settings.SaveWindowLocation = this.checkBoxSaveWindowLocation.Checked;
            settings.ShowTimeStamps = this.checkBoxShowTimeStamps.Checked;
            settings.IncomingChatMessageAction = (IncomingChatMessageAction)this.comboBoxIncomingChatMessageAction.SelectedIndex;
            settings.SamHost = this.textBoxSamHost.Text.Trim();
            settings.SamPort = samPort;
            this.DialogResult = DialogResult.OK;
        }
    }
}
