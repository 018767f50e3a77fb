using System;

namespace MelbeTor.Structures
{
    /// <summary>
    /// A user of the access claims; AccessLabels holds semicolon-separated labels.
    /// </summary>
    public class SecurityUser
    {
        public string Email { get; set; }
        public string UserName { get; set; }
        public Guid TenantId { get; set; }
        public bool IsLocked { get; set; }
        public string AccessLabels { get; set; }
        public string UserExtId { get; set; }
        public bool IsGlobalAdmin { get; set; }
    }
}
