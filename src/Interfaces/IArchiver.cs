/*
 * Declares three archive calls on a document process: imported message, imported reply and the Kc
 * variant.
 */
namespace MelbeTor.Interfaces;

public interface IArchiver
{
    void ArchiveMessageImported(IDocumentProcess docProcess);
    void ArchiveMessageReplyImported(IDocumentProcess docProcess);
    void ArchiveMessageImportedKc(IDocumentProcess docProcess);
}
