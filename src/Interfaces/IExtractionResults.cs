/*
 * Wraps the settable list of extraction results that a document process can hold.
 */
using System.Collections.Generic;

namespace MelbeTor.Interfaces {
    public interface IExtractionResults {
        List<IExtractionResult> Results { get; set; }
    }
}
