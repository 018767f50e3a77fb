/*
 * A serializable holder for extraction results whose constructor makes Results an empty, non-null
 * list.
 */
using System;
using System.Collections.Generic;
using MelbeTor.Interfaces;
namespace MelbeTor.Structures
{
    [Serializable]
    public class ExtractionResults : IExtractionResults
    {
        public ExtractionResults()
        {
            Results = new List<IExtractionResult>();
        }
        public List<IExtractionResult> Results { get; set; }
    }
}
