/*
 * Lists the blocked entries in a details view and lets the user unblock the selected ones.
 * Unblocking removes each entry from the view and from the very list object passed to the
 * constructor, so the caller sees the change without any copy-back. Each row's Tag holds its
 * entry, which is what ties a row to its list element.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class BlockedContactsForm : Form
    {
        private List<BlocklistEntry> blocklist;

        public BlockedContactsForm(List<BlocklistEntry> blocklist)
        {
            this.InitializeComponent();

            this.blocklist = blocklist;

            foreach (BlocklistEntry blocklistItem in blocklist)
            {
                ListViewItem listViewItem = new ListViewItem();
                // The raw name is shown in brackets only when it differs from the display name,
                // e.g. display name "Bob" and name "bob" give "Bob (bob)".
                if (blocklistItem.ContactName == blocklistItem.ContactDisplayName)
                {
                    listViewItem.Text = blocklistItem.ContactDisplayName;
                }
                else
                {
                    listViewItem.Text = string.Format("{0} ({1})", blocklistItem.ContactDisplayName, blocklistItem.ContactName);
                }
                listViewItem.SubItems.Add(blocklistItem.ContactDestination);
                listViewItem.Tag = blocklistItem;

                listViewBlockedContacts.Items.Add(listViewItem);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void buttonUnblock_Click(object sender, EventArgs e)
        {
            // Removing a row also drops it from the selection, so the count shrinks on each pass
            // and the loop ends once every selected row is gone.
            while (listViewBlockedContacts.SelectedIndices.Count > 0)
            {
                ListViewItem selectedListViewItem = listViewBlockedContacts.SelectedItems[0];
                this.blocklist.Remove((BlocklistEntry)selectedListViewItem.Tag);
                listViewBlockedContacts.Items.Remove(selectedListViewItem);
            }
        }

        private void listViewBlockedContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.buttonUnblock.Enabled = listViewBlockedContacts.SelectedItems.Count > 0;
        }
   }
}
