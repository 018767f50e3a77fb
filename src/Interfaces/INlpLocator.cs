/*
 * Locator that holds a settable list of Nlp locator fields on top of the shared locator contracts.
 */
using MelbeTor.Structures;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces {
    public interface INlpLocator : ILocator, IGuidIdentified, IMigrate, ISettingsObject, IItemsFindReplace, IItemsCopyPaste {
        List<INlpLocatorField> Fields { get; set; }
    }
}
