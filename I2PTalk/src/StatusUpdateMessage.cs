using System.IO;

namespace I2PTalk
{
    /// <summary>
    /// The fields of a status update as Protocol.SendStatusUpdateMessage writes them.
    /// </summary>
    public class StatusUpdateMessage
    {
        public string ContactName { get; private set; }
        public ContactStatus ContactStatus { get; private set; }
        public string Profile { get; private set; }
        public string AuthorizationMessage { get; private set; }

        /// <summary>
        /// Returns null when the datagram ends before the fields do.
        /// </summary>
        public static StatusUpdateMessage Read(BinaryReader reader)
        {
            try
            {
                StatusUpdateMessage message = new StatusUpdateMessage();
                message.ContactName = reader.ReadString();
                message.ContactStatus = (ContactStatus)reader.ReadByte();
                message.Profile = reader.ReadString();
                message.AuthorizationMessage = reader.ReadBoolean() ? reader.ReadString() : null;
                return message;
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }
    }
}
