/*
 * Reports progress by calling the supplied delegate directly and synchronously on the reporting
 * thread, without any context marshalling.
 */
using System;

namespace MelbeTor.Structures
{
    public class ConsoleProgress<T> : IProgress<T>
    {
        private readonly Action<T> _action;

        public ConsoleProgress(Action<T> action)
        {
            _action = action;
        }

        public void Report(T value)
        {
            _action(value);
        }
    }
}
