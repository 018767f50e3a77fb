using System;
using StructureLibrary.Validation;

namespace MelbeTor.Structures
{
    [Serializable]
    public class CompletionErrorSettings : CompletionSettings
    {
    }
}
