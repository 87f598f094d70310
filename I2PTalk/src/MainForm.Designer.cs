namespace I2PTalk
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Online", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Offline", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripDropDownButtonStatus = new System.Windows.Forms.ToolStripDropDownButton();
            this.onlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.awayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.busyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invisibleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDisconnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButtonMyIdentity = new System.Windows.Forms.ToolStripDropDownButton();
            this.copyMyAddressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.identitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddContact = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonInfo = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStripContacts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAndBlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.addContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.awayToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.busyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.invisibleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelAuthorizationRequest = new System.Windows.Forms.Panel();
            this.labelAuthorizationRequest = new System.Windows.Forms.Label();
            this.listViewContacts = new System.Windows.Forms.ListView();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStripContacts.SuspendLayout();
            this.contextMenuStripNotifyIcon.SuspendLayout();
            this.panelAuthorizationRequest.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonStatus,
            this.toolStripStatusLabelStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 304);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(222, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripDropDownButtonStatus
            // 
            this.toolStripDropDownButtonStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineToolStripMenuItem,
            this.awayToolStripMenuItem,
            this.busyToolStripMenuItem,
            this.invisibleToolStripMenuItem});
            this.toolStripDropDownButtonStatus.Image = global::I2PTalk.Properties.Resources.status_online;
            this.toolStripDropDownButtonStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonStatus.Name = "toolStripDropDownButtonStatus";
            this.toolStripDropDownButtonStatus.Size = new System.Drawing.Size(71, 20);
            this.toolStripDropDownButtonStatus.Text = "Online";
            this.toolStripDropDownButtonStatus.ToolTipText = "Change your own status.";
            // 
            // onlineToolStripMenuItem
            // 
            this.onlineToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.status_online;
            this.onlineToolStripMenuItem.Name = "onlineToolStripMenuItem";
            this.onlineToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.onlineToolStripMenuItem.Text = "Online";
            this.onlineToolStripMenuItem.Click += new System.EventHandler(this.onlineToolStripMenuItem_Click);
            // 
            // awayToolStripMenuItem
            // 
            this.awayToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.status_away;
            this.awayToolStripMenuItem.Name = "awayToolStripMenuItem";
            this.awayToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.awayToolStripMenuItem.Text = "Away";
            this.awayToolStripMenuItem.Click += new System.EventHandler(this.awayToolStripMenuItem_Click);
            // 
            // busyToolStripMenuItem
            // 
            this.busyToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.status_busy;
            this.busyToolStripMenuItem.Name = "busyToolStripMenuItem";
            this.busyToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.busyToolStripMenuItem.Text = "Busy";
            this.busyToolStripMenuItem.Click += new System.EventHandler(this.busyToolStripMenuItem_Click);
            // 
            // invisibleToolStripMenuItem
            // 
            this.invisibleToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.status_offline;
            this.invisibleToolStripMenuItem.Name = "invisibleToolStripMenuItem";
            this.invisibleToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.invisibleToolStripMenuItem.Text = "Invisible";
            this.invisibleToolStripMenuItem.Click += new System.EventHandler(this.invisibleToolStripMenuItem_Click);
            // 
            // toolStripStatusLabelStatus
            // 
            this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
            this.toolStripStatusLabelStatus.Size = new System.Drawing.Size(136, 17);
            this.toolStripStatusLabelStatus.Spring = true;
            this.toolStripStatusLabelStatus.Text = "Connected as \"guest\".";
            this.toolStripStatusLabelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "status_offline.png");
            this.imageList1.Images.SetKeyName(1, "status_online.png");
            this.imageList1.Images.SetKeyName(2, "status_away.png");
            this.imageList1.Images.SetKeyName(3, "status_busy.png");
            this.imageList1.Images.SetKeyName(4, "comment.png");
            this.imageList1.Images.SetKeyName(5, "hourglass.png");
            this.imageList1.Images.SetKeyName(6, "time.png");
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonConnect,
            this.toolStripButtonDisconnect,
            this.toolStripDropDownButtonMyIdentity,
            this.toolStripSeparator1,
            this.toolStripButtonAddContact,
            this.toolStripButtonSettings,
            this.toolStripSeparator2,
            this.toolStripButtonInfo});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(222, 23);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonConnect
            // 
            this.toolStripButtonConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonConnect.Image = global::I2PTalk.Properties.Resources.connect;
            this.toolStripButtonConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonConnect.Name = "toolStripButtonConnect";
            this.toolStripButtonConnect.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonConnect.Text = "Connect";
            this.toolStripButtonConnect.Click += new System.EventHandler(this.toolStripButtonConnect_Click);
            // 
            // toolStripButtonDisconnect
            // 
            this.toolStripButtonDisconnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDisconnect.Image = global::I2PTalk.Properties.Resources.disconnect;
            this.toolStripButtonDisconnect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDisconnect.Name = "toolStripButtonDisconnect";
            this.toolStripButtonDisconnect.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonDisconnect.Text = "Disconnect";
            this.toolStripButtonDisconnect.Click += new System.EventHandler(this.toolStripButtonDisconnect_Click);
            // 
            // toolStripDropDownButtonMyIdentity
            // 
            this.toolStripDropDownButtonMyIdentity.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButtonMyIdentity.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMyAddressToolStripMenuItem,
            this.identitiesToolStripMenuItem});
            this.toolStripDropDownButtonMyIdentity.Image = global::I2PTalk.Properties.Resources.key;
            this.toolStripDropDownButtonMyIdentity.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonMyIdentity.Name = "toolStripDropDownButtonMyIdentity";
            this.toolStripDropDownButtonMyIdentity.Size = new System.Drawing.Size(29, 20);
            this.toolStripDropDownButtonMyIdentity.Text = "My identity";
            // 
            // copyMyAddressToolStripMenuItem
            // 
            this.copyMyAddressToolStripMenuItem.Name = "copyMyAddressToolStripMenuItem";
            this.copyMyAddressToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.copyMyAddressToolStripMenuItem.Text = "Copy my address";
            this.copyMyAddressToolStripMenuItem.ToolTipText = "Copies your own I2PTalk address into your clipboard. Give it to your friends so t" +
    "hey can add you to their contact list.";
            this.copyMyAddressToolStripMenuItem.Click += new System.EventHandler(this.copyMyAddressToolStripMenuItem_Click);
            // 
            // identitiesToolStripMenuItem
            // 
            this.identitiesToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.user;
            this.identitiesToolStripMenuItem.Name = "identitiesToolStripMenuItem";
            this.identitiesToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.identitiesToolStripMenuItem.Text = "My identity";
            this.identitiesToolStripMenuItem.ToolTipText = "Lets you view your current identity, import/export identites, or create a new iden" +
    "tity.";
            this.identitiesToolStripMenuItem.Click += new System.EventHandler(this.identitiesToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButtonAddContact
            // 
            this.toolStripButtonAddContact.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddContact.Image = global::I2PTalk.Properties.Resources.user_add;
            this.toolStripButtonAddContact.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddContact.Name = "toolStripButtonAddContact";
            this.toolStripButtonAddContact.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonAddContact.Text = "Add contact";
            this.toolStripButtonAddContact.Click += new System.EventHandler(this.toolStripButtonAddContact_Click);
            // 
            // toolStripButtonSettings
            // 
            this.toolStripButtonSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSettings.Image = global::I2PTalk.Properties.Resources.wrench;
            this.toolStripButtonSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSettings.Name = "toolStripButtonSettings";
            this.toolStripButtonSettings.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonSettings.Text = "Settings";
            this.toolStripButtonSettings.Click += new System.EventHandler(this.toolStripButtonSettings_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButtonInfo
            // 
            this.toolStripButtonInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInfo.Image = global::I2PTalk.Properties.Resources.information;
            this.toolStripButtonInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInfo.Name = "toolStripButtonInfo";
            this.toolStripButtonInfo.Size = new System.Drawing.Size(23, 20);
            this.toolStripButtonInfo.Text = "Info";
            this.toolStripButtonInfo.Click += new System.EventHandler(this.toolStripButtonInfo_Click);
            // 
            // contextMenuStripContacts
            // 
            this.contextMenuStripContacts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chatToolStripMenuItem,
            this.contactDetailsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.renameToolStripMenuItem,
            this.deleteAndBlockToolStripMenuItem,
            this.toolStripMenuItem2,
            this.addContactToolStripMenuItem});
            this.contextMenuStripContacts.Name = "contextMenuStrip1";
            this.contextMenuStripContacts.Size = new System.Drawing.Size(163, 126);
            this.contextMenuStripContacts.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripContacts_Opening);
            // 
            // chatToolStripMenuItem
            // 
            this.chatToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.user_comment;
            this.chatToolStripMenuItem.Name = "chatToolStripMenuItem";
            this.chatToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.chatToolStripMenuItem.Text = "Chat";
            this.chatToolStripMenuItem.Click += new System.EventHandler(this.chatToolStripMenuItem_Click);
            // 
            // contactDetailsToolStripMenuItem
            // 
            this.contactDetailsToolStripMenuItem.Name = "contactDetailsToolStripMenuItem";
            this.contactDetailsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.contactDetailsToolStripMenuItem.Text = "Contact details";
            this.contactDetailsToolStripMenuItem.Click += new System.EventHandler(this.contactDetailsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(159, 6);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.user_edit;
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // deleteAndBlockToolStripMenuItem
            // 
            this.deleteAndBlockToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.user_delete;
            this.deleteAndBlockToolStripMenuItem.Name = "deleteAndBlockToolStripMenuItem";
            this.deleteAndBlockToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.deleteAndBlockToolStripMenuItem.Text = "Delete and block";
            this.deleteAndBlockToolStripMenuItem.Click += new System.EventHandler(this.deleteAndBlockToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(159, 6);
            // 
            // addContactToolStripMenuItem
            // 
            this.addContactToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.user_add;
            this.addContactToolStripMenuItem.Name = "addContactToolStripMenuItem";
            this.addContactToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.addContactToolStripMenuItem.Text = "Add contact";
            this.addContactToolStripMenuItem.Click += new System.EventHandler(this.addContactToolStripMenuItem_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStripNotifyIcon;
            this.notifyIcon.Text = "I2PTalk";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // contextMenuStripNotifyIcon
            // 
            this.contextMenuStripNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.statusToolStripMenuItem,
            this.toolStripMenuItem4,
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripMenuItem3,
            this.quitToolStripMenuItem});
            this.contextMenuStripNotifyIcon.Name = "contextMenuStripNotifyIcon";
            this.contextMenuStripNotifyIcon.Size = new System.Drawing.Size(134, 126);
            this.contextMenuStripNotifyIcon.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripNotifyIcon_Opening);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // statusToolStripMenuItem
            // 
            this.statusToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineToolStripMenuItem1,
            this.awayToolStripMenuItem1,
            this.busyToolStripMenuItem1,
            this.invisibleToolStripMenuItem1});
            this.statusToolStripMenuItem.Name = "statusToolStripMenuItem";
            this.statusToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.statusToolStripMenuItem.Text = "Status";
            // 
            // onlineToolStripMenuItem1
            // 
            this.onlineToolStripMenuItem1.Image = global::I2PTalk.Properties.Resources.status_online;
            this.onlineToolStripMenuItem1.Name = "onlineToolStripMenuItem1";
            this.onlineToolStripMenuItem1.Size = new System.Drawing.Size(117, 22);
            this.onlineToolStripMenuItem1.Text = "Online";
            this.onlineToolStripMenuItem1.Click += new System.EventHandler(this.onlineToolStripMenuItem_Click);
            // 
            // awayToolStripMenuItem1
            // 
            this.awayToolStripMenuItem1.Image = global::I2PTalk.Properties.Resources.status_away;
            this.awayToolStripMenuItem1.Name = "awayToolStripMenuItem1";
            this.awayToolStripMenuItem1.Size = new System.Drawing.Size(117, 22);
            this.awayToolStripMenuItem1.Text = "Away";
            this.awayToolStripMenuItem1.Click += new System.EventHandler(this.awayToolStripMenuItem_Click);
            // 
            // busyToolStripMenuItem1
            // 
            this.busyToolStripMenuItem1.Image = global::I2PTalk.Properties.Resources.status_busy;
            this.busyToolStripMenuItem1.Name = "busyToolStripMenuItem1";
            this.busyToolStripMenuItem1.Size = new System.Drawing.Size(117, 22);
            this.busyToolStripMenuItem1.Text = "Busy";
            this.busyToolStripMenuItem1.Click += new System.EventHandler(this.busyToolStripMenuItem_Click);
            // 
            // invisibleToolStripMenuItem1
            // 
            this.invisibleToolStripMenuItem1.Image = global::I2PTalk.Properties.Resources.status_offline;
            this.invisibleToolStripMenuItem1.Name = "invisibleToolStripMenuItem1";
            this.invisibleToolStripMenuItem1.Size = new System.Drawing.Size(117, 22);
            this.invisibleToolStripMenuItem1.Text = "Invisible";
            this.invisibleToolStripMenuItem1.Click += new System.EventHandler(this.invisibleToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(130, 6);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.connect;
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.connectToolStripMenuItem.Text = "Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonConnect_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Image = global::I2PTalk.Properties.Resources.disconnect;
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.disconnectToolStripMenuItem.Text = "Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonDisconnect_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(130, 6);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // panelAuthorizationRequest
            // 
            this.panelAuthorizationRequest.BackColor = System.Drawing.SystemColors.Info;
            this.panelAuthorizationRequest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAuthorizationRequest.Controls.Add(this.labelAuthorizationRequest);
            this.panelAuthorizationRequest.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAuthorizationRequest.ForeColor = System.Drawing.SystemColors.InfoText;
            this.panelAuthorizationRequest.Location = new System.Drawing.Point(0, 23);
            this.panelAuthorizationRequest.Name = "panelAuthorizationRequest";
            this.panelAuthorizationRequest.Size = new System.Drawing.Size(222, 24);
            this.panelAuthorizationRequest.TabIndex = 13;
            this.panelAuthorizationRequest.Visible = false;
            // 
            // labelAuthorizationRequest
            // 
            this.labelAuthorizationRequest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAuthorizationRequest.Location = new System.Drawing.Point(0, 0);
            this.labelAuthorizationRequest.Name = "labelAuthorizationRequest";
            this.labelAuthorizationRequest.Size = new System.Drawing.Size(220, 22);
            this.labelAuthorizationRequest.TabIndex = 0;
            this.labelAuthorizationRequest.Text = "1 authorization request pending...";
            this.labelAuthorizationRequest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelAuthorizationRequest.Click += new System.EventHandler(this.labelAuthorizationRequest_Click);
            // 
            // listViewContacts
            // 
            this.listViewContacts.ContextMenuStrip = this.contextMenuStripContacts;
            this.listViewContacts.Dock = System.Windows.Forms.DockStyle.Fill;
            listViewGroup1.Header = "Online";
            listViewGroup1.Name = "listViewGroup1";
            listViewGroup2.Header = "Offline";
            listViewGroup2.Name = "listViewGroup2";
            listViewGroup3.Header = "ListViewGroup";
            listViewGroup3.Name = "listViewGroup3";
            this.listViewContacts.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3});
            this.listViewContacts.Location = new System.Drawing.Point(0, 47);
            this.listViewContacts.MultiSelect = false;
            this.listViewContacts.Name = "listViewContacts";
            this.listViewContacts.ShowGroups = false;
            this.listViewContacts.ShowItemToolTips = true;
            this.listViewContacts.Size = new System.Drawing.Size(222, 257);
            this.listViewContacts.SmallImageList = this.imageList1;
            this.listViewContacts.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewContacts.TabIndex = 14;
            this.listViewContacts.UseCompatibleStateImageBehavior = false;
            this.listViewContacts.View = System.Windows.Forms.View.List;
            this.listViewContacts.DoubleClick += new System.EventHandler(this.listViewContacts_DoubleClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(222, 326);
            this.Controls.Add(this.listViewContacts);
            this.Controls.Add(this.panelAuthorizationRequest);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(180, 320);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "I2PTalk";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStripContacts.ResumeLayout(false);
            this.contextMenuStripNotifyIcon.ResumeLayout(false);
            this.panelAuthorizationRequest.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonStatus;
        private System.Windows.Forms.ToolStripMenuItem onlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem awayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem busyToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelStatus;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonConnect;
        private System.Windows.Forms.ToolStripButton toolStripButtonDisconnect;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonMyIdentity;
        private System.Windows.Forms.ToolStripMenuItem copyMyAddressToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem identitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonAddContact;
        private System.Windows.Forms.ToolStripButton toolStripButtonSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonInfo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripContacts;
        private System.Windows.Forms.ToolStripMenuItem chatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contactDetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteAndBlockToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem addContactToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invisibleToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNotifyIcon;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onlineToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem awayToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem busyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem invisibleToolStripMenuItem1;
        public System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Panel panelAuthorizationRequest;
        private System.Windows.Forms.Label labelAuthorizationRequest;
        private System.Windows.Forms.ListView listViewContacts;
    }
}
