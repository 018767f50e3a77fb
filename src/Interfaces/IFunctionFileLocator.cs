/*
 * Locator with fields and a root folder that collects function file results in a settable list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces {
    public interface IFunctionFileLocator : ILocator, IGuidIdentified, IMigrate, ISettingsObject, IItemsFindReplace, IItemsCopyPaste {
        List<ILocatorField> Fields { get; set; }
        string RootFolder { get; set; }
        List<IFunctionFileLocatorResult> Results { get; set; }
    }
}
