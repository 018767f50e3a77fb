/*
 * Minimal locator field: a Guid id and a name, plus validation and copy-paste.
 */
using MelbeTor.Structures;
using System;
using System.ComponentModel.DataAnnotations;

namespace MelbeTor.Interfaces
{
    public interface ILocatorField : IValidate, IItemsCopyPaste
    {

        Guid Id { get; set; }
        string Name { get; set; }
    }
}
