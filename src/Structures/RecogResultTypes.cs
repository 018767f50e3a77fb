/*
 * Lists result kinds: Ocr 0, Barcode 1 and Zone 2.
 */
namespace MelbeTor.Structures
{
    public enum RecogResultTypes
    {
        Ocr,
        Barcode,
        Zone
    }
}
