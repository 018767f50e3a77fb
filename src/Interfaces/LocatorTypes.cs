/*
 * Numbers the kinds of locator, starting implicitly at 0.
 */
using System.CodeDom;

namespace MelbeTor.Interfaces
{
    public enum LocatorTypes
    {
        BarcodeLocator,
        FormatLocator,
        TableLocator,
        ZoneLocator,
        DatabaseLocator,
        ScriptLocator,
        ComboLocator,
        InvoiceLocator,
        TrainableLocator,
        FunctionFile,
        Classifier,
        Nlp,
        PersonLocator,
        MailHeader,
        /// <summary>
        /// MailHeader is 13, so 14 is left unused; SelectionList then becomes 16,
        /// SelectionListModel 17 and OnnxClassifier 18.
        /// </summary>
        SignatureLocator = 15,
        SelectionList,
        SelectionListModel,
        OnnxClassifier
    }
}
