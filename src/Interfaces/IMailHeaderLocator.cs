/*
 * Holds a mail header locator's settable list of locator fields.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces
{
    public interface IMailHeaderLocator 
    {
        List<ILocatorField> Fields { get; set; }

    }
}
