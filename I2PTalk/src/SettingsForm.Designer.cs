using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class SettingsForm
    {
        private IContainer components;
        private CheckBox checkBoxConnectAtStartup;
        private Label labelAuthorizationPolicy;
        private ComboBox comboBoxAuthorizationPolicy;
        private Button buttonBlockedContacts;
        private CheckBox checkBoxSaveWindowLocation;
        private CheckBox checkBoxShowTimeStamps;
        private Label labelIncomingChatMessageAction;
        private ComboBox comboBoxIncomingChatMessageAction;
        private Label labelSamHost;
        private TextBox textBoxSamHost;
        private Label labelSamPort;
        private TextBox textBoxSamPort;
        private Button buttonOK;
        private Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBoxConnectAtStartup = new CheckBox();
            this.labelAuthorizationPolicy = new Label();
            this.comboBoxAuthorizationPolicy = new ComboBox();
            this.buttonBlockedContacts = new Button();
            this.checkBoxSaveWindowLocation = new CheckBox();
            this.checkBoxShowTimeStamps = new CheckBox();
            this.labelIncomingChatMessageAction = new Label();
            this.comboBoxIncomingChatMessageAction = new ComboBox();
            this.labelSamHost = new Label();
            this.textBoxSamHost = new TextBox();
            this.labelSamPort = new Label();
            this.textBoxSamPort = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            base.SuspendLayout();
            this.checkBoxConnectAtStartup.AutoSize = true;
            this.checkBoxConnectAtStartup.Location = new Point(12, 12);
            this.checkBoxConnectAtStartup.Name = "checkBoxConnectAtStartup";
            this.checkBoxConnectAtStartup.Size = new Size(115, 17);
            this.checkBoxConnectAtStartup.TabIndex = 0;
            this.checkBoxConnectAtStartup.Text = "Connect at startup";
            this.checkBoxConnectAtStartup.UseVisualStyleBackColor = true;
            this.labelAuthorizationPolicy.AutoSize = true;
            this.labelAuthorizationPolicy.Location = new Point(12, 38);
            this.labelAuthorizationPolicy.Name = "labelAuthorizationPolicy";
            this.labelAuthorizationPolicy.Size = new Size(120, 13);
            this.labelAuthorizationPolicy.TabIndex = 1;
            this.labelAuthorizationPolicy.Text = "Authorization requests:";
            this.comboBoxAuthorizationPolicy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxAuthorizationPolicy.Items.AddRange(new object[]
            {
                "Block all",
                "Accept all",
                "Ask me"
            });
            this.comboBoxAuthorizationPolicy.Location = new Point(12, 54);
            this.comboBoxAuthorizationPolicy.Name = "comboBoxAuthorizationPolicy";
            this.comboBoxAuthorizationPolicy.Size = new Size(175, 21);
            this.comboBoxAuthorizationPolicy.TabIndex = 2;
            this.buttonBlockedContacts.Location = new Point(193, 53);
            this.buttonBlockedContacts.Name = "buttonBlockedContacts";
            this.buttonBlockedContacts.Size = new Size(115, 23);
            this.buttonBlockedContacts.TabIndex = 3;
            this.buttonBlockedContacts.Text = "Blocked contacts...";
            this.buttonBlockedContacts.UseVisualStyleBackColor = true;
            this.buttonBlockedContacts.Click += new EventHandler(this.buttonBlockedContacts_Click);
            this.checkBoxSaveWindowLocation.AutoSize = true;
            this.checkBoxSaveWindowLocation.Location = new Point(12, 85);
            this.checkBoxSaveWindowLocation.Name = "checkBoxSaveWindowLocation";
            this.checkBoxSaveWindowLocation.Size = new Size(135, 17);
            this.checkBoxSaveWindowLocation.TabIndex = 4;
            this.checkBoxSaveWindowLocation.Text = "Save window location";
            this.checkBoxSaveWindowLocation.UseVisualStyleBackColor = true;
            this.checkBoxShowTimeStamps.AutoSize = true;
            this.checkBoxShowTimeStamps.Location = new Point(12, 108);
            this.checkBoxShowTimeStamps.Name = "checkBoxShowTimeStamps";
            this.checkBoxShowTimeStamps.Size = new Size(145, 17);
            this.checkBoxShowTimeStamps.TabIndex = 5;
            this.checkBoxShowTimeStamps.Text = "Show time stamps in chats";
            this.checkBoxShowTimeStamps.UseVisualStyleBackColor = true;
            this.labelIncomingChatMessageAction.AutoSize = true;
            this.labelIncomingChatMessageAction.Location = new Point(12, 134);
            this.labelIncomingChatMessageAction.Name = "labelIncomingChatMessageAction";
            this.labelIncomingChatMessageAction.Size = new Size(135, 13);
            this.labelIncomingChatMessageAction.TabIndex = 6;
            this.labelIncomingChatMessageAction.Text = "On an incoming message:";
            this.comboBoxIncomingChatMessageAction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxIncomingChatMessageAction.Items.AddRange(new object[]
            {
                "Blink the tray icon",
                "Show a balloon",
                "Show the chat window"
            });
            this.comboBoxIncomingChatMessageAction.Location = new Point(12, 150);
            this.comboBoxIncomingChatMessageAction.Name = "comboBoxIncomingChatMessageAction";
            this.comboBoxIncomingChatMessageAction.Size = new Size(175, 21);
            this.comboBoxIncomingChatMessageAction.TabIndex = 7;
            this.labelSamHost.AutoSize = true;
            this.labelSamHost.Location = new Point(12, 180);
            this.labelSamHost.Name = "labelSamHost";
            this.labelSamHost.Size = new Size(59, 13);
            this.labelSamHost.TabIndex = 8;
            this.labelSamHost.Text = "SAM host:";
            this.textBoxSamHost.Location = new Point(12, 196);
            this.textBoxSamHost.Name = "textBoxSamHost";
            this.textBoxSamHost.Size = new Size(175, 20);
            this.textBoxSamHost.TabIndex = 9;
            this.labelSamPort.AutoSize = true;
            this.labelSamPort.Location = new Point(193, 180);
            this.labelSamPort.Name = "labelSamPort";
            this.labelSamPort.Size = new Size(57, 13);
            this.labelSamPort.TabIndex = 10;
            this.labelSamPort.Text = "SAM port:";
            this.textBoxSamPort.Location = new Point(193, 196);
            this.textBoxSamPort.Name = "textBoxSamPort";
            this.textBoxSamPort.Size = new Size(115, 20);
            this.textBoxSamPort.TabIndex = 11;
            this.buttonOK.Location = new Point(152, 232);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(233, 232);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            base.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(320, 267);
            base.Controls.Add(this.checkBoxConnectAtStartup);
            base.Controls.Add(this.labelAuthorizationPolicy);
            base.Controls.Add(this.comboBoxAuthorizationPolicy);
            base.Controls.Add(this.buttonBlockedContacts);
            base.Controls.Add(this.checkBoxSaveWindowLocation);
            base.Controls.Add(this.checkBoxShowTimeStamps);
            base.Controls.Add(this.labelIncomingChatMessageAction);
            base.Controls.Add(this.comboBoxIncomingChatMessageAction);
            base.Controls.Add(this.labelSamHost);
            base.Controls.Add(this.textBoxSamHost);
            base.Controls.Add(this.labelSamPort);
            base.Controls.Add(this.textBoxSamPort);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SettingsForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Settings";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
