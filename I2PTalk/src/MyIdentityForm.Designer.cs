using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class MyIdentityForm
    {
        private IContainer components;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelAddress;
        private TextBox textBoxAddress;
        private Label labelProfile;
        private TextBox textBoxProfile;
        private Button buttonExport;
        private Button buttonImport;
        private Button buttonNew;
        private Button buttonOK;
        private Button buttonCancel;
        private SaveFileDialog saveFileDialog;
        private OpenFileDialog openFileDialog;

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
            this.labelAddress = new Label();
            this.textBoxAddress = new TextBox();
            this.labelProfile = new Label();
            this.textBoxProfile = new TextBox();
            this.buttonExport = new Button();
            this.buttonImport = new Button();
            this.buttonNew = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.saveFileDialog = new SaveFileDialog();
            this.openFileDialog = new OpenFileDialog();
            base.SuspendLayout();
            this.labelName.AutoSize = true;
            this.labelName.Location = new Point(12, 9);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(38, 13);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            this.textBoxName.Location = new Point(12, 25);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.Size = new Size(356, 20);
            this.textBoxName.TabIndex = 1;
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new Point(12, 53);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new Size(87, 13);
            this.labelAddress.TabIndex = 2;
            this.labelAddress.Text = "I2PTalk address:";
            this.textBoxAddress.Location = new Point(12, 69);
            this.textBoxAddress.Multiline = true;
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.ReadOnly = true;
            this.textBoxAddress.ScrollBars = ScrollBars.Vertical;
            this.textBoxAddress.Size = new Size(356, 60);
            this.textBoxAddress.TabIndex = 3;
            this.labelProfile.AutoSize = true;
            this.labelProfile.Location = new Point(12, 137);
            this.labelProfile.Name = "labelProfile";
            this.labelProfile.Size = new Size(39, 13);
            this.labelProfile.TabIndex = 4;
            this.labelProfile.Text = "Profile:";
            this.textBoxProfile.Location = new Point(12, 153);
            this.textBoxProfile.Multiline = true;
            this.textBoxProfile.Name = "textBoxProfile";
            this.textBoxProfile.ScrollBars = ScrollBars.Vertical;
            this.textBoxProfile.Size = new Size(356, 80);
            this.textBoxProfile.TabIndex = 5;
            this.buttonExport.Location = new Point(12, 245);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new Size(75, 23);
            this.buttonExport.TabIndex = 6;
            this.buttonExport.Text = "Export...";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
            this.buttonImport.Location = new Point(93, 245);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new Size(75, 23);
            this.buttonImport.TabIndex = 7;
            this.buttonImport.Text = "Import...";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new EventHandler(this.buttonImport_Click);
            this.buttonNew.Location = new Point(174, 245);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(75, 23);
            this.buttonNew.TabIndex = 8;
            this.buttonNew.Text = "New...";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            this.buttonOK.Location = new Point(212, 285);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(293, 285);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.saveFileDialog.DefaultExt = "xml";
            this.saveFileDialog.Filter = "XML files (*.xml)|*.xml";
            this.saveFileDialog.Title = "Export identity";
            this.openFileDialog.Filter = "XML files (*.xml)|*.xml";
            this.openFileDialog.Title = "Import identity";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(380, 320);
            base.Controls.Add(this.labelName);
            base.Controls.Add(this.textBoxName);
            base.Controls.Add(this.labelAddress);
            base.Controls.Add(this.textBoxAddress);
            base.Controls.Add(this.labelProfile);
            base.Controls.Add(this.textBoxProfile);
            base.Controls.Add(this.buttonExport);
            base.Controls.Add(this.buttonImport);
            base.Controls.Add(this.buttonNew);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MyIdentityForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "My identity";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
