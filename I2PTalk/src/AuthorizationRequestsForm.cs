/*
 * Lists the identity's pending authorization requests and lets the user accept them as contacts or
 * decline them into the block list. Each list item carries its request in Tag. Both buttons go
 * through RemoveSelectedRequests, which drops the selected requests from the identity and the view
 * before the handler acts on them. Changes reach the shared Identity immediately, and OK only
 * closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace I2PTalk
{
    public partial class AuthorizationRequestsForm : Form
    {
        private Identity identity;

        public AuthorizationRequestsForm(Identity identity)
        {
            this.InitializeComponent();

            this.identity = identity;

            foreach (AuthorizationRequest request in identity.AuthorizationRequests)
            {
                ListViewItem listViewItem = new ListViewItem(request.ContactName);
                listViewItem.SubItems.Add(request.AuthorizationMessage);
                listViewItem.Tag = request;

                this.listViewRequests.Items.Add(listViewItem);
            }
        }

        /// <summary>
        /// Accepting adds the contact; its next status update then shows it online.
        /// </summary>
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            foreach (AuthorizationRequest request in this.RemoveSelectedRequests())
            {
                // The requester's name serves as both name and display name, with no authorization
                // message and no pending request of its own.
                this.identity.Contacts.Add(Contact.CreateNew(request.ContactName, request.ContactName, request.ContactDestination, null, false));
            }
        }

        /// <summary>
        /// Declining blocks the destination, so its repeated requests are ignored.
        /// </summary>
        private void buttonDecline_Click(object sender, EventArgs e)
        {
            foreach (AuthorizationRequest request in this.RemoveSelectedRequests())
            {
                this.identity.Blocklist.Add(new BlocklistEntry(request.ContactName, request.ContactName, request.ContactDestination));
            }
        }

        private AuthorizationRequest[] RemoveSelectedRequests()
        {
            // The count is taken first because removing an item also removes it from
            // SelectedItems, so the loop always reads index 0, where the next selected item moves.
            // Example: with three rows selected, the loop runs three times, each time taking the
            // current first one.
            AuthorizationRequest[] requests = new AuthorizationRequest[this.listViewRequests.SelectedItems.Count];
            for (int i = 0; i < requests.Length; i++)
            {
                requests[i] = (AuthorizationRequest)this.listViewRequests.SelectedItems[0].Tag;
                this.identity.AuthorizationRequests.Remove(requests[i]);
                this.listViewRequests.Items.Remove(this.listViewRequests.SelectedItems[0]);
            }
            return requests;
        }

        private void listViewRequests_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both buttons stay disabled until at least one row is selected.
            this.buttonAccept.Enabled = this.listViewRequests.SelectedItems.Count > 0;
            this.buttonDecline.Enabled = this.listViewRequests.SelectedItems.Count > 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
