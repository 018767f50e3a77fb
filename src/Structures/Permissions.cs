namespace MelbeTor.Structures
{
    /// <summary>
    /// A list of ids holding AccessAll grants everything.
    /// </summary>
    public enum Permissions
    {
        AccessAll = -1
    }
}
