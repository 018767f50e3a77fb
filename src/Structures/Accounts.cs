/*
 * Entity classes for account groups and accounts. String lengths are capped with data annotations.
 * Both classes link to Process and StatsProcess collections, and Accounts also links to a project
 * and an optional component blob.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;


namespace MelbeTor.Structures
{
    /// <summary>
    /// There is no constructor, so Processes and StatsProcesses stay null until they are assigned
    /// or loaded.
    /// </summary>
    public class AccountGroup
    {
        public int Id { get; set; }
        /// <summary>
        /// MinimumLength 0 accepts an empty string, and only values over 255 characters fail when
        /// validation is run.
        /// </summary>
        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string Name { get; set; }
        public bool IsActive { get; set; }


        public virtual ICollection<Process> Processes { get; set; }
        public virtual ICollection<StatsProcess> StatsProcesses { get; set; }
    }

    public class Accounts
    {
        /// <summary>
        /// The collections start as empty HashSets, so code can add processes to a new account
        /// without a null check.
        /// </summary>
        public Accounts()
        {
            Processes = new HashSet<Process>();
            StatsProcesses = new HashSet<StatsProcess>();
        }

        public int Id { get; set; }
        public Guid AccountGuid { get; set; }
        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string Name { get; set; }
        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string AccountHost { get; set; }
        [StringLength(100, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 100 characters")]
        public string AccountUserName { get; set; }
        [StringLength(100, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 100 characters")]
        public string AccountMailbox { get; set; }
        [StringLength(255, MinimumLength = 0, ErrorMessage = "Field cannot be longer then 255 characters")]
        public string AccountDomain { get; set; }
        public bool IsActive { get; set; }
        public bool IsApiVisible { get; set; }
        public ComponentBlob ComponentBlob { get; set; }
        public virtual ICollection<Process> Processes { get; set; }
        public virtual ICollection<StatsProcess> StatsProcesses { get; set; }
        public virtual Projects Project { get; set; }
        /// <summary>
        /// The nullable Guid lets an account exist without a component blob.
        /// </summary>
        public Guid? ComponentBlobId { get; set; }
        /// <summary>
        /// NotMapped keeps this flag out of the database mapping, so it only lives on the object in
        /// memory.
        /// </summary>
        [NotMapped]
        public bool ExternalAccount { get; set; }

    }
}
