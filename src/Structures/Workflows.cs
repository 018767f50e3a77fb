/*
 * Describes a named workflow with its active and API-visibility flags, its project and its process
 * and statistics collections. StringLength attributes limit the text fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Structures
{
    [Serializable]
    public class Workflows
    {
        public Workflows()
        {
            // Both collections start empty rather than null.
            Processes = new HashSet<Process>();
            StatsProcesses = new HashSet<StatsProcess>();
        }

        public int Id { get; set; }

        public Guid ObjectGuid { get; set; }

        /// <summary>
        /// Name may be empty but at most 255 characters, and AccountGuids at most 10000.
        /// </summary>
        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string Name { get; set; }

        public bool IsActive { get; set; }

        public bool IsApiVisible { get; set; }

        [StringLength(10000, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 10000 characters")]
        public string AccountGuids { get; set; }

        public virtual Projects Project { get; set; }

        public virtual ICollection<Process> Processes { get; set; }

        public virtual ICollection<StatsProcess> StatsProcesses { get; set; }

    }
}
