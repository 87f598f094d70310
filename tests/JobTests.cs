using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace I2PTalk.Tests
{
    /// <summary>
    /// The program's jobs, run as a user runs them: two programs talk over the SAM bridge stand-in.
    /// </summary>
    [Collection("settings")]
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Every program the current test has started, in start order. Dispose walks this list, so
        /// an instance is torn down even when an assertion fails partway through a test.
        /// </summary>
        private readonly List<TestProgram> programs = new List<TestProgram>();

        /// <summary>
        /// Creates a program, applying the optional change to its settings, and registers it for
        /// disposal. The same name may be started twice, as the refused-session test does with a
        /// second Bob.
        /// </summary>
        private TestProgram Start(string name, Action<Settings> configure = null)
        {
            var program = new TestProgram(name, configure);
            this.programs.Add(program);
            return program;
        }

        /// <summary>
        /// xUnit builds a new JobTests for each test and calls Dispose after it, so programs never
        /// carry over from one test into the next.
        /// </summary>
        public void Dispose()
        {
            this.programs.ForEach(program => program.Dispose());
        }

        /// <summary>
        /// Makes two programs mutual contacts without the authorization exchange. Each side adds
        /// the other directly by destination, and the helper returns only once both see each other
        /// Online.
        /// </summary>
        private static void Befriend(TestProgram alice, TestProgram bob)
        {
            alice.Connect();
            bob.Connect();
            // The last two arguments, null and false, give no authorization message and no pending
            // request. The add-contact dialog in the first test produces a pending request
            // instead.
            alice.Do(() => alice.Core.Identity.Contacts.Add(Contact.CreateNew("Bob", "Bob", bob.Destination, null, false)));
            bob.Do(() => bob.Core.Identity.Contacts.Add(Contact.CreateNew("Alice", "Alice", alice.Destination, null, false)));
            // Each side's view of the other is waited for separately, because one side seeing
            // Online says nothing about the other.
            alice.Until(() => alice.Contact("Bob").Status == ContactStatus.Online);
            bob.Until(() => bob.Contact("Alice").Status == ContactStatus.Online);
        }

        [Fact]
        public void AddedContactIsAuthorizedThenChatsAndShowsDetails()
        {
            var alice = this.Start("Alice");
            var bob = this.Start("Bob");
            alice.Connect();
            bob.Connect();

            // Alice adds Bob by address through the dialog. The contact shows up asynchronously,
            // so the test waits for it before checking that it is still pending authorization.
            alice.Click(alice.MainForm, "toolStripButtonAddContact");
            AddContactForm addContactForm = alice.Dialog<AddContactForm>();
            alice.SetText(addContactForm, "textBoxAddress", bob.Address);
            alice.SetText(addContactForm, "textBoxAuthorizationMessage", "It's Alice");
            alice.Click(addContactForm, "buttonOK");
            alice.Until(() => alice.Contact("Bob") != null);
            Assert.True(alice.Contact("Bob").PendingAuthorizationRequest);
            Assert.Equal("Bob", alice.Contact("Bob").DisplayName);

            // Bob receives one request carrying Alice's message. Accepting it in the requests form
            // and pressing OK must empty the request list, clear Alice's pending flag and leave
            // both sides Online.
            bob.Until(() => bob.Core.Identity.AuthorizationRequests.Count == 1);
            Assert.Equal("It's Alice", bob.Get(() => bob.Core.Identity.AuthorizationRequests[0].AuthorizationMessage));
            // Click takes a handler name as well as a control name. Here it invokes the main
            // form's handler for the authorization request label directly.
            bob.Click(bob.MainForm, "labelAuthorizationRequest_Click");
            AuthorizationRequestsForm requestsForm = bob.Dialog<AuthorizationRequestsForm>();
            bob.Get(() => TestProgram.Field<ListView>(requestsForm, "listViewRequests").Items[0].Selected = true);
            bob.Click(requestsForm, "buttonAccept");
            bob.Click(requestsForm, "buttonOK");

            alice.Until(() => alice.Contact("Bob").Status == ContactStatus.Online && !alice.Contact("Bob").PendingAuthorizationRequest);
            bob.Until(() => bob.Contact("Alice").Status == ContactStatus.Online);
            Assert.Empty(bob.Get(() => bob.Core.Identity.AuthorizationRequests));

            // Bob is the only contact, so he is item 0. The chat menu item opens a chat form for
            // him, which Alice's Core keeps in ChatForms.
            alice.Do(() => TestProgram.Field<ListView>(alice.MainForm, "listViewContacts").Items[0].Selected = true);
            alice.Click(alice.MainForm, "chatToolStripMenuItem");
            alice.Until(() => alice.Core.ChatForms.Count == 1 && alice.Core.ChatForms.Values.Single().Visible);
            ChatForm aliceChat = alice.Get(() => alice.Core.ChatForms.Values.Single());
            alice.SetText(aliceChat, "textBoxChatInput", "Hello Bob");
            // The Return key is fed straight to the input box's KeyDown handler. The handler must
            // suppress the key press and clear the input, and the sent line then appears in
            // Alice's own chat box under her name.
            var enter = new KeyEventArgs(Keys.Return);
            alice.Click(aliceChat, "textBoxChatInput_KeyDown", enter);
            Assert.True(alice.Get(() => enter.SuppressKeyPress && TestProgram.Field<TextBox>(aliceChat, "textBoxChatInput").Text == string.Empty));
            alice.Until(() => TestProgram.Field<TextBox>(aliceChat, "textBoxChat").Text.Contains("Alice: Hello Bob"));
            // Bob's chat forms are keyed by his Contact object for Alice, so the lookup uses that
            // instance. ShowTimeStamps is left unchanged here, and the received line starts with
            // an hh:mm:ss stamp.
            Contact aliceAtBob = bob.Contact("Alice");
            bob.Until(() => bob.Core.ChatForms.ContainsKey(aliceAtBob) && bob.Core.ChatForms[aliceAtBob].Visible);
            Assert.Matches(@"^\d\d:\d\d:\d\d Alice: Hello Bob", bob.Get(() => TestProgram.Field<TextBox>(bob.Core.ChatForms[aliceAtBob], "textBoxChat").Text));

            bob.Get(() => TestProgram.Field<ListView>(bob.MainForm, "listViewContacts").Items[0].Selected = true);
            bob.Click(bob.MainForm, "contactDetailsToolStripMenuItem");
            // The contact details arrive in a message box. AnswerMessageBox dismisses it and
            // returns its text, which must hold Alice's status, address and profile.
            string details = bob.AnswerMessageBox();
            Assert.Contains("Status: Online", details);
            Assert.Contains("I2PTalk address: " + alice.Address, details);
            Assert.Contains("Profile of Alice", details);
        }
    
        /// <summary>
        /// Alice, a stranger to Bob, adds him with a message and a pending request. Under AcceptAll
        /// she becomes an Online contact of Bob's. Under BlockAll, or under Ask while she is on
        /// Bob's blocklist, Bob records neither a contact nor a request.
        /// </summary>
        [Theory]
        [InlineData(AuthorizationPolicy.AcceptAll, false)]
        [InlineData(AuthorizationPolicy.BlockAll, false)]
        [InlineData(AuthorizationPolicy.Ask, true)]
        public void StatusFromAStrangerFollowsThePolicyUnlessBlocked(AuthorizationPolicy policy, bool blocked)
        {
            var alice = this.Start("Alice");
            var bob = this.Start("Bob", s => s.AuthorizationPolicy = policy);
            alice.Connect();
            bob.Connect();
            if (blocked)
                bob.Do(() => bob.Core.Identity.Blocklist.Add(new BlocklistEntry("Alice", "Alice", alice.Destination)));

            // A message of Hi with the pending flag true gives Alice the same state the
            // add-contact dialog produced in the first test.
            alice.Do(() => alice.Core.Identity.Contacts.Add(Contact.CreateNew("Bob", "Bob", bob.Destination, "Hi", true)));

            if (policy == AuthorizationPolicy.AcceptAll)
            {
                bob.Until(() => bob.Contact("Alice")?.Status == ContactStatus.Online);
                return;
            }
            // An absence can't be waited for, so the test gives updates six seconds to arrive and
            // then checks that nothing was recorded. A shorter sleep could let the assertions pass
            // before any update had been handled.
            Thread.Sleep(6000);
            Assert.Null(bob.Contact("Alice"));
            Assert.Empty(bob.Get(() => bob.Core.Identity.AuthorizationRequests));
        }

        [Fact]
        public void OwnStatusReachesContactsAndDisconnectSendsOffline()
        {
            var alice = this.Start("Alice");
            var bob = this.Start("Bob");
            Befriend(alice, bob);

            alice.Click(alice.MainForm, "awayToolStripMenuItem");
            bob.Until(() => bob.Contact("Alice").Status == ContactStatus.Away);
            // Alice's own tray icon must be the shared Away icon itself, compared by reference.
            // The icon table is indexed by the status's numeric value.
            Assert.Same(MainForm.NotifyIcons[(int)ContactStatus.Away], alice.Get(() => alice.MainForm.notifyIcon.Icon));

            // Disconnecting must leave Alice's SamStatus Disconnected and let Bob see her Offline.
            alice.Click(alice.MainForm, "toolStripButtonDisconnect");
            bob.Until(() => bob.Contact("Alice").Status == ContactStatus.Offline);
            Assert.Equal(SamStatus.Disconnected, alice.Core.SamStatus);
        }

        [Fact]
        public void ContactFallsBackToOfflineWhenItsUpdatesStop()
        {
            // Alice sends updates only every ten minutes, while Bob gives up after three seconds
            // without one. After befriending, Bob must therefore drop Alice to Offline on his own,
            // though she never disconnects.
            var alice = this.Start("Alice", s => s.StatusUpdateInterval = TimeSpan.FromMinutes(10));
            var bob = this.Start("Bob", s => s.StatusUpdateTimeout = TimeSpan.FromSeconds(3));
            Befriend(alice, bob);

            bob.Until(() => bob.Contact("Alice").Status == ContactStatus.Offline);
        }

        [Fact]
        public async Task UnreadMessageBlinksInTheTrayUntilItsChatIsOpened()
        {
            var alice = this.Start("Alice");
            var bob = this.Start("Bob", s =>
            {
                s.IncomingChatMessageAction = IncomingChatMessageAction.BlinkTrayIcon;
                s.ShowTimeStamps = false;
            });
            Befriend(alice, bob);

            Contact bobAtAlice = alice.Contact("Bob");
            // A one-byte datagram holding only the protocol version, with no type byte, goes to
            // Bob first. The chat message after it must still be handled normally.
            await alice.Get(() => TestProgram.Field<SamLib.DatagramSession>(alice.Core, "datagramSession").Send(bob.Destination, new[] { Protocol.Version }));
            await alice.Get(() => alice.Core.Protocol.SendChatMessage(bobAtAlice, "Psst"));
            // With BlinkTrayIcon, the chat form is created hidden and the tray text announces
            // unread messages. Double-clicking the only contact must show the form, clear its
            // unread flag and restore the plain tray text.
            bob.Until(() => bob.MainForm.notifyIcon.Text == "I2PTalk - unread messages available");
            ChatForm chatForm = bob.Get(() => bob.Core.ChatForms.Values.Single());
            Assert.False(bob.Get(() => chatForm.Visible));

            bob.Do(() => TestProgram.Field<ListView>(bob.MainForm, "listViewContacts").Items[0].Selected = true);
            bob.Click(bob.MainForm, "listViewContacts_DoubleClick");
            bob.Until(() => chatForm.Visible && !chatForm.HasUnreadMessages && bob.MainForm.notifyIcon.Text == "I2PTalk");
            // Bob's time stamps are off, so the line starts with the sender's name.
            Assert.StartsWith("Alice: Psst", bob.Get(() => TestProgram.Field<TextBox>(chatForm, "textBoxChat").Text));

            bob.Click(chatForm, "toolStripButtonInfo");
            Assert.Contains("I2PTalk 1.0 alpha", bob.AnswerMessageBox());
        }

        [Fact]
        public async Task DeletedContactIsBlockedUntilUnblocked()
        {
            var alice = this.Start("Alice");
            var bob = this.Start("Bob");
            Befriend(alice, bob);
            Contact bobAtAlice = alice.Contact("Bob");
            await alice.Get(() => alice.Core.Protocol.SendChatMessage(bobAtAlice, "Hi"));
            bob.Until(() => bob.Core.ChatForms.Count == 1);
            ChatForm chatForm = bob.Get(() => bob.Core.ChatForms.Values.Single());

            // Deleting from the chat form asks for confirmation. Confirming removes Alice, closes
            // and drops her chat form and blocks her, so a later message from her creates neither
            // a chat form nor a request.
            bob.Click(chatForm, "toolStripButtonDeleteAndBlockContact");
            Assert.StartsWith("Delete contact?", bob.AnswerMessageBox());
            Assert.Null(bob.Contact("Alice"));
            Assert.Empty(bob.Get(() => bob.Core.ChatForms));
            Assert.False(bob.Get(() => chatForm.Visible));
            await alice.Get(() => alice.Core.Protocol.SendChatMessage(bobAtAlice, "Still there?"));
            Thread.Sleep(6000);
            Assert.Empty(bob.Get(() => bob.Core.ChatForms));
            Assert.Empty(bob.Get(() => bob.Core.Identity.AuthorizationRequests));

            // The unblock is done through Settings and then Blocked contacts, and it holds even
            // though the settings dialog is cancelled. Alice, no longer Bob's contact, then shows
            // up as exactly one authorization request.
            bob.Click(bob.MainForm, "toolStripButtonSettings");
            SettingsForm settingsForm = bob.Dialog<SettingsForm>();
            bob.Click(settingsForm, "buttonBlockedContacts");
            BlockedContactsForm blockedContactsForm = bob.Dialog<BlockedContactsForm>();
            bob.Get(() => TestProgram.Field<ListView>(blockedContactsForm, "listViewBlockedContacts").Items[0].Selected = true);
            bob.Click(blockedContactsForm, "buttonUnblock");
            bob.Click(blockedContactsForm, "buttonOK");
            bob.Click(settingsForm, "buttonCancel");
            bob.Until(() => bob.Core.Identity.AuthorizationRequests.Count == 1);
            Assert.Empty(bob.Get(() => bob.Core.Identity.Blocklist));
        }

        [Fact]
        public void ConnectShowsAnErrorWhenNoBridgeAnswersOrTheSessionIsRefused()
        {
            // Port 0 lets the system pick a free port. Stopping the listener at once leaves that
            // port with nothing listening, so the connect attempt finds no bridge.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var alice = this.Start("Alice", s => s.SamPort = closedPort);
            alice.Click(alice.MainForm, "toolStripButtonConnect");
            Assert.StartsWith("Error: I2PTalk was unable to connect to the SAM bridge", alice.AnswerMessageBox());
            alice.Until(() => alice.Core.SamStatus == SamStatus.Disconnected && TestProgram.Field<ToolStripButton>(alice.MainForm, "toolStripButtonConnect").Enabled);

            var bob = this.Start("Bob");
            bob.Connect();
            // A second program reuses Bob's destination while Bob is still connected. The bridge
            // must refuse it, and the DUPLICATED_DEST code must appear in the error text.
            var bobAgain = this.Start("Bob", s => s.Identity.Destination = bob.Core.Identity.Destination);
            bobAgain.Click(bobAgain.MainForm, "toolStripButtonConnect");
            Assert.Contains("could not open a session (error code: DUPLICATED_DEST", bobAgain.AnswerMessageBox());
            bobAgain.Until(() => bobAgain.Core.SamStatus == SamStatus.Disconnected);
        }

        [Fact]
        public void CopyMyAddressNeedsAFirstConnection()
        {
            var alice = this.Start("Alice");
            // Before any connection the identity has no address to copy. After connecting, the
            // clipboard must hold exactly the program's address.
            alice.Click(alice.MainForm, "copyMyAddressToolStripMenuItem");
            Assert.Contains("Please connect a first time", alice.AnswerMessageBox());

            alice.Connect();
            alice.Click(alice.MainForm, "copyMyAddressToolStripMenuItem");
            Assert.Contains("has been copied", alice.AnswerMessageBox());
            Assert.Equal(alice.Address, alice.Get(() => Clipboard.GetText()));
        }

        [Fact]
        public void RenameRefusesAnEmptyNameAndRenamesTheRow()
        {
            // The contact is put in the settings before the main form exists, so it is the list's
            // only row. Its destination is 516 characters, the length the protocol test cuts real
            // destinations to.
            var alice = this.Start("Alice", s => s.Identity.Contacts.Add(Contact.CreateNew("bob", "Bob", new string('B', 516), null, false)));
            ListView listView = TestProgram.Field<ListView>(alice.MainForm, "listViewContacts");
            alice.Do(() => listView.Items[0].Selected = true);

            alice.Click(alice.MainForm, "renameToolStripMenuItem");
            RenameContactForm renameContactForm = alice.Dialog<RenameContactForm>();
            // A name of a single space is refused like an empty one. The dialog stays open, so the
            // second try reuses the same form.
            alice.SetText(renameContactForm, "textBoxName", " ");
            alice.Click(renameContactForm, "buttonOK");
            Assert.StartsWith("Rename contact: Please enter a name.", alice.AnswerMessageBox());
            alice.SetText(renameContactForm, "textBoxName", "Bobby");
            alice.Click(renameContactForm, "buttonOK");

            // Only the display name changes. The contact is still found by its name, bob.
            alice.Until(() => listView.Items[0].Text == "Bobby");
            Assert.Equal("Bobby", alice.Contact("bob").DisplayName);
        }

        [Fact]
        public void SettingsDialogRefusesABadPortAndWritesTheSettings()
        {
            var alice = this.Start("Alice");
            alice.Click(alice.MainForm, "toolStripButtonSettings");
            SettingsForm settingsForm = alice.Dialog<SettingsForm>();
            // 65536 is one past the largest port, so the dialog refuses it and stays open.
            alice.SetText(settingsForm, "textBoxSamPort", "65536");
            alice.Click(settingsForm, "buttonOK");
            Assert.StartsWith("Settings: The SAM port must be a number from 1 to 65535.", alice.AnswerMessageBox());

            alice.SetText(settingsForm, "textBoxSamPort", "7000");
            alice.SetText(settingsForm, "textBoxSamHost", "bridge");
            alice.Do(() =>
            {
                TestProgram.Field<CheckBox>(settingsForm, "checkBoxConnectAtStartup").Checked = true;
                TestProgram.Field<CheckBox>(settingsForm, "checkBoxShowTimeStamps").Checked = false;
                // Index 0 of the policy box maps to BlockAll and index 1 of the action box to
                // ShowBalloon, as the assertions below check. Reordering the items of either box
                // breaks this test.
                TestProgram.Field<ComboBox>(settingsForm, "comboBoxAuthorizationPolicy").SelectedIndex = 0;
                TestProgram.Field<ComboBox>(settingsForm, "comboBoxIncomingChatMessageAction").SelectedIndex = 1;
            });
            alice.Click(settingsForm, "buttonOK");

            Settings settings = alice.Core.Settings;
            // The test waits only on the port and then checks the other values at once.
            alice.Until(() => settings.SamPort == 7000);
            Assert.Equal("bridge", settings.SamHost);
            Assert.True(settings.ConnectAtStartup);
            Assert.False(settings.ShowTimeStamps);
            Assert.Equal(AuthorizationPolicy.BlockAll, settings.AuthorizationPolicy);
            Assert.Equal(IncomingChatMessageAction.ShowBalloon, settings.IncomingChatMessageAction);
        }

        [Fact]
        public void MyIdentityEditsTheProfileAndAppliesANewIdentity()
        {
            var alice = this.Start("Alice");
            alice.Connect();
            alice.Click(alice.MainForm, "identitiesToolStripMenuItem");
            MyIdentityForm myIdentityForm = alice.Dialog<MyIdentityForm>();
            Assert.Equal(alice.Address, alice.Get(() => TestProgram.Field<TextBox>(myIdentityForm, "textBoxAddress").Text));
            alice.SetText(myIdentityForm, "textBoxProfile", "New profile");
            alice.Click(myIdentityForm, "buttonOK");
            // The profile edit takes effect on OK without a new identity.
            alice.Until(() => alice.Core.Identity.Profile == "New profile");

            alice.Click(alice.MainForm, "identitiesToolStripMenuItem");
            myIdentityForm = alice.Dialog<MyIdentityForm>();
            // New opens NewIdentityForm on top of MyIdentityForm. Its name only fills
            // MyIdentityForm's name box. The new identity is applied, and the program
            // disconnected, only when MyIdentityForm's OK is pressed.
            alice.Click(myIdentityForm, "buttonNew");
            NewIdentityForm newIdentityForm = alice.Dialog<NewIdentityForm>();
            alice.SetText(newIdentityForm, "textBoxName", "Carol");
            alice.Click(newIdentityForm, "buttonOK");
            alice.Until(() => TestProgram.Field<TextBox>(myIdentityForm, "textBoxName").Text == "Carol");
            alice.Click(myIdentityForm, "buttonOK");

            Assert.Equal("Identity applied: Your new identity has been applied. You are now \"Carol\".", alice.AnswerMessageBox());
            Assert.Equal("Carol", alice.Core.Identity.Name);
            Assert.Equal(SamStatus.Disconnected, alice.Core.SamStatus);
        }

        [Fact]
        public void CloseAsksSendsOfflineAndSavesForTheNextStart()
        {
            var alice = this.Start("Alice");
            var bob = this.Start("Bob");
            Befriend(alice, bob);
            alice.Do(() => alice.MainForm.Location = new Point(40, 30));
            // A fresh Settings loads the saved file when the main form closes, so its values show
            // what closing wrote.
            var saved = new Settings();
            bool loadedAtClose = false;
            alice.Do(() => alice.MainForm.FormClosed += (sender, e) => loadedAtClose = saved.Load());

            alice.Click(alice.MainForm, "quitToolStripMenuItem");
            // Answering Cancel must keep the window open. The second Quit is then confirmed.
            Assert.StartsWith("Close I2PTalk?", alice.AnswerMessageBox("Cancel"));
            Assert.True(alice.Get(() => alice.MainForm.Visible));
            alice.Click(alice.MainForm, "quitToolStripMenuItem");
            alice.AnswerMessageBox();

            // Closing with Bob online must send him Offline and save Alice's identity, window
            // location and only contact.
            bob.Until(() => bob.Contact("Alice").Status == ContactStatus.Offline);
            alice.Until(() => !alice.MainForm.Visible && loadedAtClose);
            Assert.Equal("Alice", saved.Identity.Name);
            Assert.Equal(new Point(40, 30), saved.WindowLocation);
            Assert.Equal(bob.Destination, saved.Identity.Contacts.Single().Destination);

            // With no contact online, nothing of Shutdown is awaited.
            bool bobClosed = false;
            bob.Do(() => bob.MainForm.FormClosed += (sender, e) => bobClosed = true);
            bob.Click(bob.MainForm, "quitToolStripMenuItem");
            bob.AnswerMessageBox();
            bob.Until(() => bobClosed);
        }
    }
}
