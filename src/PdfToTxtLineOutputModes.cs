/*
 * Two modes for PdfToTxt line output: WordsToString is 0 and SpaceOnTitleChange is 1.
 */
namespace MelbeTor
{
    public enum PdfToTxtLineOutputModes
    {
        WordsToString,
        SpaceOnTitleChange
    }
}
