namespace I2PTalk
{
    /// <summary>
    /// What happens to a status update from someone who is not in the contact list.
    /// </summary>
    public enum AuthorizationPolicy
    {
        BlockAll,
        AcceptAll,
        Ask
    }
}
