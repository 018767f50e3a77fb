/*
 * Declares the recognition export type choices, with None as value 0.
 */
namespace MelbeTor
{
    public enum RecognitionExportTypes { None, Custom, Anonymize, Classification }
}
