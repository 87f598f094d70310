/*
 * Checks pieces of the program outside a live chat: the main window built from saved settings, a
 * full Settings save and load round trip, refusal of a settings file with another version, and the
 * byte layout of protocol messages sent between two datagram sessions on the test bridge. Settings
 * keeps its files in the program's isolated store, so this class joins the settings collection
 * with JobTests and never runs alongside it.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using SamLib;
using Xunit;

namespace I2PTalk.Tests
{
    /// <summary>
    /// Tests that share the program's settings file run one after another.
    /// </summary>
    [CollectionDefinition("settings")]
    public class SettingsCollection
    {
    }

    [Collection("settings")]
    public class ProgramTests
    {
        /// <summary>
        /// 516 letters, the length the protocol test cuts real destinations to.
        /// </summary>
        private static readonly string Destination = new string('A', 516);

        [Fact]
        public void MainWindowStartsFromSavedSettingsWithTheirContacts()
        {
            // Save with no file name writes the file that a new MainForm loads while it is being
            // built, so the contact list is filled as soon as construction ends.
            var settings = new Settings();
            settings.Identity = Identity.CreateNew("Alice", "Hello");
            settings.Identity.Contacts.Add(Contact.CreateNew("bob", "Bob", Destination, null, false));
            Assert.True(settings.Save());

            // The form is built, read and disposed inside one Invoke on the shared UI thread, so
            // no control is touched from the test thread.
            string[] contacts = UiThread.Shared.Invoke(() =>
            {
                var mainForm = new MainForm();
                var listView = (ListView)mainForm.Controls.Find("listViewContacts", true).Single();
                string[] texts = listView.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                mainForm.Dispose();
                return texts;
            });

            Assert.Equal(new[] { "Bob" }, contacts);
        }

        [Fact]
        public void SettingsSaveThenLoadGivesEverythingBack()
        {
            // Every value is set away from its default, so a field that fails to save or load
            // shows up as a mismatch. The negative Y coordinate checks that window positions come
            // back unchanged.
            var settings = new Settings();
            settings.Identity = Identity.CreateNew("Alice", "Hello");
            settings.Identity.Destination = Destination + "BBBB";
            settings.Identity.Contacts.Add(Contact.CreateNew("bob", "Bob", Destination, "Add me", true));
            settings.Identity.Blocklist.Add(new BlocklistEntry("eve", "Eve", "E"));
            settings.Identity.AuthorizationRequests.Add(new AuthorizationRequest("carol", "C", "Hi"));
            settings.ConnectAtStartup = true;
            settings.AuthorizationPolicy = AuthorizationPolicy.AcceptAll;
            settings.StatusUpdateInterval = TimeSpan.FromSeconds(5);
            settings.StatusUpdateTimeout = TimeSpan.FromSeconds(9);
            settings.SaveWindowLocation = false;
            settings.WindowLocation = new Point(120, -40);
            settings.ShowTimeStamps = false;
            settings.IncomingChatMessageAction = IncomingChatMessageAction.ShowBalloon;
            settings.SamHost = "bridge";
            settings.SamPort = 1234;
            // After clearing, the loaded inbound.length value can only have come from this file.
            settings.SamOptions.Clear();
            settings.SamOptions.Add("inbound.length", "1");
            Assert.True(settings.Save("test-roundtrip.xml"));

            var loaded = new Settings();
            Assert.True(loaded.Load("test-roundtrip.xml"));

            Identity identity = loaded.Identity;
            Assert.Equal(new[] { "Alice", "Hello", Destination + "BBBB" }, new[] { identity.Name, identity.Profile, identity.Destination });
            Contact contact = identity.Contacts.Single();
            Assert.Equal(new[] { "bob", "Bob", Destination, "Add me" }, new[] { contact.Name, contact.DisplayName, contact.Destination, contact.AuthorizationMessage });
            Assert.True(contact.PendingAuthorizationRequest);
            BlocklistEntry entry = identity.Blocklist.Single();
            Assert.Equal(new[] { "eve", "Eve", "E" }, new[] { entry.ContactName, entry.ContactDisplayName, entry.ContactDestination });
            AuthorizationRequest request = identity.AuthorizationRequests.Single();
            Assert.Equal(new[] { "carol", "C", "Hi" }, new[] { request.ContactName, request.ContactDestination, request.AuthorizationMessage });
            Assert.True(loaded.ConnectAtStartup);
            Assert.Equal(AuthorizationPolicy.AcceptAll, loaded.AuthorizationPolicy);
            Assert.Equal(TimeSpan.FromSeconds(5), loaded.StatusUpdateInterval);
            Assert.Equal(TimeSpan.FromSeconds(9), loaded.StatusUpdateTimeout);
            Assert.False(loaded.SaveWindowLocation);
            Assert.Equal(new Point(120, -40), loaded.WindowLocation);
            Assert.False(loaded.ShowTimeStamps);
            Assert.Equal(IncomingChatMessageAction.ShowBalloon, loaded.IncomingChatMessageAction);
            Assert.Equal("bridge", loaded.SamHost);
            Assert.Equal(1234, loaded.SamPort);
            Assert.Equal("1", loaded.SamOptions.Single(option => option.Key == "inbound.length").Value);
        }

        [Fact]
        public void SettingsOfAnotherVersionAreRefused()
        {
            var settings = new Settings();
            settings.Identity = Identity.CreateNew("Alice", "Hello");
            // The file is saved, then its Version attribute is rewritten from 1.0 to 2.0 in place,
            // and Load must then return false.
            Assert.True(settings.Save("test-version.xml"));
            // The program's own store, in which Settings keeps its files.
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly,
                AppDomain.CurrentDomain.Evidence, null, typeof(Settings).Assembly.Evidence, null);
            string xml;
            using (var reader = new StreamReader(store.OpenFile("test-version.xml", FileMode.Open)))
                xml = reader.ReadToEnd();
            using (var writer = new StreamWriter(store.OpenFile("test-version.xml", FileMode.Create)))
                writer.Write(xml.Replace("Version=\"1.0\"", "Version=\"2.0\""));

            // This check proves the Replace above actually changed the file, so the refusal comes
            // from the version.
            Assert.Contains("Version=\"1.0\"", xml);
            Assert.False(new Settings().Load("test-version.xml"));
        }

        [Fact]
        public async Task ProtocolMessagesReadBackAsWritten()
        {
            // Each session gets a random name, so repeated runs on the same bridge don't collide.
            var sender = new DatagramSession("test" + Guid.NewGuid().ToString("N"), false);
            var receiver = new DatagramSession("test" + Guid.NewGuid().ToString("N"), false);
            await sender.Open(TestBridge.Host, TestBridge.Port, TestBridge.Port - 1);
            await receiver.Open(TestBridge.Host, TestBridge.Port, TestBridge.Port - 1);
            var protocol = new Protocol(sender);
            // The receiver's destination is cut to its first 516 characters, the form a contact
            // holds.
            Contact contact = Contact.CreateNew("bob", "Bob", receiver.Destination.Substring(0, 516), null, false);

            await protocol.SendStatusUpdateMessage(contact, "Alice", ContactStatus.Away, "Hello", "Add me");
            byte[] statusUpdate = (await receiver.Receive()).Data;
            // This update passes null for the authorization message, which must read back as null
            // rather than as an empty string.
            await protocol.SendStatusUpdateMessage(contact, "Alice", ContactStatus.Busy, "Hello", null);
            byte[] statusUpdateWithoutMessage = (await receiver.Receive()).Data;
            await protocol.SendChatMessage(contact, "Hi Bob");
            byte[] chatMessage = (await receiver.Receive()).Data;

            StatusUpdateMessage status = StatusUpdateMessage.Read(Reader(statusUpdate, MessageType.StatusUpdate));
            Assert.Equal(new[] { "Alice", "Hello", "Add me" }, new[] { status.ContactName, status.Profile, status.AuthorizationMessage });
            Assert.Equal(ContactStatus.Away, status.ContactStatus);
            StatusUpdateMessage statusWithoutMessage = StatusUpdateMessage.Read(Reader(statusUpdateWithoutMessage, MessageType.StatusUpdate));
            Assert.Equal(ContactStatus.Busy, statusWithoutMessage.ContactStatus);
            Assert.Null(statusWithoutMessage.AuthorizationMessage);
            Assert.Equal("Hi Bob", ChatMessage.Read(Reader(chatMessage, MessageType.ChatMessage)).Message);

            // A datagram cut short reads as null.
            Assert.Null(StatusUpdateMessage.Read(Reader(statusUpdate.Take(statusUpdate.Length - 1).ToArray(), MessageType.StatusUpdate)));
            Assert.Null(ChatMessage.Read(Reader(chatMessage.Take(chatMessage.Length - 1).ToArray(), MessageType.ChatMessage)));
            sender.Close();
            receiver.Close();
        }

        /// <summary>
        /// Reads the version and type bytes as Core does and leaves the reader at the fields.
        /// </summary>
        private static BinaryReader Reader(byte[] datagram, MessageType messageType)
        {
            // Strings are decoded as UTF-16. The round-trip assertions hold only if Protocol
            // writes them the same way.
            var reader = new BinaryReader(new MemoryStream(datagram), Encoding.Unicode);
            Assert.Equal(Protocol.Version, reader.ReadByte());
            Assert.Equal(messageType, (MessageType)reader.ReadByte());
            return reader;
        }
    }
}
