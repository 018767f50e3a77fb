/*
 * Holds one alternative for each invoice amount and header item of a document. Net amounts are
 * numbered 0 to 4, while tax amounts and tax rates are numbered 1 to 4, so NetAmount0 has no tax
 * amount or rate with the same index. Subtotal, total, tax total, two costs, a discount, invoice
 * number, date, currency and type each get one slot. The full file name and the document tie the
 * result back to its source.
 */
using MelbeTor.Structures;

namespace MelbeTor.Interfaces
{
    public interface IInvoiceLocatorResult
    {
        IAlternative NetAmount0 { get; set; }
        IAlternative NetAmount1 { get; set; }
        IAlternative NetAmount2 { get; set; }
        IAlternative NetAmount3 { get; set; }
        IAlternative NetAmount4 { get; set; }

        IAlternative TaxAmount1 { get; set; }
        IAlternative TaxAmount2 { get; set; }
        IAlternative TaxAmount3 { get; set; }
        IAlternative TaxAmount4 { get; set; }

        IAlternative TaxRate1 { get; set; }
        IAlternative TaxRate2 { get; set; }
        IAlternative TaxRate3 { get; set; }
        IAlternative TaxRate4 { get; set; }

        IAlternative SubTotal { get; set; }
        IAlternative Total { get; set; }
        IAlternative TaxTotal { get; set; }

        IAlternative Cost1 { get; set; }
        IAlternative Cost2 { get; set; }

        IAlternative Discount { get; set; }

        IAlternative InvoiceNumber { get; set; }
        IAlternative InvoiceDate { get; set; }
        IAlternative Currency { get; set; }

        IAlternative InvoiceType { get; set; }
   
        string FileNameFull { get; set; }
        string FileName { get; }
     
        WorkflowDocument Document { get; set; }
    }
}
