/*
 * Lists the kinds of progress message, with Msg at 0 as the default.
 */
using System;

namespace MelbeTor.Structures
{
    public enum ProgressTypes
    {
        Msg,
        BlockMessage,
        Error,
        Object,
        Information
    }
}
