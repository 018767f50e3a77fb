namespace MelbeTor.Structures
{
    /// <summary>
    /// One claim of a role; ClaimValue holds semicolon-separated ids.
    /// </summary>
    public class SecurityRoleClaim
    {
        public string ClaimType { get; set; }
        public string ClaimValue { get; set; }
    }
}
