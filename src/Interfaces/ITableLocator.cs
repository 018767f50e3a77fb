/*
 * Exposes the list of fields that a table locator holds.
 */
using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    public interface ITableLocator
    {
        List<ITableLocatorField> TableLocatorFields { get; set; }
    }
}
