using System.Collections.Generic;

namespace MelbeTor.Structures
{
    /// <summary>
    /// The modules and general claims granted on one workflow; Id -1 stands for every workflow.
    /// </summary>
    public class WorkflowClaims
    {
        public WorkflowClaims(int id)
        {
            Id = id;
        }

        public int Id { get; set; }
        public List<int> AllowedModules { get; set; } = new List<int>();
        public List<int> AllowedGeneral { get; set; } = new List<int>();
    }
}
