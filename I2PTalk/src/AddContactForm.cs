/*
 * Validates a pasted I2PTalk address and, on success, exposes its parts through read-only
 * properties for the caller that showed the dialog. The OK handler splits the address at a fixed
 * offset from its end and rejects malformed input, the user's own destination and destinations
 * already in the contact list, each with a message box. Only after all checks pass does it set the
 * properties and DialogResult, which closes the dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class AddContactForm : Form
    {
        private const string AddressPrefix = "i2ptalk:";
        /// <summary>
        /// The destination length is counted from the end of the address, so the name part may
        /// itself contain ':'.
        /// </summary>
        private const int DestinationLength = 516;

        private Core core;

        /// <summary>
        /// These are set only when OK succeeds, so they stay null after Cancel or after a rejected
        /// address.
        /// </summary>
        public string ContactName { get; private set; }
        public string ContactDisplayName { get; private set; }
        public string ContactDestination { get; private set; }
        public string AuthorizationMessage { get; private set; }

        public AddContactForm(Core core)
        {
            this.InitializeComponent();

            this.core = core;
        }

        /// <summary>
        /// Reads an address as Identity.GetI2PTalkAddress writes it: "i2ptalk:", the name, ':' and
        /// the 516 characters of the destination. The display name defaults to that name.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            string address = this.textBoxAddress.Text.Trim();
            // Example: "i2ptalk:bob:" followed by 516 characters is 528 long, so separator is 528
            // - 517 = 11, the index of the ':' after "bob".
            int separator = address.Length - DestinationLength - 1;
            // A separator of 8 or less means an empty name or input too short to hold a
            // destination; it is tested before address[separator], so a negative index is never
            // read.
            if (!address.StartsWith(AddressPrefix) || separator <= AddressPrefix.Length || address[separator] != ':')
            {
                MessageBox.Show("This is not a valid I2PTalk address. It looks like \"i2ptalk:name:destination\".", "Add contact", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string name = address.Substring(AddressPrefix.Length, separator - AddressPrefix.Length);
            string destination = address.Substring(separator + 1);

            // A null own destination is read as empty, so this check does not match before the
            // identity has a destination.
            if ((this.core.Identity.Destination ?? string.Empty).StartsWith(destination))
            {
                MessageBox.Show("This is your own address.", "Add contact", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Duplicates are detected by exact destination, not by name.
            if (this.core.Identity.Contacts.Any(c => c.Destination == destination))
            {
                MessageBox.Show("This contact is already in your contact list.", "Add contact", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string displayName = this.textBoxDisplayName.Text.Trim();
            this.ContactName = name;
            // An empty or all-blank display name falls back to the name taken from the address.
            this.ContactDisplayName = displayName == string.Empty ? name : displayName;
            this.ContactDestination = destination;
            this.AuthorizationMessage = this.textBoxAuthorizationMessage.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
