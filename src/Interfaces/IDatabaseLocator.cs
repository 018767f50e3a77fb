/*
 * Pairs a database locator's field list with a list of local records as its results.
 */
using MelbeTor.Structures;
using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    public interface IDatabaseLocator
    {
        List<LocalDbData> Results { get; set; }
        List<IDatabaseLocatorField> Fields { get; set; }
    }
}
