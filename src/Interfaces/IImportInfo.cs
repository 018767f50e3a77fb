/*
 * Import data made of child documents, import fields, and nullable subject, plain and HTML bodies
 * and ids; of those nullable strings, only MessageID is settable.
 */
using System.Collections.Generic;
using MelbeTor.Structures;


namespace MelbeTor.Interfaces
{
    public interface IImportInfo
    {
        List<WorkflowDocument> Children { get; set; }
        List<ImportField> ImportFields { get;  set; }
        string? Subject { get; }
        string? Body { get; }
        string? BodyHtml { get; }
        string? UniqueId { get; }
        string? MessageID { get; set; }

    }
}
