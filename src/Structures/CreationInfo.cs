namespace MelbeTor.Structures;

/// <summary>
/// Represents metadata about the creation of an exchange, including the timestamp of creation, the creating user, their authentication provider, and the user's group assignments.
/// </summary>
/// <remarks>Use this class to capture and transfer information about the context in which an entity or resource was created within the exchange system. All properties are optional except for the creation date, which is automatically set to the current date and time when the object is instantiated.</remarks>
public class CreationInfo
{
	public CreationInfo()
	{
		// Uses local time, not UTC, so values from servers in different time zones do not compare
		// directly.
		CreationDate = DateTime.Now;
	}
	public DateTime CreationDate { get; set; }
	public string? CreationUsername { get; set; }
	public string? CreationIdpTenantId { get; set; }
	/// <summary>
	/// Null means no group list was recorded, which is not the same as an empty list.
	/// </summary>
	public List<string>? CreationUserGroups { get; set; }
}
