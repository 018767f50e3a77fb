/*
 * Checks how a ClaimsGroup turns role claims into permissions. Claim values are semicolon lists,
 * "-1" grants most values of a claim type, and access labels and access lists are matched against
 * the group's user without regard to case. The Group helper gives every test the same user, so
 * label and access-list results depend on that user's ext id and labels. Locking that user refuses
 * label and list access, except where both lists are empty.
 */
using MelbeTor.Structures;

namespace MelbeTor.Tests;

public class ClaimsGroupTests
{
    private static ClaimsGroup Group(params (string Type, string Value)[] claims)
    {
        var group = new ClaimsGroup { User = new SecurityUser { UserName = "jdoe", UserExtId = "ext-7", AccessLabels = "HR;Finance" } };
        group.AddWorkflowClaims(claims.Select(c => new SecurityRoleClaim { ClaimType = c.Type, ClaimValue = c.Value }).ToList());
        return group;
    }

    [Fact]
    public void ClaimsGrantWorkflowsModulesGeneralClaimsProjectsAndAccounts()
    {
        // Claim types match regardless of case, as "Workflows" shows, and an unrecognised type
        // such as "unknown" is skipped without error.
        var group = Group(("Workflows", "3;5"), ("modules", "1"), ("other", "31"), ("projects", "10"), ("accounts", "20;21"), ("unknown", "x"));

        // A null workflow id is refused here, even though workflows 3 and 5 are granted.
        Assert.Equal((true, false, false), (group.HasWorkflow(5), group.HasWorkflow(4), group.HasWorkflow(null)));
        Assert.Equal((true, false), (group.HasModule(Modules.Validation, 3), group.HasModule(Modules.Monitor, 3)));
        Assert.Equal((true, false), (group.HasGeneralClaim(ClaimTypesGeneral.ApiQuery, 5), group.HasGeneralClaim(ClaimTypesGeneral.ApiImport, 5)));
        Assert.True(group.CanApiQuery());
        Assert.Equal((true, false), (group.HasProject(10), group.HasProject(11)));
        Assert.Equal((true, false), (group.HasAccount(21), group.HasAccount(22)));
    }

    [Fact]
    public void AccessAllGrantsEverythingButTheNewGeneralClaims()
    {
        var group = Group(("workflows", "-1"), ("other", "-1"), ("modules", "-1"), ("projects", "-1"));

        Assert.True(group.HasWorkflow(8) && group.HasModule(Modules.DocReview, 8) && group.HasProject(99) && group.CanApiQuery());
        Assert.True(group.HasGeneralClaim(ClaimTypesGeneral.ValProcessDelete, 8));
        // The -1 wildcard on "other" does not reach UploadWithoutLabel; the uploader group below
        // gets it only by listing its value explicitly.
        Assert.False(group.HasGeneralClaim(ClaimTypesGeneral.UploadWithoutLabel, 8));

        var uploader = Group(("workflows", "8"), ("other", "101"));
        Assert.True(uploader.HasGeneralClaim(ClaimTypesGeneral.UploadWithoutLabel, 8));
        Assert.False(uploader.CanApiQuery());
    }

    [Fact]
    public void AccessLabelsAndAccessListsCheckTheUser()
    {
        var group = Group(("workflows", "3"));
        group.AddGroup("g-1", "Accounting");

        // Label matching ignores case, and a blank label passes. A null workflow id refuses even a
        // label the user holds.
        Assert.Equal((true, false, true, false), (group.HasAccessLabel("finance", 3), group.HasAccessLabel("Legal", 3), group.HasAccessLabel(" ", 3), group.HasAccessLabel("HR", null)));
        // With UploadWithoutLabel granted on workflow 3, the user passes a label it does not hold.
        Assert.True(Group(("workflows", "3"), ("other", "101")).HasAccessLabel("Legal", 3));
        // Null or blank user and group lists mean no restriction.
        Assert.True(group.IsInAccessUsersOrGroups(null, " "));
        Assert.True(group.IsInAccessUsersOrGroups("EXT-7;other", null));
        Assert.True(group.IsInAccessUsersOrGroups("someone", "accounting"));
        Assert.False(group.IsInAccessUsersOrGroups("someone", "Sales;g-2"));

        // Locking the user refuses label and list checks, but an empty users list with no groups
        // still passes.
        group.User.IsLocked = true;
        Assert.False(group.HasAccessLabel("HR", 3));
        Assert.False(group.IsInAccessUsersOrGroups("jdoe", "g-1"));
        Assert.True(group.IsInAccessUsersOrGroups("", null));
    }
}
