/*
 * Evaluates a user's access from claim data. AddWorkflowClaims parses semicolon-separated id lists
 * from role claims into flat project and account lists, plus per-workflow module and general-claim
 * lists. The Has and CanApiQuery checks then query those lists. A Permissions.AccessAll entry acts
 * as a wildcard at its level. String checks split semicolon lists, compare case-insensitively and
 * mostly reject locked users.
 */
using System.Security.Claims;
using System.Text.Json.Serialization;

namespace MelbeTor.Structures;

/// <summary>
/// Represents a collection of user claims and group memberships, providing methods to evaluate user permissions,
/// group assignments, and access levels within multi-tenant and project-based environments.
/// </summary>
/// <remarks>Use this class to determine whether a user has access to specific projects, accounts, workflows,
/// or modules based on their assigned claims and group memberships. All access checks are tenant-aware and consider
/// both direct user assignments and group-based permissions. This class is typically used in scenarios where
/// fine-grained authorization is required, such as multi-tenant applications or systems with hierarchical group
/// structures. Thread safety is not guaranteed; synchronize access if used concurrently.</remarks>
public class ClaimsGroup
{
	//Constants
	#region ClaimTypes
	public const string ClaimTypeWorkflows = "workflows";
	public const string ClaimTypeAccounts = "accounts";
	public const string ClaimTypeProjects = "projects";
	public const string ClaimTypeModules = "modules";
	public const string ClaimTypeGeneral = "other";
	public const string ClaimTypeGlobalAdmin = "IsGlobalAdmin";
	#endregion
	#region Properties
	public SecurityUser User { get; set; } = null!;
	public string UserDisplayName => string.IsNullOrWhiteSpace(User.Email) ? User.UserName : User.Email;
	public List<Claim> Claims { get; set; } = new List<Claim>();
	public List<int> AllowedProjects { get; set; } = new List<int>();
	public List<WorkflowClaims> AllowedWorkflows { get; } = new List<WorkflowClaims>();
	public List<int> AllowedAccounts { get; } = new List<int>();
	public List<KeyValuePair<string, string>> Groups { get; set; } = new List<KeyValuePair<string, string>>();
	#endregion
	#region Methods
	#region Evaluation and checks
	public bool HasTenantId(string tenantId) => User.TenantId.ToString().Equals(tenantId, StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// The checks run in order. A missing workflow or a locked user is denied, and a blank label is
	/// allowed. An UploadWithoutLabel claim on this workflow or on the access-all workflow is also
	/// allowed. Otherwise the label must match an entry in AccessLabels, and null AccessLabels is
	/// denied.
	/// </summary>
	public bool HasAccessLabel(string label, int? workflowId)
	{
		if (!workflowId.HasValue) return false;
		if (User.IsLocked) return false;
		if (string.IsNullOrWhiteSpace(label)) return true;

		if (AllowedWorkflows.Any(p => (p.Id == (int)Permissions.AccessAll || p.Id == workflowId.Value) && p.AllowedGeneral.Contains((int)ClaimTypesGeneral.UploadWithoutLabel))) return true;
		var accessLabels = User.AccessLabels?.Split(";", StringSplitOptions.RemoveEmptyEntries).ToList();
		if (accessLabels == null) return false;

		return accessLabels.Any(p => p.Equals(label, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// When both lists are blank, the check passes without looking at the user, so a locked user is
	/// admitted too. Otherwise a user match or a group match is enough.
	/// </summary>
	public bool IsInAccessUsersOrGroups(string? accessUsers, string? accessGroups) => (string.IsNullOrWhiteSpace(accessUsers) && string.IsNullOrWhiteSpace(accessGroups)) || (IsInAccessUsers(accessUsers) || IsInAccessGroups(accessGroups));

	private bool IsInAccessUsers(string? accessUsers)
	{
		if (User.IsLocked) return false;
		if (string.IsNullOrWhiteSpace(accessUsers)) return false;
		var users = accessUsers.Split(";", StringSplitOptions.RemoveEmptyEntries).ToList();
		// An entry matches either the external user id or the user name. For example, the list
		// "ops;u7" admits a user whose UserName is U7.
		return users.Any(p => (p.Equals(User.UserExtId, StringComparison.OrdinalIgnoreCase) || p.Equals(User.UserName, StringComparison.OrdinalIgnoreCase)));
	}

	private bool IsInAccessGroups(string? accessGroups)
	{
		if (User.IsLocked) return false;
		if (string.IsNullOrWhiteSpace(accessGroups)) return false;
		var groups = accessGroups.Split(";", StringSplitOptions.RemoveEmptyEntries).ToList();
		foreach (var group in Groups)
		{
			// A group matches when a listed entry equals its id (Key) or its name (Value).
			if (groups.Any(p => (p.Equals(group.Key, StringComparison.OrdinalIgnoreCase) || p.Equals(group.Value, StringComparison.OrdinalIgnoreCase)))) return true;
		}
		return false;
	}

	public bool HasProject(int? projectId)
	{
		if (!projectId.HasValue) return false;
		// An access-all entry grants every project; accounts and workflows follow the same rule.
		return AllowedProjects.Contains((int)Permissions.AccessAll) || AllowedProjects.Contains(projectId.Value);
	}

	public bool HasAccount(int? accountId)
	{
		if (!accountId.HasValue) return false;
		return AllowedAccounts.Contains((int)Permissions.AccessAll) || AllowedAccounts.Contains(accountId.Value);
	}

	public bool HasWorkflow(int? workflowId)
	{
		if (!workflowId.HasValue) return false;
		return AllowedWorkflows.Any(p => p.Id == (int)Permissions.AccessAll || p.Id == workflowId.Value);
	}

	public bool HasModule(Modules module, int? workflowId)
	{
		if (!workflowId.HasValue) return false;
		// Both levels accept the wildcard. The workflow entry must be this workflow or access-all,
		// and its modules must include this module or access-all.
		return AllowedWorkflows.Any(p => (p.Id == (int)Permissions.AccessAll || p.Id == workflowId.Value) && (p.AllowedModules.Contains((int)Permissions.AccessAll) || p.AllowedModules.Contains((int)module)));
	}

	public bool HasModuleView(Modules module)
	{
		// No workflow is given, so the module granted under any workflow is enough.
		return AllowedWorkflows.Any(p => (p.AllowedModules.Contains((int)Permissions.AccessAll) || p.AllowedModules.Contains((int)module)));
	}

	public bool HasGlobalAdmin() => User.IsGlobalAdmin;

	public bool HasGeneralClaim(ClaimTypesGeneral claim, int? workflowId)
	{
		if (!workflowId.HasValue) return false;
		if (((int)claim) < 101)
		{
			//Claim types below 101 (old types) are also granted by the access-all claim
			if (AllowedWorkflows.Any(p => (p.Id == (int)Permissions.AccessAll || p.Id == workflowId.Value) && p.AllowedGeneral.Contains((int)Permissions.AccessAll))) return true;
		}
		// Claims numbered 101 or higher need an explicit entry. For example, with AllowedGeneral
		// {AccessAll}, a claim of value 50 passes and one of 150 fails.
		return AllowedWorkflows.Any(p => (p.Id == (int)Permissions.AccessAll || p.Id == workflowId.Value) && p.AllowedGeneral.Contains((int)claim));
	}
	/// <summary>
	/// Looks across all workflows. An access-all general entry grants this here regardless of the
	/// 101 threshold.
	/// </summary>
	public bool CanApiQuery() => AllowedWorkflows.Any(p => p.AllowedGeneral.Contains((int)Permissions.AccessAll) || p.AllowedGeneral.Contains((int)ClaimTypesGeneral.ApiQuery));
	#endregion

	#region Helper Methods
	public void AddGroup(string groupId, string groupName) => Groups.Add(new KeyValuePair<string, string>(groupId, groupName));

	public void AddWorkflowClaims(List<SecurityRoleClaim> claims)
	{
		// Workflow ids are gathered first, so module and general claims apply to them wherever
		// those claims appear in the list.
		var workflowClaims = claims.Where(p => p.ClaimType.Equals(ClaimTypeWorkflows, StringComparison.OrdinalIgnoreCase)).ToList();
		var workflowIds = new List<int>();
		//First add workflow ids from all claim types
		foreach (var workflowClaim in workflowClaims)
		{
			// int.Parse throws on a non-numeric entry and leaves earlier additions in place.
			workflowIds.AddRange(workflowClaim.ClaimValue.Split(";", StringSplitOptions.RemoveEmptyEntries).Select(p => int.Parse(p)).ToList());
		}
		var selectedWorkFlows = new List<WorkflowClaims>();
		//Add new workflow classes to selectedWorkFlows and to AllowedWorkflows
		foreach (var workflowId in workflowIds)
		{
			// An existing entry is reused, so a repeated workflow id gains claims rather than a
			// duplicate entry.
			var existingId = AllowedWorkflows.FirstOrDefault(p => p.Id == workflowId);
			if (existingId == null)
			{
				existingId = new WorkflowClaims(workflowId);
				AllowedWorkflows.Add(existingId);
			}
			selectedWorkFlows.Add(existingId);
		}
		foreach (var claim in claims)
		{
			// Type names are lowercased before matching. Unrecognised types fall through, and
			// without workflow claims in the batch, module and general claims are dropped.
			switch (claim.ClaimType.ToLower())
			{
				case ClaimTypeProjects:
					AllowedProjects.AddRange(claim.ClaimValue.Split(";", StringSplitOptions.RemoveEmptyEntries).Select(p => int.Parse(p)).ToList());
					break;
				case ClaimTypeAccounts:
					AllowedAccounts.AddRange(claim.ClaimValue.Split(";", StringSplitOptions.RemoveEmptyEntries).Select(p => int.Parse(p)).ToList());
					break;
				case ClaimTypeModules:
					// Every selected workflow gets the same ids. For example, workflows "3;5" plus
					// modules "2" gives both workflows module 2.
					selectedWorkFlows.ForEach(p => p.AllowedModules.AddRange(claim.ClaimValue.Split(";", StringSplitOptions.RemoveEmptyEntries).Select(a => int.Parse(a)).ToList()));
					break;
				case ClaimTypeGeneral:
					selectedWorkFlows.ForEach(p => p.AllowedGeneral.AddRange(claim.ClaimValue.Split(";", StringSplitOptions.RemoveEmptyEntries).Select(a => int.Parse(a)).ToList()));
					break;
			}
		}
	}

	/// <summary>
	/// Only exact entries count here; an access-all general entry does not add its workflow.
	/// </summary>
	public List<int> AllowedWorkflowsByClaim(ClaimTypesGeneral claim) => AllowedWorkflows.Where(p => p.AllowedGeneral.Contains((int)claim)).Select(p => p.Id).ToList();
    #endregion
    #endregion
}
