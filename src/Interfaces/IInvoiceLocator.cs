/*
 * Trainable locator with a list of invoice fields and a list of invoice results.
 */
using MelbeTor.Structures;
using System.Collections.Generic;

namespace MelbeTor.Interfaces {
    public interface IInvoiceLocator : ITrainable {
     
        List<IInvoiceLocatorField> Fields { get; set; }
        List<IInvoiceLocatorResult> Results { get; set; }
    }
}
