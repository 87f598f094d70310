using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class RenameContactForm
    {
        private IContainer components;
        private Label labelName;
        private TextBox textBoxName;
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
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            base.SuspendLayout();
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 9);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(74, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Display name:";
            this.textBoxName.Location = new Point(12, 25);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(296, 20);
            this.textBoxName.TabIndex = 1;
            this.buttonOK.Location = new Point(152, 57);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(233, 57);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            base.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(320, 92);
            base.Controls.Add(this.labelName);
            base.Controls.Add(this.textBoxName);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "RenameContactForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Rename contact";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
