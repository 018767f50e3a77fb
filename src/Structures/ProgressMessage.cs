using System;

namespace MelbeTor.Structures
{
    /// <summary>
    /// One progress report of a run: its text, the run it belongs to and its kind.
    /// </summary>
    public class ProgressMessage
    {
        public ProgressMessage(string message, int processId, ProgressTypes type)
        {
            Message = message;
            ProcessId = processId;
            Type = type;
        }

        public string Message { get; }

        public int ProcessId { get; }

        public ProgressTypes Type { get; }
    }
}
