/*
 * Declares an empty serializable class with no fields, so instances carry no data.
 */
using System;

namespace MelbeTor.Structures
{
    [Serializable]
    public class ProcessException
    {
    }
}
