using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class NewIdentityForm
    {
        private IContainer components;
        private Label labelInfo;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelProfile;
        private TextBox textBoxProfile;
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
            this.labelInfo = new Label();
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.labelProfile = new Label();
            this.textBoxProfile = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            base.SuspendLayout();
            this.labelInfo.Location = new Point(12, 9);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(296, 30);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "Create a new identity. Choose the name your contacts will see.";
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 45);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(38, 13);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "Name:";
            this.textBoxName.Location = new Point(12, 61);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(296, 20);
            this.textBoxName.TabIndex = 2;
            this.labelProfile.AutoSize = true;
            this.labelProfile.Location = new Point(12, 89);
            this.labelProfile.Name = "labelProfile";
            this.labelProfile.Size = new Size(39, 13);
            this.labelProfile.TabIndex = 3;
            this.labelProfile.Text = "Profile:";
            this.textBoxProfile.Location = new Point(12, 105);
            this.textBoxProfile.Multiline = true;
            this.textBoxProfile.Name = "textBoxProfile";
            this.textBoxProfile.ScrollBars = ScrollBars.Vertical;
            this.textBoxProfile.Size = new Size(296, 80);
            this.textBoxProfile.TabIndex = 4;
            this.buttonOK.Location = new Point(152, 197);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(233, 197);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            base.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(320, 232);
            base.Controls.Add(this.labelInfo);
            base.Controls.Add(this.labelName);
            base.Controls.Add(this.textBoxName);
            base.Controls.Add(this.labelProfile);
            base.Controls.Add(this.textBoxProfile);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "NewIdentityForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New identity";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
