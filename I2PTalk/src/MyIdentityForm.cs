/*
 * Shows an identity's name, address and profile, and lets the user export it, replace it by
 * importing a file or creating a new one, and edit its profile. ShowIdentity is the single place
 * that swaps the Identity property and refreshes the text boxes. Import and New call it and then
 * set IdentityChanged. The profile text is copied into Identity only when OK is pressed.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace I2PTalk
{
    public partial class MyIdentityForm : Form
    {
        public Identity Identity
        {
            get;
            private set;
        }

        /// <summary>
        /// True once Import or New has replaced the identity, which the caller then applies.
        /// </summary>
        public bool IdentityChanged
        {
            get;
            private set;
        }

        public MyIdentityForm(Identity identity)
        {
            this.InitializeComponent();

            this.ShowIdentity(identity);
        }

        private void ShowIdentity(Identity identity)
        {
            this.Identity = identity;
            this.textBoxName.Text = identity.Name;
            this.textBoxAddress.Text = identity.GetI2PTalkAddress();
            // When GetI2PTalkAddress returns an empty string, a hint is shown in the read-only box
            // in its place.
            if (this.textBoxAddress.Text == string.Empty)
            {
                this.textBoxAddress.Text = "(none yet: connect a first time to have an address generated for you)";
            }
            this.textBoxProfile.Text = identity.Profile;
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // This writes the current Identity, whose Profile still holds the value from before
            // any unsaved edit in the profile box, because that text is stored only by OK.
            using (XmlWriter writer = XmlWriter.Create(this.saveFileDialog.FileName))
            {
                this.Identity.WriteToXml(writer);
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                using (XmlReader reader = XmlReader.Create(this.openFileDialog.FileName))
                {
                    // FromXml runs before ShowIdentity, so a file that fails to parse leaves the
                    // shown identity unchanged.
                    this.ShowIdentity(Identity.FromXml(reader));
                }
            }
            catch (Exception ex) when (ex is XmlException || ex is System.IO.IOException)
            {
                // Only XML and I/O errors are caught here. The return skips setting
                // IdentityChanged, so a failed import leaves it as it was.
                MessageBox.Show("The file does not hold an I2PTalk identity (" + ex.Message + ").", "Import identity", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.IdentityChanged = true;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            NewIdentityForm newIdentityForm = new NewIdentityForm(false);
            if (newIdentityForm.ShowDialog() == DialogResult.OK)
            {
                this.ShowIdentity(newIdentityForm.Identity);
                this.IdentityChanged = true;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This applies to whichever identity is currently shown, including one that was just
            // imported or created.
            this.Identity.Profile = this.textBoxProfile.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
