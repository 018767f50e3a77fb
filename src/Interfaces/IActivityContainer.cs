/*
 * Describes a workflow step that binds an activity type and plugin to a settings profile, holds a
 * separate StoredActivitySettings, and lists the document types it is assigned to and its end
 * points. ExecuteActivity runs the step for one document process with progress reporting and a
 * cancellation token. The end points are read either as SingleEndPoint or by route id, and the
 * script members count and rename scripts by name.
 */
using MelbeTor.Settings;
using MelbeTor.Structures;

namespace MelbeTor.Interfaces;

public interface IActivityContainer : IMigrate, IValidate, IGuidIdentified
{
    Guid ActivitySettingsId { get; set; }
    SettingsProfile ActivitySettings { get; }
    bool StoreInStatistics { get; set; }
    bool StoreBatchState { get; set; }
    bool PreventNoDocs { get; set; }
    ActivityTypes ActivityType { get; set; }
    IActivityPlugin ActivityPlugin { get; set; }
    string Description { get; set; }
    string Name { get; set; }
    string SettingsName { get; }
    List<Guid> AssignedDocumentTypeIds { get; }
    bool IsEnableAssignedDocumentTypes { get; set; }
    void ExecuteActivity(IDocumentProcess docProcess, IFieldPopulator pop, IProgress<ProgressMessage> progress, CancellationToken ct, int processId);
    SettingsProfile StoredActivitySettings { get; set; }
    Guid ActivityPluginId { get; }
    List<WorkflowEndPoint> EndPoints { get; set; }
    void StoreItems();
    void UnStoreItems();
    void UpdateFromStored(RulePasteLogic logic);
    int HasScriptCnt(string name);
    void ReplaceScript(string oldName, string newName);
    WorkflowEndPoint SingleEndPoint { get; }
    WorkflowEndPoint RouteEndPoint(Guid routeId);
}
