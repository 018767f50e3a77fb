/*
 * One Nlp result: a type string tied to a workflow document and its file names.
 */
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface INlpLocatorResult
    {
        string Type { get; set; }
        string FileNameFull { get; set; }
        string FileName { get; }
        WorkflowDocument Document { get; set; }
    }
}
