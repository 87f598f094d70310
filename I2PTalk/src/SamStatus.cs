namespace I2PTalk
{
    /// <summary>
    /// State of the connection to the SAM bridge.
    /// </summary>
    public enum SamStatus
    {
        Disconnected,
        Connecting,
        Connected
    }
}
