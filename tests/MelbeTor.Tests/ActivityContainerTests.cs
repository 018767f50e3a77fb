/*
 * Tests ActivityContainerBase through a minimal subclass whose activity settings are a settable
 * property. The tests cover an XML save and load of a step with its end points, document types and
 * condition settings across cultures. They also cover validation of condition and routing steps,
 * script renaming in the condition expression, end point lookup by step type, and name and
 * position fallbacks. Every container comes from New, which gives it empty end points and fresh
 * condition settings, so the casts to ConditionSettings hold.
 */
using System.Globalization;
using System.Xml;
using MelbeTor.Interfaces;
using MelbeTor.Settings;
using MelbeTor.Structures;
using Moq;

namespace MelbeTor.Tests;

public class ActivityContainerTests
{
    /// <summary>
    /// The overrides add no behaviour of their own, so only the base class logic is exercised;
    /// Settings lets a test set or clear the activity profile.
    /// </summary>
    private class Container : ActivityContainerBase
    {
        public SettingsProfile Settings { get; set; }
        public override SettingsProfile ActivitySettings => Settings;
        public override IActivityPlugin ActivityPlugin { get; set; }
        public override void ExecuteActivity(IDocumentProcess docProcess, IFieldPopulator pop, IProgress<ProgressMessage> progress, CancellationToken ct, int processId) { }
        public override void UpdateFromStored(RulePasteLogic logic) { }
    }

    /// <summary>
    /// Each container gets an empty end point list and a fresh ConditionSettings, which tests cast
    /// back to add errors or set an expression.
    /// </summary>
    private static Container New(ActivityTypes type) =>
        new Container { ActivityType = type, EndPoints = new List<WorkflowEndPoint>(), ActivityConditionSettings = new ConditionSettings() };

    [Fact]
    public void SaveAndLoadKeepEndPointsDocumentTypesAndConditionSettings()
    {
        // The current culture belongs to the test's thread and is restored in finally, so later
        // tests on that thread see the original.
        var culture = CultureInfo.CurrentCulture;
        // Saved under a culture with a decimal comma and loaded under another one.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var container = New(ActivityTypes.Extraction);
            container.Name = "Extract";
            container.Description = "Reads the fields";
            container.StoreInStatistics = true;
            container.PreventNoDocs = true;
            container.IsEnableAssignedDocumentTypes = true;
            container.DesignPositionX = 12.5;
            container.DesignPositionY = 40;
            container.AssignedDocumentTypeIds.AddRange(new[] { Guid.NewGuid(), Guid.NewGuid() });
            ((ConditionSettings)container.ActivityConditionSettings).Expression = "Amount > 100";
            container.EndPoints.Add(new WorkflowEndPoint { TargetId = Guid.NewGuid(), RouteId = Guid.NewGuid(), Description = "yes" });
            container.EndPoints.Add(new WorkflowEndPoint { TargetId = Guid.NewGuid(), Description = "no" });
            // The target starts with another type and an unrelated end point; the assertions show
            // that loading replaces both instead of appending to the list.
            var loaded = New(ActivityTypes.Other);
            loaded.EndPoints.Add(new WorkflowEndPoint());

            XmlElement saved = container.SaveToXml(new XmlDocument());
            // Loading under en-US after saving under de-DE means 12.5 only comes back if the saved
            // number does not depend on the decimal comma.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            loaded.LoadFromXml(saved, false);

            // StoreBatchState is expected false because it was never set on the source.
            Assert.Equal((container.Id, ActivityTypes.Extraction, "Extract", "Reads the fields", true, true, true, false),
                (loaded.Id, loaded.ActivityType, loaded.Name, loaded.Description, loaded.StoreInStatistics, loaded.PreventNoDocs, loaded.IsEnableAssignedDocumentTypes, loaded.StoreBatchState));
            Assert.Equal((12.5, 40d), (loaded.DesignPositionX, loaded.DesignPositionY));
            Assert.Equal(container.AssignedDocumentTypeIds, loaded.AssignedDocumentTypeIds);
            Assert.Equal("Amount > 100", ((ConditionSettings)loaded.ActivityConditionSettings).Expression);
            Assert.Equal(container.EndPoints.Select(e => (e.Id, e.TargetId, e.RouteId, e.Description)),
                loaded.EndPoints.Select(e => (e.Id, e.TargetId, e.RouteId, e.Description)));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void ConditionAndRoutingStepsNeedAProfile()
    {
        var parents = new List<Guid> { Guid.NewGuid() };
        var condition = New(ActivityTypes.Condition);
        ((ConditionSettings)condition.ActivityConditionSettings).Errors.Add(new ValidateResult("not checked for a condition"));

        // A condition step with no profile reports one error, the disabled message in place of the
        // condition settings' own error, and it carries the given parent ids.
        var error = Assert.Single(condition.Validate(parents));
        Assert.Equal(("An activity condition cannot be Disabled. Please specify a profile", parents), (error.ErrString, error.ParentIds));
        condition.Settings = new ConditionSettings();
        // Once a profile is set the result is empty, although the condition settings still hold an
        // error, so a condition step does not report those errors.
        Assert.Empty(condition.Validate(parents));

        var routing = New(ActivityTypes.Routing);
        // A profile marked IsDefault still counts as no profile, so the step is reported as
        // disabled, and validation also resets StoreBatchState to false.
        routing.Settings = new ConditionSettings { IsDefault = true };
        routing.StoreBatchState = true;
        Assert.Equal("A routing activity cannot be Disabled. Please specify a profile", Assert.Single(routing.Validate(parents)).ErrString);
        Assert.False(routing.StoreBatchState);

        // Other step types do report the errors held by their condition settings.
        var step = New(ActivityTypes.Extraction);
        ((ConditionSettings)step.ActivityConditionSettings).Errors.Add(new ValidateResult("Condition script missing"));
        Assert.Equal("Condition script missing", Assert.Single(step.Validate(parents)).ErrString);
    }

    [Fact]
    public void ScriptRenamesReachTheConditionEvenWithoutActivitySettings()
    {
        var step = New(ActivityTypes.Extraction);
        ((ConditionSettings)step.ActivityConditionSettings).Expression = "CheckTotal()";

        // ActivitySettings is null here, so the rename has to reach the condition expression on
        // its own.
        step.ReplaceScript("CheckTotal", "CheckSum");

        Assert.Equal("CheckSum()", ((ConditionSettings)step.ActivityConditionSettings).Expression);
    }

    [Fact]
    public void StepsHaveASingleEndPointAndConditionsRouteByRouteId()
    {
        var step = New(ActivityTypes.Extraction);
        // SingleEndPoint is null with no end points and gives the only end point once one is
        // added; RouteEndPoint throws for a step that is not a condition.
        Assert.Null(step.SingleEndPoint);
        var end = new WorkflowEndPoint();
        step.EndPoints.Add(end);
        Assert.Same(end, step.SingleEndPoint);
        Assert.Throws<NotImplementedException>(() => step.RouteEndPoint(end.RouteId));

        // Condition steps work the other way round: they pick an end point by RouteId, give null
        // when no end point matches, and throw on SingleEndPoint.
        var condition = New(ActivityTypes.Condition);
        var yes = new WorkflowEndPoint { RouteId = Guid.NewGuid() };
        var no = new WorkflowEndPoint { RouteId = Guid.NewGuid() };
        condition.EndPoints.AddRange(new[] { yes, no });
        Assert.Same(no, condition.RouteEndPoint(no.RouteId));
        Assert.Null(condition.RouteEndPoint(Guid.NewGuid()));
        Assert.Throws<NotImplementedException>(() => condition.SingleEndPoint);
    }

    [Fact]
    public void NameFallsBackToThePluginOrTheTypeAndPositionsStayOnTheSurface()
    {
        // The name falls back to the plugin's name for a plugin step and to the type's name once
        // the type changes; an explicit name wins over both.
        var plugin = new Mock<IActivityPlugin>();
        plugin.SetupGet(p => p.Name).Returns("Barcode reader");
        var step = New(ActivityTypes.Plugin);
        step.ActivityPlugin = plugin.Object;

        Assert.Equal("Barcode reader", step.Name);
        step.ActivityType = ActivityTypes.Routing;
        Assert.Equal("Routing", step.Name);
        step.Name = "Route by amount";
        Assert.Equal("Route by amount", step.Name);

        // Negative design positions are clamped to zero when they are set.
        step.DesignPositionX = -15;
        step.DesignPositionY = -0.5;
        Assert.Equal((0d, 0d), (step.DesignPositionX, step.DesignPositionY));
    }
}
