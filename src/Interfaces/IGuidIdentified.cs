/*
 * Gives an item a settable Guid identity shared by many configuration interfaces.
 */
using System;

namespace MelbeTor.Interfaces
{
    public interface IGuidIdentified
    {
        Guid Id { get; set; }
    }
}
