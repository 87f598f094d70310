using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class ChatForm
    {
        private IContainer components;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelLatency;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonDeleteAndBlockContact;
        private ToolStripButton toolStripButtonSettings;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonInfo;
        private TextBox textBoxChatInput;
        private TextBox textBoxChat;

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
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabelLatency = new ToolStripStatusLabel();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButtonDeleteAndBlockContact = new ToolStripButton();
            this.toolStripButtonSettings = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButtonInfo = new ToolStripButton();
            this.textBoxChatInput = new TextBox();
            this.textBoxChat = new TextBox();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.statusStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripStatusLabelLatency
            });
            this.statusStrip1.Location = new Point(0, 274);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(422, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            this.toolStripStatusLabelLatency.Name = "toolStripStatusLabelLatency";
            this.toolStripStatusLabelLatency.Size = new Size(407, 17);
            this.toolStripStatusLabelLatency.Spring = true;
            this.toolStripStatusLabelLatency.Text = "Latency: (unknown)";
            this.toolStripStatusLabelLatency.TextAlign = ContentAlignment.MiddleRight;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripButtonDeleteAndBlockContact,
                this.toolStripButtonSettings,
                this.toolStripSeparator1,
                this.toolStripButtonInfo
            });
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(422, 23);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStripButtonDeleteAndBlockContact.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteAndBlockContact.Image = Properties.Resources.user_delete;
            this.toolStripButtonDeleteAndBlockContact.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonDeleteAndBlockContact.Name = "toolStripButtonDeleteAndBlockContact";
            this.toolStripButtonDeleteAndBlockContact.Size = new Size(23, 20);
            this.toolStripButtonDeleteAndBlockContact.Text = "Delete and block contact";
            this.toolStripButtonDeleteAndBlockContact.Click += new EventHandler(this.toolStripButtonDeleteAndBlockContact_Click);
            this.toolStripButtonSettings.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSettings.Image = Properties.Resources.wrench;
            this.toolStripButtonSettings.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonSettings.Name = "toolStripButtonSettings";
            this.toolStripButtonSettings.Size = new Size(23, 20);
            this.toolStripButtonSettings.Text = "Settings";
            this.toolStripButtonSettings.Click += new EventHandler(this.toolStripButtonSettings_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 23);
            this.toolStripButtonInfo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInfo.Image = Properties.Resources.information;
            this.toolStripButtonInfo.ImageTransparentColor = Color.Magenta;
            this.toolStripButtonInfo.Name = "toolStripButtonInfo";
            this.toolStripButtonInfo.Size = new Size(23, 20);
            this.toolStripButtonInfo.Text = "Info";
            this.toolStripButtonInfo.Click += new EventHandler(this.toolStripButtonInfo_Click);
            this.textBoxChatInput.Dock = DockStyle.Bottom;
            this.textBoxChatInput.Location = new Point(0, 234);
            this.textBoxChatInput.Multiline = true;
            this.textBoxChatInput.Name = "textBoxChatInput";
            this.textBoxChatInput.Size = new Size(422, 40);
            this.textBoxChatInput.TabIndex = 6;
            this.textBoxChatInput.KeyDown += new KeyEventHandler(this.textBoxChatInput_KeyDown);
            this.textBoxChat.Dock = DockStyle.Fill;
            this.textBoxChat.Location = new Point(0, 23);
            this.textBoxChat.Multiline = true;
            this.textBoxChat.Name = "textBoxChat";
            this.textBoxChat.ReadOnly = true;
            this.textBoxChat.ScrollBars = ScrollBars.Vertical;
            this.textBoxChat.Size = new Size(422, 211);
            this.textBoxChat.TabIndex = 7;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(422, 296);
            base.Controls.Add(this.textBoxChat);
            base.Controls.Add(this.textBoxChatInput);
            base.Controls.Add(this.toolStrip1);
            base.Controls.Add(this.statusStrip1);
            base.MaximizeBox = false;
            base.Name = "ChatForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "I2PTalk";
            base.FormClosing += new FormClosingEventHandler(this.ChatForm_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
