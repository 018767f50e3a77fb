/*
 * Per-document id, archived message file name and note, all settable.
 */
using MelbeTor.Structures;

namespace MelbeTor.Interfaces {
    public interface IDocumentStructs {
        int DocumentId { get; set; }
        string ArchivedMessageFileName { get; set; }
        string DocumentNote { get; set; }
    }
}
