/*
 * Kinds of search for a field value: ImportField at -2 and FixedValue at -1 come before the
 * locator kinds from 0, which match LocatorTypes values only through 13; SignatureLocator is 14
 * here but 15 there.
 */
namespace MelbeTor.Interfaces
{
    public enum SearchTypes
    {
        ImportField = -2,
        FixedValue = -1,
        BarcodeLocator,
        FormatLocator,
        TableLocator,
        ZoneLocator,
        DatabaseLocator,
        ScriptLocator,
        ComboLocator,
        InvoiceLocator,
        TrainableLocator,
        FunctionFileLocator,
        ClassLocator,
        NlpLocator,
        PersonLocator,
        MailheaderLocator,
        SignatureLocator,
        SelectionListLocator,
        SelectionListModelLocator,
        OnnxClassifierLocator,
    }
}
