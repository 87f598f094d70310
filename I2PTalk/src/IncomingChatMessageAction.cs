namespace I2PTalk
{
    /// <summary>
    /// What a chat message does when its chat window is not showing.
    /// </summary>
    public enum IncomingChatMessageAction
    {
        BlinkTrayIcon,
        ShowBalloon,
        ShowChatWindow
    }
}
