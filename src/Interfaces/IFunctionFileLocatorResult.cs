/*
 * One function file result for a document: type and subtype, a condition string, matched words as
 * alternatives, an action set and file names.
 */
using System.Collections.Generic;
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface IFunctionFileLocatorResult
    {
        string Type { get; set; }
        string SubType { get; set; }
        string ConditionString { get; set; }
        List<IAlternative> MatchedWords { get; set; }
        string FileNameFull { get; set; }
        string FileName { get; }
        string ActionSet { get; set; }
        WorkflowDocument Document { get; set; }
    }
}
