/*
 * Asks for a display name and profile text and, when OK is clicked with a non-blank name, builds a
 * new Identity from them, keeps it in Identity and closes with DialogResult.OK; the firstStart
 * flag only changes the info text.
 */
using System;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class NewIdentityForm : Form
    {
        public Identity Identity
        {
            get;
            private set;
        }

        /// <summary>
        /// At the first start the program cannot go on without an identity, which the text says.
        /// </summary>
        public NewIdentityForm(bool firstStart)
        {
            this.InitializeComponent();

            if (firstStart)
            {
                this.labelInfo.Text = "You need an identity to use I2PTalk. Choose the name your contacts will see.";
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string name = this.textBoxName.Text.Trim();
            // A name of spaces only trims to empty and is refused, which leaves Identity null and
            // the dialog open.
            if (name == string.Empty)
            {
                MessageBox.Show("Please enter a name.", "New identity", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            this.Identity = Identity.CreateNew(name, this.textBoxProfile.Text);
            this.DialogResult = DialogResult.OK;
        }
    }
}
