/*
 * Classification locator that also carries a model file name on top of the shared locator
 * contracts.
 */
using MelbeTor.Structures;
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces
{
    public interface IClassLocator : IClassificationLocator, ILocator, IGuidIdentified, IMigrate, ISettingsObject, IItemsFindReplace, IItemsCopyPaste {
        string ModelFileName { get; set; }
    }
}
