/*
 * Describes a workflow settings object: its activity containers, processing options such as
 * working folder optimisation and ignoring error documents, process tags and result paths, and
 * queries over activities, profile ids and document types.
 */
using System;
using System.Collections.Generic;
using MelbeTor.Structures;
using MelbeTor.Settings;

namespace MelbeTor.Interfaces
{
    public interface IWorkflow : ISettingsObject
    {
        Guid CriticalActivityId { get; set; }
        bool OptimizeWorkingFolder { get; set; }
        bool StoreBatchStates { get; set; }
        bool IgnoreErrorDocuments { get; set; }
        bool StoreExtInfo { get; set; }
        /// <summary>
        /// Five numbered process tag strings share one description string.
        /// </summary>
        string ProcessTag1 { get; set; }
        string ProcessTag2 { get; set; }
        string ProcessTag3 { get; set; }
        string ProcessTag4 { get; set; }
        string ProcessTag5 { get; set; }
        string ProcessTagDescription { get; set; }
        string ProcessResultPath { get; set; }
        string MailFolderProcessingPath { get; set; }

        /// <summary>
        /// No setter is declared, so callers can read the document type list but cannot replace it.
        /// </summary>
        List<DocumentType> DocumentTypesInFlow { get; }

        List<IActivityContainer> Activities { get; set; }
        /// <summary>
        /// Unlike Activities, this list has no setter in the interface.
        /// </summary>
        List<IActivityContainer> IndependantActivities { get; }

        void UpdateActivityAssignedDocTypes();
        bool HasProfileId(Guid id);
        bool HasEndPointActivity(IActivityContainer src, IActivityContainer target);

        IActivityContainer GetFirstActivityContainerByType(ActivityTypes type);

        public T GetActivityByType<T>()
            where T : SettingsProfile;
    }
}
