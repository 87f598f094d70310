using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class AuthorizationRequestsForm
    {
        private IContainer components;
        private Label label1;
        private ListView listViewRequests;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderMessage;
        private Button buttonAccept;
        private Button buttonDecline;
        private Button buttonOK;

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
            this.label1 = new Label();
            this.listViewRequests = new ListView();
            this.columnHeaderName = new ColumnHeader();
            this.columnHeaderMessage = new ColumnHeader();
            this.buttonAccept = new Button();
            this.buttonDecline = new Button();
            this.buttonOK = new Button();
            base.SuspendLayout();
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(387, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "These people want to add you to their contact lists. Accepted ones become your contacts too; declined ones are blocked.";
            this.listViewRequests.Columns.AddRange(new ColumnHeader[]
            {
                this.columnHeaderName,
                this.columnHeaderMessage
            });
            this.listViewRequests.FullRowSelect = true;
            this.listViewRequests.Location = new Point(12, 45);
            this.listViewRequests.Name = "listViewRequests";
            this.listViewRequests.Size = new Size(387, 187);
            this.listViewRequests.TabIndex = 1;
            this.listViewRequests.UseCompatibleStateImageBehavior = false;
            this.listViewRequests.View = View.Details;
            this.listViewRequests.SelectedIndexChanged += new EventHandler(this.listViewRequests_SelectedIndexChanged);
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 120;
            this.columnHeaderMessage.Text = "Message";
            this.columnHeaderMessage.Width = 260;
            this.buttonAccept.Enabled = false;
            this.buttonAccept.Location = new Point(12, 238);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new Size(75, 23);
            this.buttonAccept.TabIndex = 2;
            this.buttonAccept.Text = "Accept";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
            this.buttonDecline.Enabled = false;
            this.buttonDecline.Location = new Point(93, 238);
            this.buttonDecline.Name = "buttonDecline";
            this.buttonDecline.Size = new Size(75, 23);
            this.buttonDecline.TabIndex = 3;
            this.buttonDecline.Text = "Decline";
            this.buttonDecline.UseVisualStyleBackColor = true;
            this.buttonDecline.Click += new EventHandler(this.buttonDecline_Click);
            this.buttonOK.Location = new Point(324, 277);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(411, 312);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.listViewRequests);
            base.Controls.Add(this.buttonAccept);
            base.Controls.Add(this.buttonDecline);
            base.Controls.Add(this.buttonOK);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AuthorizationRequestsForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Authorization requests";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
