/*
 * Describes a trainable object that also holds a list of trainable locator fields.
 */
using System.Collections.Generic;

namespace MelbeTor.Interfaces
{
    public interface ITrainableLocator : ITrainable
    {
        List<ITrainableLocatorField> Fields { get; set; }
    }
}
