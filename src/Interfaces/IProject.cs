/*
 * Describes a project with a path, a description, a parent project id and a workflow list, plus a
 * generic loader whose workflow type must have a parameterless constructor.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    public interface IProject : ISettingsObject
    {
        string ProjectPath { get; set; }
        string Description { get; set; }
        Guid ParentProjectId { get; set; }
        List<IWorkflow> WorkflowsCollection { get; set; }

        void LoadWorkflowsCollection<T>()
            where T : IWorkflow, new();
    }
}
