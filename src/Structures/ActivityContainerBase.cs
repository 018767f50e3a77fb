using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;
using MelbeTor.Interfaces;
using MelbeTor.Settings;

namespace MelbeTor.Structures
{
    /// <summary>
    /// Base for one workflow step: identity, settings and plugin references, design-surface
    /// position, endpoints and condition settings, plus XML persistence and validation.
    /// </summary>
    [System.Serializable]
    public abstract class ActivityContainerBase : IActivityContainer,IMigrate,IValidate,IGuidIdentified
    {
        /// <summary>
        /// GUID of the monitor. Is same in each project as monitor is never saved to database and only generated within this run
        /// </summary>
        public const string GuidMonitor = "00000000-0000-0000-0000-000000000000";
        /// <summary>
        /// GUID of the reporting. Is same in each project as reporting is never saved to database and only generated within this run
        /// </summary>
        public const string GuidReporting = "55555555-5555-5555-5555-555555555555";
        /// <summary>
        /// GUID of the rule matching. Is same in each project as rule matching is never saved to database and only generated within this run
        /// </summary>
        public const string GuidRuleMatching = "11111111-1111-1111-1111-111111111111";
        /// <summary>
        /// GUID of the import. Is same in each project as import is never saved to database and only generated within this run
        /// </summary>
        public const string GuidImport = "33333333-3333-3333-3333-333333333333";
        /// <summary>
        /// GUID of the upload. Is same in each project as upload is never saved to database and only generated within this run
        /// </summary>
        public const string GuidUpload = "22222222-2222-2222-2222-222222222222";
        /// <summary>
        /// GUID of the result download. Is same in each project as result download is never saved to database and only generated within this run
        /// </summary>
        public const string GuidDownloadResult = "44444444-4444-4444-4444-444444444444";
        /// <summary>
        /// Step name for reporting
        /// </summary>
        public const string StepReporting = "Reporting";
        /// <summary>
        /// Step name for monitor
        /// </summary>
        public const string StepMonitor = "Monitor";
        /// <summary>
        /// Step name for rule matching
        /// </summary>
        public const string StepRuleMatching = "RuleMatching";
        /// <summary>
        /// Step name for import
        /// </summary>
        public const string StepImport = "StartProcess";
        /// <summary>
        /// Step name for upload
        /// </summary>
        public const string StepUpload = "Upload";
        /// <summary>
        /// Step name for result download
        /// </summary>
        public const string StepDownloadResult = "DownloadResult";
        /// <summary>
        /// GUID of the activity
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// GUID of the activity settings referenced by this activity container
        /// </summary>
        public Guid ActivitySettingsId { get; set; }
        /// <summary>
        /// Type of activity
        /// </summary>
        public ActivityTypes ActivityType { get; set; }
        /// <summary>
        /// Endpoints of the container
        /// </summary>
        public List<WorkflowEndPoint> EndPoints { get; set; }
        /// <summary>
        /// Actual activity settings
        /// </summary>
        public abstract SettingsProfile ActivitySettings { get; }
        /// <summary>
        /// GUID of the activity plugin referenced by this activity container
        /// </summary>
        public Guid ActivityPluginId { get; set; }
        /// <summary>
        /// Actual activity plugin
        /// </summary>
        public abstract IActivityPlugin ActivityPlugin
        {
            get;
            set;
        }

        /// <summary>
        /// indicates if current step requires documents for a process
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is require docs for process; otherwise, <c>false</c>.
        /// </value>
        public bool IsRequireDocsForProcess
        {
            // Notification imports, extraction, file insertion and scripting run without documents
            // in the process; every other type needs them.
            get
            {
                switch (ActivityType)
                {
                    case ActivityTypes.NotificationsImpFw:
                    case ActivityTypes.NotificationsImpOther:
                    case ActivityTypes.NotificationsImpReply:
                    case ActivityTypes.Extraction:
                    case ActivityTypes.FileInsertion:
                    case ActivityTypes.Scripting:
                        return false;
                    default:
                        return true;
                }
            }
        }
        /// <summary>
        /// Description of the activity container
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// indicates if the state of the batch should be stored between the last process upload and this container
        /// </summary>
        public bool StoreBatchState { get; set; }
        /// <summary>
        /// if true the activity excecutions is aborted if there are no / invalid docs in the process
        /// </summary>
        public bool PreventNoDocs { get; set; }
        private string name;
        /// <summary>
        /// Name of the container. If name is not filled field returns name of the plugin or type of activity
        /// </summary>
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                {
                    if (ActivityType == ActivityTypes.Plugin)
                    {
                        // When no name is set, a Plugin step takes its name from ActivityPlugin,
                        // which must then be non-null or this getter throws.
                        return ActivityPlugin.Name;
                    }
                    else
                    {
                        return ActivityType.ToString();
                    }
                }
                else
                {
                    return name;
                }
            }

            set { name = value; }
        }
        private double designPositionX;

        /// <summary>
        /// X Position on the design surface
        /// </summary>
        public double DesignPositionX
        {
            get { return designPositionX; }
            // Negative coordinates are clamped to 0, so the step never sits left of the surface
            // origin; for example, -15 is stored as 0.
            set { designPositionX = Math.Max(0, value); }
        }

        private double designPositionY;

        /// <summary>
        /// Y Position on the design surface
        /// </summary>
        public double DesignPositionY
        {
            get { return designPositionY; }
            set { designPositionY = Math.Max(0, value); }
        }
        /// <summary>
        /// Details to be displayed on the design surface
        /// </summary>
        public DesignDetails DesignDetail { get; set; }
        /// <summary>
        /// Name of the currently referenced settings
        /// </summary>
        public string SettingsName
        {
            get
            {
                if (ActivitySettings != null)
                {
                    return ActivitySettings.Name;
                }
                return "";
            }
        }
        /// <summary>
        /// If true the step is stored in the processing times in statistics
        /// </summary>
        public bool StoreInStatistics { get; set; }
        /// <summary>
        /// If true the filter for assignmed document types is enabled for this step
        /// </summary>
        public bool IsEnableAssignedDocumentTypes { get; set; }
        /// <summary>
        /// List of all assigned document types (if enabled for this step)
        /// </summary>
        public List<Guid> AssignedDocumentTypeIds { get; set; } = new ();
        /// <summary>
        /// Settings of the activity condition
        /// </summary>
        public SettingsProfile ActivityConditionSettings { get; set; }
        /// <summary>
        /// Saves the instance to the XML document
        /// </summary>
        /// <param name="xml">Reference to the xml document</param>
        /// <returns>the xml element containing the object</returns>
        public XmlElement SaveToXml(XmlDocument xml)
        {
            XmlElement xeMain = xml.CreateElement("Activity");

            XmlElement xeActualElement = xml.CreateElement("Id");
            xeActualElement.InnerText = Id.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("ActivitySettingsId");
            xeActualElement.InnerText = ActivitySettingsId.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("ActivityPluginId");
            xeActualElement.InnerText = ActivityPluginId.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("ActivityType");
            xeActualElement.InnerText = ((int)ActivityType).ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("Description");
            xeActualElement.InnerText = Description;
            xeMain.AppendChild(xeActualElement);

            // Name is read through the getter, so a container without an explicit name saves the
            // plugin or type name, and that becomes its explicit name when loaded back.
            xeActualElement = xml.CreateElement("Name");
            xeActualElement.InnerText = Name;
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("StoreInStatistics");
            xeActualElement.InnerText = StoreInStatistics.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("StoreBatchState");
            xeActualElement.InnerText = StoreBatchState.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("PreventNoDocs");
            xeActualElement.InnerText = PreventNoDocs.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("IsEnableAssignedDocumentTypes");
            xeActualElement.InnerText = IsEnableAssignedDocumentTypes.ToString();
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("DesignPositionX");
            // Written with the invariant culture, so the saved text reads 12.5 under every culture.
            xeActualElement.InnerText = DesignPositionX.ToString(CultureInfo.InvariantCulture);
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("DesignPositionY");
            xeActualElement.InnerText = DesignPositionY.ToString(CultureInfo.InvariantCulture);
            xeMain.AppendChild(xeActualElement);

            xeActualElement = xml.CreateElement("AssignedDocumentTypeIds");
            // Ids are joined with ';'; LoadFromXml splits on the same separator, so the two must
            // stay in step.
            xeActualElement.InnerText = string.Join(";", AssignedDocumentTypeIds);
            xeMain.AppendChild(xeActualElement);

            // Throws if ActivityConditionSettings is null; every container is expected to have
            // condition settings.
            xeMain.AppendChild(ActivityConditionSettings.SaveToXml(xml));

            XmlElement xeActualElementArray = xml.CreateElement("EndPoints");
            foreach (WorkflowEndPoint ep in EndPoints)
            {
                xeActualElementArray.AppendChild(ep.SaveToXml(xml));
            }
            xeMain.AppendChild(xeActualElementArray);

            return xeMain;
        }

        /// <summary>
        /// Loads the instance from XML
        /// </summary>
        /// <param name="xnMain">Parent xml element containing the object</param>
        /// <param name="optional">if set to <c>true</c> [optional].</param>
        /// <returns>itself</returns>
        public ActivityContainerBase LoadFromXml(XmlNode xnMain, bool optional)
        {
            Id = SettingsLoader.LoadGuid(xnMain, "Id", optional);
            ActivitySettingsId = SettingsLoader.LoadGuid(xnMain, "ActivitySettingsId", optional);
            ActivityPluginId = SettingsLoader.LoadGuid(xnMain, "ActivityPluginId", optional);
            // ActivityType is stored as its integer value, so renumbering ActivityTypes members
            // changes how existing XML loads.
            ActivityType = (ActivityTypes)SettingsLoader.LoadInteger(xnMain, "ActivityType", optional);

            Name = SettingsLoader.LoadString(xnMain, "Name", optional);
            Description = SettingsLoader.LoadString(xnMain, "Description", optional);

            StoreInStatistics = SettingsLoader.LoadBoolean(xnMain, "StoreInStatistics", optional);
            StoreBatchState = SettingsLoader.LoadBoolean(xnMain, "StoreBatchState", optional);
            PreventNoDocs = SettingsLoader.LoadBoolean(xnMain, "PreventNoDocs", optional);
            IsEnableAssignedDocumentTypes = SettingsLoader.LoadBoolean(xnMain, "IsEnableAssignedDocumentTypes", optional);
            // An empty or missing list yields no ids because empty entries are dropped; a non-GUID
            // entry makes the Guid constructor throw and aborts the load.
            AssignedDocumentTypeIds =
                SettingsLoader.LoadString(xnMain, "AssignedDocumentTypeIds", optional)
                    .Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => new Guid(p))
                    .ToList();

            // ActivityConditionSettings must already be set before loading, because it is filled
            // in place rather than created here.
            ActivityConditionSettings.LoadFromXml(xnMain.SelectSingleNode("ActivityConditionSettings"), optional);

            DesignPositionX = SettingsLoader.LoadDouble(xnMain, "DesignPositionX", optional);
            DesignPositionY = SettingsLoader.LoadDouble(xnMain, "DesignPositionY", optional);

            // Endpoints are rebuilt from scratch, so any endpoint not present in the XML is lost;
            // EndPoints must be non-null before this call.
            XmlNodeList xnCurrentList = xnMain.SelectNodes("EndPoints/WorkflowEndPoint");
            EndPoints.Clear();
            foreach (XmlNode xn in xnCurrentList)
            {
                WorkflowEndPoint ep = new WorkflowEndPoint();
                EndPoints.Add(ep.LoadFromXml(xn, optional));
            }

            return this;
        }
        /// <summary>
        /// Migrates this instance to the actual version
        /// </summary>
        /// <param name="migration">Reference to the ConfigMigration</param>
        public void Migrate(ConfigMigration migration)
        {
        }
        /// <summary>
        /// Method to validate the container (for example if the queues are correctly configured)
        /// </summary>
        /// <returns>All validation Messages</returns>
        public virtual List<ValidateResult> Validate(List<Guid> parentIds)
        {
            List<ValidateResult> ret = new List<ValidateResult>();
            // A condition step checks its own profile instead of ActivityConditionSettings; a
            // missing or default profile counts as an error.
            if (ActivityType == ActivityTypes.Condition)
            {
                if (ActivitySettings?.IsDefault ?? true)
                {
                    ret.Add(new ValidateResult("An activity condition cannot be Disabled. Please specify a profile",
                        ValidateResult.Weights.Error, ValidateResult.ObjectTypes.Activity, parentIds));
                }
            }
            else
            {
                ret.AddRange(ActivityConditionSettings.Validate());
            }
            if (ActivityType == ActivityTypes.Routing)
            {
                if (ActivitySettings?.IsDefault ?? true)
                {
                    ret.Add(new ValidateResult("A routing activity cannot be Disabled. Please specify a profile",
                        ValidateResult.Weights.Error, ValidateResult.ObjectTypes.Activity, parentIds));
                }
                // Validate also changes state here: routing steps always get StoreBatchState
                // cleared.
                StoreBatchState = false;
            }
            return ret;
        }
        /// <summary>
        /// returns a single endpoint if the activity is not a condition
        /// </summary>
        public WorkflowEndPoint SingleEndPoint
        {
            get
            {
                // Non-condition steps carry at most one endpoint; SingleOrDefault throws if there
                // are several and returns null if there are none.
                if (ActivityType != ActivityTypes.Condition)
                {
                    return EndPoints.SingleOrDefault();
                }
                throw new NotImplementedException("SingleEndPoint should not be called for an activity condition");
            }
        }
        /// <summary>
        /// Only condition steps route, picking the endpoint whose RouteId matches; this throws if
        /// more than one matches and returns null if none does.
        /// </summary>
        public WorkflowEndPoint RouteEndPoint(Guid routeId)
        {
            if (ActivityType != ActivityTypes.Condition)
            {
                throw new NotImplementedException(
                    "RouteEndPoint should only be called from an activity condition");
            }

            return EndPoints.SingleOrDefault(p => p.RouteId == routeId);
        }
        /// <summary>
        /// counts number of scripts with specified scriptclass
        /// </summary>
        public int HasScriptCnt(string scriptClass)
        {
            // ActivitySettings may be null and then adds 0, while ActivityConditionSettings is
            // assumed to be non-null.
            return ActivityConditionSettings.HasScriptCnt(scriptClass) + (ActivitySettings?.HasScriptCnt(scriptClass) ?? 0);
        }
        /// <summary>
        /// replace all scripts with a new name
        /// </summary>
        public void ReplaceScript(string oldName, string newName)
        {
            ActivitySettings?.ReplaceScript(oldName, newName);
            ActivityConditionSettings.ReplaceScript(oldName, newName);
        }
        
        public SettingsProfile StoredActivitySettings { get; set; }

        /// <summary>
        /// Keeps a snapshot of the current settings so UnStoreItems can release the same instance
        /// later, even if ActivitySettings changes in between.
        /// </summary>
        public void StoreItems()
        {
            ActivitySettings.StoreItems();
            StoredActivitySettings = ActivitySettings;
            ActivityConditionSettings.StoreItems();
        }

        /// <summary>
        /// Must follow StoreItems, since StoredActivitySettings is null otherwise and this call
        /// throws.
        /// </summary>
        public void UnStoreItems()
        {
            StoredActivitySettings.UnStoreItems();
            StoredActivitySettings = null;
            ActivityConditionSettings.UnStoreItems();
        }

        public abstract void ExecuteActivity(IDocumentProcess docProcess, IFieldPopulator pop, IProgress<ProgressMessage> progress,
            CancellationToken ct, int processId);

        public abstract void UpdateFromStored(RulePasteLogic logic);

        public enum DesignDetails
        {
            Low = 0,
            Medium = 1,
            High = 2,
        }
    }
}
