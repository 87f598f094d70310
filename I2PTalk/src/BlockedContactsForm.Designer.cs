using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class BlockedContactsForm
    {
        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;
        private Button buttonOK;
        private Button buttonUnblock;
        private ListView listViewBlockedContacts;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderAddress;
        private Panel panel1;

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
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.buttonOK = new Button();
            this.buttonUnblock = new Button();
            this.listViewBlockedContacts = new ListView();
            this.columnHeaderName = new ColumnHeader();
            this.columnHeaderAddress = new ColumnHeader();
            this.panel1 = new Panel();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.pictureBox1.BackColor = SystemColors.Window;
            this.pictureBox1.Image = Properties.Resources.group_delete;
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 16);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.label1.BackColor = SystemColors.Window;
            this.label1.Location = new Point(34, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(365, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "Deleted contacts get automatically blocked in I2PTalk. Requests from blocked contacts are ignored until you unblock them.";
            this.buttonOK.Location = new Point(324, 296);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonUnblock.Enabled = false;
            this.buttonUnblock.Location = new Point(12, 257);
            this.buttonUnblock.Name = "buttonUnblock";
            this.buttonUnblock.Size = new Size(75, 23);
            this.buttonUnblock.TabIndex = 2;
            this.buttonUnblock.Text = "Unblock";
            this.buttonUnblock.UseVisualStyleBackColor = true;
            this.buttonUnblock.Click += new System.EventHandler(this.buttonUnblock_Click);
            this.listViewBlockedContacts.Columns.AddRange(new ColumnHeader[]
            {
                this.columnHeaderName,
                this.columnHeaderAddress
            });
            this.listViewBlockedContacts.FullRowSelect = true;
            this.listViewBlockedContacts.Location = new Point(12, 64);
            this.listViewBlockedContacts.Name = "listViewBlockedContacts";
            this.listViewBlockedContacts.Size = new Size(387, 187);
            this.listViewBlockedContacts.TabIndex = 4;
            this.listViewBlockedContacts.UseCompatibleStateImageBehavior = false;
            this.listViewBlockedContacts.View = View.Details;
            this.listViewBlockedContacts.SelectedIndexChanged += new System.EventHandler(this.listViewBlockedContacts_SelectedIndexChanged);
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 150;
            this.columnHeaderAddress.Text = "Address";
            this.columnHeaderAddress.Width = 200;
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(411, 50);
            this.panel1.TabIndex = 29;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(411, 334);
            base.Controls.Add(this.listViewBlockedContacts);
            base.Controls.Add(this.buttonUnblock);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "BlockedContactsForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Blocked contacts";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
