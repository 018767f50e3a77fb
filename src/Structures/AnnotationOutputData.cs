/*
 * Plain serializable holder for text and barcode annotation strings; it has no logic, and each
 * value starts as null.
 */
using System;

namespace MelbeTor.Structures
{
    [Serializable]
    public class AnnotationOutputData
    {
        public string TextAnnotationCntr { get; set; }
        public string TextAnnotationValue { get; set; }
        public string BarcodeAnnotationCntr { get; set; }
        public string BarcodeAnnotationValue { get; set; }
    }
}
