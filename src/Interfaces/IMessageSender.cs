/*
 * Accepts plain, block and error messages per process id; errors carry the exception and a
 * send-mail flag.
 */
using System;

namespace MelbeTor.Interfaces
{
    public interface IMessageSender
    {
        void AddMessage(string strMessage, int processId);
        void AddBlockMessage(string strMessage, int processId);
        void AddErrMessage(string strMessage, Exception e, bool sendMail, int ProcessId);

    }
}
