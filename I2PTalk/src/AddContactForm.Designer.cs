using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class AddContactForm
    {
        private IContainer components;
        private Label labelAddress;
        private TextBox textBoxAddress;
        private Label labelDisplayName;
        private TextBox textBoxDisplayName;
        private Label labelAuthorizationMessage;
        private TextBox textBoxAuthorizationMessage;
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
            this.labelAddress = new Label();
            this.textBoxAddress = new TextBox();
            this.labelDisplayName = new Label();
            this.textBoxDisplayName = new TextBox();
            this.labelAuthorizationMessage = new Label();
            this.textBoxAuthorizationMessage = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            base.SuspendLayout();
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new Point(12, 9);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new Size(87, 13);
            this.labelAddress.TabIndex = 0;
            this.labelAddress.Text = "I2PTalk address:";
            this.textBoxAddress.Location = new Point(12, 25);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new Size(296, 20);
            this.textBoxAddress.TabIndex = 1;
            this.labelDisplayName.AutoSize = true;
            this.labelDisplayName.Location = new Point(12, 53);
            this.labelDisplayName.Name = "labelDisplayName";
            this.labelDisplayName.Size = new Size(173, 13);
            this.labelDisplayName.TabIndex = 2;
            this.labelDisplayName.Text = "Display name (empty: the address's name):";
            this.textBoxDisplayName.Location = new Point(12, 69);
            this.textBoxDisplayName.Name = "textBoxDisplayName";
            this.textBoxDisplayName.Size = new Size(296, 20);
            this.textBoxDisplayName.TabIndex = 3;
            this.labelAuthorizationMessage.AutoSize = true;
            this.labelAuthorizationMessage.Location = new Point(12, 97);
            this.labelAuthorizationMessage.Name = "labelAuthorizationMessage";
            this.labelAuthorizationMessage.Size = new Size(117, 13);
            this.labelAuthorizationMessage.TabIndex = 4;
            this.labelAuthorizationMessage.Text = "Authorization message:";
            this.textBoxAuthorizationMessage.Location = new Point(12, 113);
            this.textBoxAuthorizationMessage.Multiline = true;
            this.textBoxAuthorizationMessage.Name = "textBoxAuthorizationMessage";
            this.textBoxAuthorizationMessage.Size = new Size(296, 60);
            this.textBoxAuthorizationMessage.TabIndex = 5;
            this.textBoxAuthorizationMessage.Text = "Please add me to your contact list.";
            this.buttonOK.Location = new Point(152, 185);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(233, 185);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            base.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(320, 220);
            base.Controls.Add(this.labelAddress);
            base.Controls.Add(this.textBoxAddress);
            base.Controls.Add(this.labelDisplayName);
            base.Controls.Add(this.textBoxDisplayName);
            base.Controls.Add(this.labelAuthorizationMessage);
            base.Controls.Add(this.textBoxAuthorizationMessage);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AddContactForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add contact";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
