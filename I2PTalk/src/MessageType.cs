namespace I2PTalk
{
    /// <summary>
    /// The second byte of each datagram, after Protocol.Version.
    /// </summary>
    public enum MessageType : byte
    {
        StatusUpdate,
        ChatMessage
    }
}
