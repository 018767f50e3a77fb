/*
 * Locator that holds a list of locator fields and gathers its classification results in a settable
 * Results list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces {
    public interface IClassificationLocator : ILocator, IGuidIdentified, IMigrate, ISettingsObject, IItemsFindReplace, IItemsCopyPaste {
        List<ILocatorField> Fields { get; set; }
        List<IClassLocatorResult> Results { get; set; }
    }
}
