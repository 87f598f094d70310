namespace I2PTalk
{
    /// <summary>
    /// The values index MainForm.NotifyIcons and the status slots 0 to 3 of the contact list's images.
    /// </summary>
    public enum ContactStatus
    {
        Offline = 0,
        Online = 1,
        Away = 2,
        Busy = 3,
        Invisible = 4
    }
}
