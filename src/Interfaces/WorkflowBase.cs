using MelbeTor.Interfaces;
using MelbeTor.Structures;
using System;
using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    /// <summary>
    /// Abstract base class workflow, implements interface IWorkflow
    /// and inherits from settings profile (all these methods are mandatory for UI)
    /// </summary>
    [Serializable]
    public abstract class WorkflowBase : MelbeTor.Settings.SettingsProfile, IWorkflow
    {
        #region Interface performer properties
        /// <summary>
        /// Abstract members that concrete workflows implement for IWorkflow; settings handling
        /// comes from SettingsProfile.
        /// </summary>
        public abstract Guid CriticalActivityId { get; set; }
        public abstract bool OptimizeWorkingFolder { get; set; }
        public abstract bool StoreBatchStates { get; set; }
        public abstract bool IgnoreRuleBatchStateOnError { get; set; }
        public abstract bool IgnoreErrorDocuments { get; set; }
        public abstract bool StoreExtInfo { get; set; }
        public abstract string ProcessTag1 { get; set; }
        public abstract string ProcessTag2 { get; set; }
        public abstract string ProcessTag3 { get; set; }
        public abstract string ProcessTag4 { get; set; }
        public abstract string ProcessTag5 { get; set; }
        public abstract string ProcessTagDescription { get; set; }
        public abstract string ProcessResultPath { get; set; }
        public abstract string MailFolderProcessingPath { get; set; }

        #endregion
        #region Interface performer getter only properties
        /// <summary>
        /// Getter only: derived classes build this list and callers cannot assign it.
        /// </summary>
        public abstract List<DocumentType> DocumentTypesInFlow { get; }
        public abstract List<IActivityContainer> Activities { get; set; }
        public abstract List<IActivityContainer> IndependantActivities { get; }
        #endregion
        #region Interface performer methods
        /// <summary>
        /// Returns loaded instance of actvity type for checks with settings object
        /// Node that e.g. the searched activity could differ in settings type between rules or rules could use the same object.
        /// So searching have to be possible on class level.
        /// </summary>
        /// <typeparam name="T">Type of requested object</typeparam>
        /// <returns>Activity instance of required type</returns>
        public abstract T GetActivityByType<T>() where T : MelbeTor.Settings.SettingsProfile;

        /// <summary>
        /// Returns first activity container of a given type
        /// </summary>
        /// <param name="type">Activity type to look for</param>
        /// <returns>Resulting activity container of the requested type</returns>
        public abstract IActivityContainer GetFirstActivityContainerByType(ActivityTypes type);


        /// <summary>
        /// Reports whether an end-point connection exists between the source and target containers,
        /// as defined by each derived workflow.
        /// </summary>
        public abstract bool HasEndPointActivity(IActivityContainer src, IActivityContainer target);
        /// <summary>
        /// Recomputes which document types each activity is assigned, as implemented by the derived
        /// workflow.
        /// </summary>
        public abstract void UpdateActivityAssignedDocTypes();

        #endregion
    }
}
