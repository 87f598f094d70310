using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace I2PTalk
{
    /// <summary>
    /// Each datagram holds the Version byte, the MessageType byte and the message's fields, written
    /// by a BinaryWriter with Encoding.Unicode, as Core.ProcessReceivedData reads them back.
    /// </summary>
    public class Protocol
    {
        public const byte Version = 1;

        private SamLib.DatagramSession datagramSession;

        public Protocol(SamLib.DatagramSession datagramSession)
        {
            this.datagramSession = datagramSession;
        }

        /// <summary>
        /// Fields: name, status byte, profile, then a flag telling whether an authorization message follows.
        /// </summary>
        public Task SendStatusUpdateMessage(Contact contact, string name, ContactStatus status, string profile, string authorizationMessage)
        {
            return this.Send(contact, MessageType.StatusUpdate, writer =>
            {
                writer.Write(name);
                writer.Write((byte)status);
                writer.Write(profile);
                writer.Write(authorizationMessage != null);
                if (authorizationMessage != null)
                {
                    writer.Write(authorizationMessage);
                }
            });
        }

        public Task SendChatMessage(Contact contact, string message)
        {
            return this.Send(contact, MessageType.ChatMessage, writer => writer.Write(message));
        }

        private async Task Send(Contact contact, MessageType messageType, Action<BinaryWriter> writeFields)
        {
            MemoryStream stream = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.Unicode))
            {
                writer.Write(Version);
                writer.Write((byte)messageType);
                writeFields(writer);
            }
            await this.datagramSession.Send(contact.Destination, stream.ToArray());
        }
    }
}
