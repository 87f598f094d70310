/*
 * Keeps the main window in step with the Core object it creates. Menu, toolbar and tray-icon
 * handlers pass the user's actions to Core or open the related dialogs and chat windows. Update,
 * which may be called from any thread, then rebuilds what is shown from Core's state: the contact
 * list, the authorization-request bar, the own-status button, the tray icon and which connect
 * controls are enabled. Closing is done in two passes: the first awaits Core.Shutdown and the
 * second really closes the window. Minimizing hides the window, so the tray icon is then the only
 * way back to it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using I2PTalk.Properties;
using System.Drawing;
using System.Text;

namespace I2PTalk
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Tray icons indexed by the numeric value of the own status in Update, so the order of
        /// this array must follow ContactStatus's values.
        /// </summary>
        public readonly static Icon[] NotifyIcons = new Icon[] { 
            Resources.notify_status_offline,
            Resources.notify_status_online,
            Resources.notify_status_away,
            Resources.notify_status_busy,
            Resources.notify_status_offline
        };

        /// <summary>
        /// Position of the unread-messages image in imageList1, whose key names are set in
        /// InitializeComponent.
        /// </summary>
        private const int UnreadMessagesImageIndex = 4;
        /// <summary>
        /// Position of the pending-authorization image in imageList1; the status images sit before
        /// it at 0 to 3.
        /// </summary>
        private const int PendingAuthorizationImageIndex = 5;

        /// <summary>
        /// Lets Update marshal itself onto the UI thread through Invoke.
        /// </summary>
        private delegate void UpdateDelegate();

        /// <summary>
        /// Created in the constructor with this form, and used by every handler below.
        /// </summary>
        Core core;

        // Set once Shutdown has finished, so the Close that follows it goes through.
        private bool shutdownDone;

        public MainForm()
        {
            // The controls must exist before Core is created and before Update runs, because
            // Update reads and writes them.
            InitializeComponent();

            core = new Core(this);

            // The designer sets StartPosition to Manual, so a saved Location is used as it is.
            if(core.Settings.SaveWindowLocation)
            {
                this.Location = core.Settings.WindowLocation;
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            if(core.Settings.ConnectAtStartup)
            {
                // Runs the connect handler directly. Being async void, it returns to the
                // constructor at its first await.
                this.toolStripButtonConnect_Click(this, new EventArgs());
            }

            // Fills the contact list and status controls for the first time.
            this.Update();
        }

        /// <summary>
        /// This declaration hides Control.Update, so calls to Update inside this class reach this
        /// method and do not trigger a repaint.
        /// </summary>
        public void Update()
        {
            // Calls from a background thread are run on the UI thread through Invoke. The caller
            // waits until that run has finished.
            if (this.InvokeRequired)
            {
                this.Invoke(new UpdateDelegate(this.Update));
                return;
            }

            bool unreadChatMessages = false;

            for (var i = 0; i < core.Identity.Contacts.Count; i++)
            {
                Contact c = core.Identity.Contacts[i];

                // A row is matched to its contact by the reference stored in Tag. A contact with
                // no row yet gets null here and a new item below.
                var lvi = this.listViewContacts.Items.OfType<ListViewItem>().FirstOrDefault(x => x.Tag == c);

                // A contact only has unread messages if a chat window is already open for it.
                var hasUnreadMessages = core.ChatForms.ContainsKey(c) && core.ChatForms[c].HasUnreadMessages;

                var contactToolTipText = new StringBuilder();

                contactToolTipText.Append(c.DisplayName);

                // The real name is shown in brackets only when it differs. For example, the
                // display name "Bob" with the name "bob42" gives "Bob (bob42)".
                if (c.Name != c.DisplayName)
                {
                    contactToolTipText.AppendFormat(" ({0})", c.Name);
                }

                contactToolTipText.AppendLine();
                contactToolTipText.AppendLine();

                // A pending authorization request replaces the normal status text.
                if (!c.PendingAuthorizationRequest)
                {
                    contactToolTipText.AppendFormat("Status: {0}", Enum.GetName(typeof(ContactStatus), c.Status));
                }
                else
                {
                    contactToolTipText.Append("Status: Waiting for authorization");
                }

                if (hasUnreadMessages)
                {
                    contactToolTipText.AppendLine();
                    contactToolTipText.AppendLine("Unread messages available");
                }

                var toolTipText = contactToolTipText.ToString();

                // A new row takes its icon from the first match in this order: unread messages,
                // then pending authorization, then the contact's status number as an image index.
                if (lvi == null)
                {
                    lvi = new ListViewItem();
                    lvi.Text = c.DisplayName;
                    
                    if (hasUnreadMessages)
                    {
                        lvi.ImageIndex = UnreadMessagesImageIndex;
                        // The flag is set in both branches, so the tray icon reflects unread
                        // messages from new and existing rows.
                        unreadChatMessages = true;
                    }
                    else if (c.PendingAuthorizationRequest)
                    {
                        lvi.ImageIndex = PendingAuthorizationImageIndex;
                    }
                    else
                    {
                        lvi.ImageIndex = (int)c.Status;
                    }

                    lvi.ToolTipText = toolTipText;
                    lvi.Tag = c;

                    this.listViewContacts.Items.Add(lvi);
                }
                else
                {
                    // Each property is written only when it changed, which avoids needless list
                    // redraws.
                    if (lvi.Text != c.DisplayName)
                    {
                        lvi.Text = c.DisplayName;
                    }

                    if (hasUnreadMessages)
                    {
                        if (lvi.ImageIndex != UnreadMessagesImageIndex)
                        {
                            lvi.ImageIndex = UnreadMessagesImageIndex;
                        }

                        unreadChatMessages = true;
                    }
                    else if (c.PendingAuthorizationRequest)
                    {
                        if (lvi.ImageIndex != PendingAuthorizationImageIndex)
                        {
                            lvi.ImageIndex = PendingAuthorizationImageIndex;
                        }
                    }
                    else if (lvi.ImageIndex != (int)c.Status)
                    {
                        lvi.ImageIndex = (int)c.Status;
                    }

                    if (lvi.ToolTipText != toolTipText)
                    {
                        lvi.ToolTipText = toolTipText;
                    }
                }
            }

            if (core.Identity.AuthorizationRequests.Count == 0)
            {
                if (this.panelAuthorizationRequest.Visible)
                {
                    this.panelAuthorizationRequest.Visible = false;
                }
            }
            else
            {
                // The plural "s" is added for any count but 1. A count of 1 gives "1 pending
                // authorization request...", and 3 gives "3 pending authorization requests...".
                this.labelAuthorizationRequest.Text = string.Format("{0} pending authorization request{1}...", core.Identity.AuthorizationRequests.Count, core.Identity.AuthorizationRequests.Count == 1 ? string.Empty : "s");
                
                this.panelAuthorizationRequest.Visible = true;
            }

            // Removes rows whose contact is no longer in the identity's list.
            for (var i = 0; i < this.listViewContacts.Items.Count; i++)
            {
                if(core.Identity.Contacts.IndexOf((Contact)this.listViewContacts.Items[i].Tag) == -1)
                {
                    this.listViewContacts.Items.RemoveAt(i);
                    // Steps back after RemoveAt because the next row has moved into index i. For
                    // example, with rows A and B where A is removed at i = 0, B moves to 0, i
                    // becomes -1 and then 0 again, so B is still checked.
                    i--;
                }
            }

            // Tag holds the status last shown, so the image and text are only rebuilt when the
            // status changes. Tag is null on the first call.
            if ((this.toolStripDropDownButtonStatus.Tag == null) || ((ContactStatus)this.toolStripDropDownButtonStatus.Tag != core.OwnStatus))
            {
                // Only Online, Away and Busy change the button's image and text. The tray
                // checkmarks below cover all four own statuses.
                switch (core.OwnStatus)
                {
                    case ContactStatus.Online:
                        this.toolStripDropDownButtonStatus.Image = Resources.status_online;
                        this.toolStripDropDownButtonStatus.Text = "Online";
                        break;

                    case ContactStatus.Away:
                        this.toolStripDropDownButtonStatus.Image = Resources.status_away;
                        this.toolStripDropDownButtonStatus.Text = "Away";
                        break;

                    case ContactStatus.Busy:
                        this.toolStripDropDownButtonStatus.Image = Resources.status_busy;
                        this.toolStripDropDownButtonStatus.Text = "Busy";
                        break;
                }

                this.onlineToolStripMenuItem1.Checked = core.OwnStatus == ContactStatus.Online;
                this.awayToolStripMenuItem1.Checked = core.OwnStatus == ContactStatus.Away;
                this.busyToolStripMenuItem1.Checked = core.OwnStatus == ContactStatus.Busy;
                this.invisibleToolStripMenuItem1.Checked = core.OwnStatus == ContactStatus.Invisible;
            }

            // Remembered for the change check at the start of this block on the next call.
            this.toolStripDropDownButtonStatus.Tag = core.OwnStatus;

            // Unread messages take priority for the tray icon. Otherwise the icon is the
            // per-status one while connected and the offline one at any other time.
            if (unreadChatMessages)
            {
                this.notifyIcon.Text = "I2PTalk - unread messages available";
                this.notifyIcon.Icon = Resources.notify_incoming_chat_message;
            }
            else
            {
                this.notifyIcon.Text = "I2PTalk";

                if (core.SamStatus == SamStatus.Connected)
                {
                    this.notifyIcon.Icon = NotifyIcons[(int)core.OwnStatus];
                }
                else
                {
                    this.notifyIcon.Icon = Resources.notify_status_offline;
                }
            }
            
            // These enabled states are copied to the tray menu when it opens, in
            // contextMenuStripNotifyIcon_Opening.
            switch (core.SamStatus)
            {
                case SamStatus.Connected:
                    this.toolStripButtonConnect.Enabled = false;
                    this.toolStripButtonDisconnect.Enabled = true;
                    this.toolStripDropDownButtonStatus.Enabled = true;
                    this.toolStripStatusLabelStatus.Text = string.Format("Connected as \"{0}\".", core.Identity.Name);
                    break;

                case SamStatus.Connecting:
                    this.toolStripButtonConnect.Enabled = false;
                    this.toolStripButtonDisconnect.Enabled = true;
                    this.toolStripDropDownButtonStatus.Enabled = false;
                    this.toolStripStatusLabelStatus.Text = "Connecting...";
                    break;

                case SamStatus.Disconnected:
                    this.toolStripButtonConnect.Enabled = true;
                    this.toolStripButtonDisconnect.Enabled = false;
                    this.toolStripDropDownButtonStatus.Enabled = false;
                    this.toolStripStatusLabelStatus.Text = "Disconnected.";
                    break;
            }
        }

        private async void onlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Online, Away and Busy handlers are also wired to the tray menu's status items,
            // so both menus go through Core.ChangeOwnStatus.
            await core.ChangeOwnStatus(ContactStatus.Online);
        }

        private async void awayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            await core.ChangeOwnStatus(ContactStatus.Away);
        }

        private async void busyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            await core.ChangeOwnStatus(ContactStatus.Busy);
        }

        private void invisibleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Not implemented yet. ;)");
        }

        private async void toolStripButtonConnect_Click(object sender, EventArgs e)
        {
            // Also wired to the tray menu's Connect item and called from the constructor.
            await core.SamConnect();
        }

        private async void toolStripButtonDisconnect_Click(object sender, EventArgs e)
        {
            // Also wired to the tray menu's Disconnect item.
            await core.SamDisconnect();
        }

        private void copyMyAddressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Destination stays empty until the first connection, so there is no address to copy
            // before then.
            if(!string.IsNullOrEmpty(core.Identity.Destination))
            {
                Clipboard.SetText(core.Identity.GetI2PTalkAddress());

                MessageBox.Show("Your I2PTalk address has been copied to your clipboard.", "Copy own address", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show("Please connect a first time to have an address generated for you.", "Copy own address", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The Chat, Details, Rename and Delete handlers read SelectedItems[0] without checking it.
        /// They rely on this handler disabling their items when nothing is selected.
        /// </summary>
        private void contextMenuStripContacts_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.listViewContacts.SelectedItems.Count == 0)
            {
                this.chatToolStripMenuItem.Enabled = false;
                this.contactDetailsToolStripMenuItem.Enabled = false;
                this.renameToolStripMenuItem.Enabled = false;
                this.deleteAndBlockToolStripMenuItem.Enabled = false;
            }
            else
            {
                // While not connected, only the actions that do not need the network stay enabled.
                if (core.SamStatus != SamStatus.Connected)
                {
                    this.chatToolStripMenuItem.Enabled = false;
                    this.contactDetailsToolStripMenuItem.Enabled = false;
                    this.renameToolStripMenuItem.Enabled = true;
                    this.deleteAndBlockToolStripMenuItem.Enabled = true;
                    return;
                }

                Contact c = (Contact)this.listViewContacts.SelectedItems[0].Tag;

                // Chat and details are offered only for contacts that are not offline.
                this.chatToolStripMenuItem.Enabled = c.Status != ContactStatus.Offline;
                this.contactDetailsToolStripMenuItem.Enabled = c.Status != ContactStatus.Offline;
                this.renameToolStripMenuItem.Enabled = true;
                this.deleteAndBlockToolStripMenuItem.Enabled = true;
            }
        }

        private void toolStripButtonAddContact_Click(object sender, EventArgs e)
        {
            core.AddContact();
        }

        /// <summary>
        /// Reuses the contact's chat window if one exists in Core.ChatForms. Otherwise it creates
        /// one and registers it, so each contact has at most one window.
        /// </summary>
        private void chatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Contact c = (Contact)this.listViewContacts.SelectedItems[0].Tag;

            ChatForm cf;

            if (core.ChatForms.ContainsKey(c))
            {
                cf = core.ChatForms[c];
            }
            else
            {
                cf = new ChatForm(core, c);

                core.ChatForms.Add(c, cf);
            }

            cf.Show();

            // Show alone does not restore a minimized window, so the state is reset before
            // Activate brings it to the front.
            if (cf.WindowState == FormWindowState.Minimized)
            {
                cf.WindowState = FormWindowState.Normal;
            }

            cf.Activate();

            // Clearing the flag and calling Update replaces the contact's unread-message icon and
            // the tray icon.
            if (cf.HasUnreadMessages)
            {
                cf.HasUnreadMessages = false;

                Update();
            }
        }

        private void contactDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Contact c = (Contact)this.listViewContacts.SelectedItems[0].Tag;

            // Index {5} is the line break. The address is built as "i2ptalk:" followed by the
            // name, a colon and the destination.
            MessageBox.Show(string.Format("Display name: {0}{5}Name: {1}{5}Status: {2}{5}I2PTalk address: i2ptalk:{1}:{3}{5}{5}Profile:{5}{4}", c.DisplayName, c.Name, c.Status, c.Destination, c.Profile, Environment.NewLine), "Contact details", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Contact c = (Contact)this.listViewContacts.SelectedItems[0].Tag;

            core.RenameContact(c);
        }

        private void deleteAndBlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Contact c = (Contact)this.listViewContacts.SelectedItems[0].Tag;

            core.DeleteAndBlockContact(c);
        }

        private void addContactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shares the toolbar's add-contact action.
            toolStripButtonAddContact_Click(sender, e);
        }

        private async void identitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var myIdentityForm = new MyIdentityForm(core.Identity);

            // The identity is changed only when the dialog returns OK and reports a change.
            if (myIdentityForm.ShowDialog() == DialogResult.OK)
            {
                if (myIdentityForm.IdentityChanged)
                {
                    await core.ChangeIdentity(myIdentityForm.Identity);
                }
            }
        }

        private async void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This is the second pass, started by the BeginInvoke below. Returning without setting
            // Cancel lets the close go through.
            if (this.shutdownDone)
            {
                return;
            }

            // Only a close started by the user asks for confirmation. Other close reasons, such as
            // the second pass started by Quit, go straight on to shutdown.
            if ((e.CloseReason == CloseReason.UserClosing) && (MessageBox.Show("Are you sure you want to close I2PTalk?", "Close I2PTalk?", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK))
            {
                e.Cancel = true;

                return;
            }

            // The window stays open until Shutdown has finished and is closed again then, so the
            // program does not exit before the offline status is sent and the settings are saved.
            // The second Close is posted, since Shutdown may finish before this handler returns.
            e.Cancel = true;

            // The location is stored before Shutdown is awaited, so it is in the settings whatever
            // Shutdown does with them. A minimized window's own location is a placeholder, so the
            // one it is restored to is stored.
            core.Settings.WindowLocation = this.WindowState == FormWindowState.Minimized ? this.RestoreBounds.Location : this.Location;
            
            await core.Shutdown();

            this.shutdownDone = true;
            this.BeginInvoke(new MethodInvoker(this.Close));
        }

        private void contextMenuStripNotifyIcon_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Open is offered only while the window is minimized, and so hidden by
            // MainForm_Resize.
            this.openToolStripMenuItem.Enabled = this.WindowState == FormWindowState.Minimized;
            // The remaining items mirror the toolbar controls, whose enabled state Update sets
            // from the connection status.
            this.statusToolStripMenuItem.Enabled = this.toolStripDropDownButtonStatus.Enabled;
            this.connectToolStripMenuItem.Enabled = this.toolStripButtonConnect.Enabled;
            this.disconnectToolStripMenuItem.Enabled = this.toolStripButtonDisconnect.Enabled;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show must come before the state change, because Resize hid the window when it was
            // minimized.
            this.Show();

            this.WindowState = FormWindowState.Normal;
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This goes through MainForm_FormClosing with CloseReason.UserClosing, so it asks for
            // confirmation and shuts down first.
            this.Close();
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // A minimized window is hidden, which leaves only the tray icon.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }

        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog, since a form shown with ShowDialog is not
            // disposed when it closes.
            using (var settingsForm = new SettingsForm(core))
            {
                settingsForm.ShowDialog();
            }
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            // While the window is hidden, a double-click first opens every chat window with unread
            // messages. It restores the main window only when there were none.
            if (this.WindowState == FormWindowState.Minimized)
            {
                bool allReadBefore = true;

                foreach (var form in core.ChatForms.Values)
                {
                    if (form.HasUnreadMessages)
                    {
                        form.Show();
                        form.HasUnreadMessages = false;
                        allReadBefore = false;
                    }
                }

                if (allReadBefore)
                {
                    this.openToolStripMenuItem_Click(this, new EventArgs());
                }
                else
                {
                    // Refreshes the contact icons and the tray icon after the unread flags were
                    // cleared.
                    this.Update();
                }
            }
            else
            {
                // Minimizing triggers MainForm_Resize, which hides the window again.
                this.WindowState = FormWindowState.Minimized;
            }
        }

        private void listViewContacts_DoubleClick(object sender, EventArgs e)
        {
            // Does nothing when the double-click did not leave exactly one row selected.
            // MultiSelect is off, so this means no selection.
            if (this.listViewContacts.SelectedItems.Count != 1)
            {
                return;
            }

            // Uses the same open-or-create, restore and activate steps as
            // chatToolStripMenuItem_Click.
            Contact c = (Contact)this.listViewContacts.SelectedItems[0].Tag;

            ChatForm cf;

            if (core.ChatForms.ContainsKey(c))
            {
                cf = core.ChatForms[c];
            }
            else
            {
                cf = new ChatForm(core, c);

                core.ChatForms.Add(c, cf);
            }

            cf.Show();

            if (cf.WindowState == FormWindowState.Minimized)
            {
                cf.WindowState = FormWindowState.Normal;
            }

            cf.Activate();

            if (cf.HasUnreadMessages)
            {
                cf.HasUnreadMessages = false;

                Update();
            }
        }

        // Keep this event handler non async ... otherwise the execution might continue too early
        private void labelAuthorizationRequest_Click(object sender, EventArgs e)
        {
            // The dialog is modal. Update runs only after it returns OK, so the bar is refreshed
            // after the requests have been handled.
            var authorizationRequestsForm = new AuthorizationRequestsForm(core.Identity);

            if(authorizationRequestsForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.Update(); // We just accepted all authorization requests, so hide the notification line
                           // (we don't track the authorization requests we're accepting, so we just invoke it all the time)
        }

        private void toolStripButtonInfo_Click(object sender, EventArgs e)
        {
            ShowInfo();
        }

        /// <summary>
        /// Also shown by the chat window's Info button.
        /// </summary>
        public static void ShowInfo()
        {
            MessageBox.Show("I2PTalk 1.0 alpha" + Environment.NewLine + Environment.NewLine + "Uses parts of the Silk icon set (http://www.famfamfam.com/lab/icons/silk/)");
        }
    }
}
