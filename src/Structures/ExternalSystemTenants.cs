using System.ComponentModel.DataAnnotations.Schema;

namespace MelbeTor.Structures;

/// <summary>
/// Represents the relationship between an external system and a tenant, including the tenant-specific configuration for that external system.
/// </summary>
/// <remarks>
/// This entity serves as a join table linking external systems to tenants, allowing each tenant to have their own
/// configuration (stored as JSON) for each external system they use. This enables multi-tenant applications to customize
/// external system integrations on a per-tenant basis.
/// </remarks>
[Table("ExternalSystemTenants")]
public class ExternalSystemTenants
{
	/// <summary>
	/// Together with TenantId this identifies one link between an external system and a tenant.
	/// </summary>
	public Guid ExternalSystemId { get; set; }
	/// <summary>
	/// Navigation properties are virtual, so they can be loaded lazily, and they stay null when not
	/// loaded.
	/// </summary>
	public virtual ExternalSystems? ExternalSystem { get; set; }
	public int TenantId { get; set; }
	public virtual Tenants? Tenant { get; set; }
}
