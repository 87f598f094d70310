using System.IO;

namespace I2PTalk
{
    /// <summary>
    /// The field of a chat message as Protocol.SendChatMessage writes it.
    /// </summary>
    public class ChatMessage
    {
        public string Message { get; private set; }

        /// <summary>
        /// Returns null when the datagram ends before the message does.
        /// </summary>
        public static ChatMessage Read(BinaryReader reader)
        {
            try
            {
                return new ChatMessage { Message = reader.ReadString() };
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }
    }
}
