/*
 * Database entity for one execution container, linked to a project and an account, with
 * collections of its Process and StatsProcess records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MelbeTor.Structures
{
    [Serializable]
    public class ExecutionContainers
    {
        public ExecutionContainers()
        {
            // Navigation collections start empty so a new entity can take records before being
            // saved.
            Processes = new HashSet<Process>();
            StatsProcesses = new HashSet<StatsProcess>();
        }

        public int Id { get; set; }
        public Guid ContainerGuid { get; set; }
        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string Name { get; set; }
        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string SettingsName { get; set; }  // original name or guid of used conatainer, DO NOT SET
        public bool IsActive { get; set; }
        public RuleContainerTypes ContainerType { get; set; }

        public virtual Projects Project { get; set; }
        public virtual Accounts Account { get; set; }
        public virtual ICollection<Process> Processes { get; set; }
        public virtual ICollection<StatsProcess> StatsProcesses { get; set; }
    }
}
