/*
 * Lists serializable service kinds, with ApiImport at -1 and Process at 0 as the default.
 */
using System;

namespace MelbeTor.Structures
{
    [Serializable]
    public enum ServiceTypes
    {
        ApiImport = -1,
        Process,
        Classifier,
        Monitor
    }
}
