/*
 * Shows a contact's current display name for editing; OK with a non-blank name stores the trimmed
 * text in ContactName and closes with DialogResult.OK, while a blank one brings a warning and
 * keeps the dialog open.
 */
using System;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class RenameContactForm : Form
    {
        public string ContactName
        {
            get;
            private set;
        }

        public RenameContactForm(Core core, string displayName)
        {
            this.InitializeComponent();

            this.textBoxName.Text = displayName;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = this.textBoxName.Text.Trim();
            if (name == string.Empty)
            {
                MessageBox.Show("Please enter a name.", "Rename contact", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.ContactName = name;
            this.DialogResult = DialogResult.OK;
        }
    }
}
