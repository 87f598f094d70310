/*
 * Core ties the chat client together. It loads settings and the identity at startup, opens a SAM
 * datagram session on demand, and runs two loops while connected: one reads incoming datagrams and
 * one expires stale contact states and sends status updates. Incoming data is decoded and routed
 * to contacts, authorization requests or chat windows. SamStatus, datagramSession and Identity are
 * shared by the public methods and both loops. After each visible change, mainForm.Update is
 * called so the main window can redraw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace I2PTalk
{
	public class Core
	{
		/// <summary>
		/// Public field, not a property. ContactUpdateWorker checks it on every pass, so setting it
		/// to anything other than Connected ends that loop.
		/// </summary>
		public SamStatus SamStatus;
		private MainForm mainForm;
		/// <summary>
		/// Assigned in SamConnect and set back to null when opening fails, which is why Shutdown
		/// checks it for null before closing.
		/// </summary>
		private SamLib.DatagramSession datagramSession;

		public Settings Settings
		{
			get;
			private set;
		}

		public Identity Identity
		{
			get;
			private set;
		}

		public ContactStatus OwnStatus
		{
			get;
			private set;
		}

		public Protocol Protocol
		{
			get;
			private set;
		}

		public Dictionary<Contact, ChatForm> ChatForms
		{
			get;
			private set;
		}

		/// <summary>
		/// When Settings.Load fails, defaults are restored and the user must create an identity.
		/// Cancelling that dialog exits the process, so a Core is only constructed with an Identity
		/// set.
		/// </summary>
		public Core(MainForm mainForm)
		{
			this.mainForm = mainForm;

			Settings = new Settings();

			if (Settings.Load())
				Identity = Settings.Identity;
			else {
				Settings.ResetToDefault();

				NewIdentityForm newIdentityForm = new NewIdentityForm(true);

				if (newIdentityForm.ShowDialog() != DialogResult.OK) {
					Environment.Exit(0);
					return;
				}

				Identity = newIdentityForm.Identity;
			}
		
			SamStatus = SamStatus.Disconnected;
		
			OwnStatus = ContactStatus.Online;

			ChatForms = new Dictionary<Contact, ChatForm>();
		}

		/// <summary>
		/// Moves the status through Connecting to Connected, or back to Disconnected when opening
		/// the session throws.
		/// </summary>
		public async Task SamConnect()
		{
			SamStatus = SamStatus.Connecting;
			mainForm.Update();

			// The session name is "I2PTalk" followed by a random number from 0 to 9999, for
			// example "I2PTalk4821".
			this.datagramSession = new SamLib.DatagramSession("I2PTalk" + new Random().Next(10000), false, Identity.Destination, Settings.SamOptions);
		
			// Protocol is built before Open and cleared again in both catch blocks, so it is
			// non-null only while a session opened successfully.
			this.Protocol = new Protocol(this.datagramSession);
		
			try {
				// The third argument is one below SamPort, so a SamPort of 7656 passes 7655.
				await this.datagramSession.Open(Settings.SamHost, Settings.SamPort, Settings.SamPort - 1);
			}
			catch(SamLib.SamException e) {
				this.datagramSession.Close();
				this.datagramSession = null;
				Protocol = null;
				
				SamStatus = SamStatus.Disconnected;
				mainForm.Update();
				
				MessageBox.Show("I2PTalk was able to connect to the SAM bridge of your router, however it could not open a session (error code: " + e.SamError + ", message: " + e.SamMessage + ").", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			catch(System.Net.Sockets.SocketException e) {
				this.datagramSession.Close();
				this.datagramSession = null;
				Protocol = null;
				
				SamStatus = SamStatus.Disconnected;
				mainForm.Update();
				
				MessageBox.Show("I2PTalk was unable to connect to the SAM bridge of your router (error code: " + e.Message + ").\r\nMake sure SAM is started (go to http://localhost:7657/configclients) and that your router settings in I2PTalk are correct.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		
			SamStatus = SamStatus.Connected;
		
			// Copies the destination that the open session reports back into the identity.
			Identity.Destination = this.datagramSession.Destination;
		
			// Neither loop is awaited. SamConnect returns while both keep running until their own
			// exit conditions are met.
			ReceiveWorker();
			ContactUpdateWorker();
			
			mainForm.Update();
		}

		/// <summary>
		/// Returns immediately when already disconnected. Offline notices go out before the session
		/// is closed, because Protocol sends through that session.
		/// </summary>
		public async Task SamDisconnect()
		{
			if (SamStatus == SamStatus.Disconnected) return;
		
			// Set first so ContactUpdateWorker stops at its next check instead of sending further
			// updates during the awaits below.
			SamStatus = SamStatus.Disconnected;

			foreach (Contact contact in Identity.Contacts)
				if (contact.Status != ContactStatus.Offline) {
					await Protocol.SendStatusUpdateMessage(contact, Identity.Name, ContactStatus.Offline, Identity.Profile, null);
					contact.Status = ContactStatus.Offline;
				}
		
			foreach (ChatForm chatForm in ChatForms.Values)
				chatForm.Close();
			ChatForms.Clear();
			
			// Marks every contact offline again, so a status set by ReceiveWorker during the
			// awaited sends above does not remain.
			for (int i=0; i<Identity.Contacts.Count; i++)
				Identity.Contacts[i].Status = ContactStatus.Offline;		

			datagramSession.Close();
			
			mainForm.Update();
		}

		/// <summary>
		/// Only contacts that currently appear online are told about the new status.
		/// </summary>
		public async Task ChangeOwnStatus(ContactStatus status)
		{
			OwnStatus = status;

			foreach (Contact contact in Identity.Contacts) {
				if (contact.Status != ContactStatus.Offline)
					await Protocol.SendStatusUpdateMessage(contact, Identity.Name, OwnStatus, Identity.Profile, null);
			}
			
			// The tray icon is picked by the enum's integer value, so MainForm.NotifyIcons must be
			// ordered like ContactStatus.
			mainForm.notifyIcon.Icon = MainForm.NotifyIcons[(int)status];
			mainForm.Update();
		}

		/// <summary>
		/// The main form is refreshed even when the dialog is cancelled.
		/// </summary>
		public void AddContact()
		{
			AddContactForm addContactForm = new AddContactForm(this);
			if (addContactForm.ShowDialog() == DialogResult.OK) {
				Contact contact = Contact.CreateNew(addContactForm.ContactName, addContactForm.ContactDisplayName, addContactForm.ContactDestination, addContactForm.AuthorizationMessage, true); 
				Identity.Contacts.Add(contact);
			}

			mainForm.Update();
		}

		public void RenameContact(Contact contact)
		{
			RenameContactForm renameContactForm = new RenameContactForm(this, contact.DisplayName);
			if (renameContactForm.ShowDialog() == DialogResult.OK) {
				contact.DisplayName = renameContactForm.ContactName;

				mainForm.Update();
			}
		}

		public void DeleteAndBlockContact(Contact contact)
		{
			if (MessageBox.Show(string.Format("Are you sure you want to delete \"{0}\" from your contact list? The contact will be added to the list of your blocked contacts.", contact.DisplayName), "Delete contact?", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK) {
				Identity.Contacts.Remove(contact);
				// The blocklist entry keeps the destination, and ReceiveWorker drops every
				// datagram from a blocklisted destination.
				Identity.Blocklist.Add(new BlocklistEntry(contact.Name, contact.DisplayName, contact.Destination));

				if (ChatForms.ContainsKey(contact)) {
					ChatForms[contact].Close();
					ChatForms.Remove(contact);
				}

				mainForm.Update();
			}
		}

		/// <summary>
		/// Disconnects first, so offline notices go out under the old identity. The new identity is
		/// not connected here.
		/// </summary>
		public async Task ChangeIdentity(Identity identity)
		{
			await SamDisconnect();

			Identity = identity;
			Settings.Identity = identity;

			mainForm.Update();
			
			MessageBox.Show(string.Format("Your new identity has been applied. You are now \"{0}\".", Identity.Name), "Identity applied", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Setting Disconnected first ends ContactUpdateWorker. ChangeOwnStatus still sends Offline
		/// to contacts that appear online, and settings are saved last.
		/// </summary>
		public async Task Shutdown()
		{
			SamStatus = SamStatus.Disconnected;

			await ChangeOwnStatus(ContactStatus.Offline);

			foreach (ChatForm chatForm in ChatForms.Values)
				chatForm.Close();
			ChatForms.Clear();
		
			if (datagramSession != null)
				datagramSession.Close();
		
			Settings.Identity = Identity;
			Settings.Save();
		}

		/// <summary>
		/// Each pass runs about four seconds apart. Contacts not heard from within
		/// StatusUpdateTimeout are marked offline, then at most one contact that is due gets a
		/// status update. For example, with ten contacts due, the updates go out over about ten
		/// passes, roughly forty seconds.
		/// </summary>
		private async Task ContactUpdateWorker()
		{
			// A worker stops with its own session, so a reconnect does not leave two of them running.
			SamLib.DatagramSession session = datagramSession;
			// The worker stops as soon as the shared field points to a different session.
			while(SamStatus == SamStatus.Connected && session == datagramSession) {
				bool updateWasMade = false;

				DateTime now = DateTime.Now;
		
				// Clear "too old" online states
				var clearedContacts = from c in Identity.Contacts where c.Status != ContactStatus.Offline && now - c.LastHeard > Settings.StatusUpdateTimeout select c;
				
				foreach (Contact contact in clearedContacts) {
					contact.Status = ContactStatus.Offline;
					updateWasMade = true;
				}
		
				if (updateWasMade)
					mainForm.Update();
		
				// Send online states as necessary
				var contactsToUpdate = from c in Identity.Contacts where c.LastStatusUpdateSent == null || (now - c.LastStatusUpdateSent) > Settings.StatusUpdateInterval select c;
				
				// A contact is due when no update was ever sent to it or when StatusUpdateInterval
				// has passed since the last one.
				Contact contactToUpdate = contactsToUpdate.FirstOrDefault();
				if (contactToUpdate != null) {
					// The time is stamped before the awaited send, so the next pass moves on to
					// another contact.
					contactToUpdate.LastStatusUpdateSent = now;
					await Protocol.SendStatusUpdateMessage(contactToUpdate, Identity.Name, OwnStatus, Identity.Profile, contactToUpdate.AuthorizationMessage);
				}
				
				// Give time back to event loop
				await Task.Delay(TimeSpan.FromSeconds(4));
			}
		}

		/// <summary>
		/// Runs until Receive throws ObjectDisposedException. The field is read anew on each pass.
		/// </summary>
		private async Task ReceiveWorker()
		{
			while(true) {
				SamLib.ReceivedDatagram datagram;
				
				try {
					datagram = await datagramSession.Receive();
				}
				catch(ObjectDisposedException) {
					return;
				}
		
				// Datagrams without a sender destination are skipped.
				if (datagram.Destination == null) continue;
		
				if (Identity.Blocklist.Any(be => be.ContactDestination == datagram.Destination)) continue;
		
				Contact contactToProcess = Identity.Contacts.FirstOrDefault(c => c.Destination == datagram.Destination);
				
				if (contactToProcess == null) {
					// An unknown sender gets a temporary Contact that is not in the list. Its null
					// Name is how ProcessReceivedData tells strangers apart.
					contactToProcess = new Contact();
					contactToProcess.Destination = datagram.Destination;
				}
		
				contactToProcess.LastHeard = DateTime.Now;
		
				ProcessReceivedData(contactToProcess, datagram.Data);
			}
		}

		/// <summary>
		/// The payload starts with a version byte and a message type byte; the message class then
		/// reads the rest. BinaryReader decodes any strings as UTF-16 (Encoding.Unicode).
		/// </summary>
		private void ProcessReceivedData(Contact contact, byte[] data)
		{
			MemoryStream dataStream = new MemoryStream(data, false);
			BinaryReader reader = new BinaryReader(dataStream, Encoding.Unicode);
			
			// The version and message type bytes come first; a datagram shorter than them is ignored.
			if (dataStream.Length < 2) return;
			
			if (reader.ReadByte() != Protocol.Version) {
				// Unknown protocol version -- don't do anything
				return;
			}
			
			bool uiUpdateRequired = false;

			// A type value that matches no case falls through the switch and is ignored.
			MessageType messageType = (MessageType)reader.ReadByte();
			switch(messageType) {
				case MessageType.StatusUpdate:
					StatusUpdateMessage message = StatusUpdateMessage.Read(reader);
					// A null result from Read drops the whole datagram.
					if (message == null) return;

					contact.Profile = message.Profile;
					
					// A null Name marks the temporary contact created in ReceiveWorker.
					if (contact.Name == null) {
						// This contact is not yet in our contact list

						if (Identity.AuthorizationRequests.Any(ar => ar.ContactDestination == contact.Destination)) break;

						// BlockAll drops the request, AcceptAll adds the sender straight away, and
						// Ask queues one request per destination, since the check above skips
						// repeats.
						switch(Settings.AuthorizationPolicy) {
							case AuthorizationPolicy.BlockAll:
								break;

							case AuthorizationPolicy.AcceptAll:
								// Add the contact directly as if we had given permission
								contact.LastStatusUpdateSent = DateTime.Now;
								// The sender's own name also becomes the display name.
								// LastStatusUpdateSent, set just above, keeps ContactUpdateWorker
								// from replying until StatusUpdateInterval has passed.
								contact.Name = message.ContactName;
								contact.DisplayName = message.ContactName;
								contact.Status = message.ContactStatus;

								Identity.Contacts.Add(contact);

								uiUpdateRequired = true;

								break;

							case AuthorizationPolicy.Ask:
								// Add the contact to the list of authorization requests, pending confirmation
								Identity.AuthorizationRequests.Add(new AuthorizationRequest(message.ContactName, contact.Destination, message.AuthorizationMessage));
								
								uiUpdateRequired = true;

								break;
						}
					}
					else {
						// Just update the online/offline status

						if (contact.Status != message.ContactStatus)
							uiUpdateRequired = true;

						contact.Status = message.ContactStatus;

						// Any status message from a contact with a pending request clears the
						// request and its stored message.
						if (contact.PendingAuthorizationRequest) {
							contact.PendingAuthorizationRequest = false;
							contact.AuthorizationMessage = null;

							uiUpdateRequired = true;
						}
					}

					if (uiUpdateRequired)
						mainForm.Update();

					break;

				case MessageType.ChatMessage:
					// Chat messages from senders outside the contact list are ignored.
					if (contact.Name == null) {
						// This contact is not in our contact list -- ignore the message
						break;
					}

					ChatMessage chatMessage = ChatMessage.Read(reader);
					if (chatMessage == null) return;

					ChatForm chatForm = null;
					
					if (ChatForms.ContainsKey(contact))
						chatForm = ChatForms[contact];
		
					// A visible window just gets the message and is restored if minimized.
					// Otherwise a hidden window is reused or a new one is created and registered,
					// then the configured notification runs.
					if (chatForm != null && chatForm.Visible) {
						chatForm.AddReceivedMessage(chatMessage.Message);
						
						if (chatForm.WindowState == FormWindowState.Minimized)
							chatForm.WindowState = FormWindowState.Normal;
					}
					else {
						if (chatForm == null) {
							chatForm = new ChatForm(this, contact);
							ChatForms.Add(contact, chatForm);
						}
						
						chatForm.AddReceivedMessage(chatMessage.Message);
						
						switch(Settings.IncomingChatMessageAction) {
							case IncomingChatMessageAction.BlinkTrayIcon:
								chatForm.HasUnreadMessages = true;
								mainForm.Update();
								break;
								
							case IncomingChatMessageAction.ShowBalloon:
								// The balloon tip is shown with a 60000 ms timeout and the
								// contact's display name as its title.
								mainForm.notifyIcon.ShowBalloonTip(60000, contact.DisplayName, chatMessage.Message, ToolTipIcon.Info);
								break;

							case IncomingChatMessageAction.ShowChatWindow:
								chatForm.InvokeShow();
								break;
						}
					}

					break;
			}

			reader.Close();
		}

	}
}
