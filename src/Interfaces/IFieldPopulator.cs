/*
 * Converts text and path strings in the context of a document process.
 */
namespace MelbeTor.Interfaces
{
    public interface IFieldPopulator
    {
        string ConvertText(string text,IDocumentProcess docProcess);
        string ConvertPath(string text, IDocumentProcess docProcess);
    }
}
