/*
 * One classification outcome for a workflow document: the assigned type, an integer confidence and
 * the document's file names.
 */
using System;
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface IClassLocatorResult
    {
        string Type { get; set; }
        int Confidence { get; set; }
        string FileNameFull { get; set; }
        string FileName { get; }
        WorkflowDocument Document { get; set; }
    }
}
