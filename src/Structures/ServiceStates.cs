using System;

namespace MelbeTor.Structures
{
    [Serializable]
    public enum ServiceStates
    {
        /// <summary>
        /// This is fixed at zero so that the default value means stopped.
        /// </summary>
        Stopped = 0,

        /// <summary>
        /// No documents are being processed, busy refreshing document processing containers
        /// </summary>
        Idle,

        /// <summary>
        /// We are processing documents
        /// </summary>
        Processing
    }
}
