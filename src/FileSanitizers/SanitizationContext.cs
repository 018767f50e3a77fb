using MelbeTor.Structures;
using System;

namespace MelbeTor.FileSanitizers;

/// <summary>
/// Provides context for a sanitization operation, e.g., progress reporting and safe mode settings.
/// </summary>
internal sealed class SanitizationContext
{
    public FileSanitizer.SanitationModes Mode { get; }
    public IProgress<ProgressMessage>? Progress { get; }
    public int ProcessId { get; }
    public bool SafeMode { get; }

    /// <summary>
    /// Mode controls which gates in the sanitizers run. SafeMode decides whether SafeExecute
    /// swallows errors.
    /// </summary>
    public SanitizationContext(IProgress<ProgressMessage>? progress, int processId, FileSanitizer.SanitationModes mode, bool safeMode)
    {
        Progress = progress;
        ProcessId = processId;
        Mode = mode;
        SafeMode = safeMode;
    }

    public void Report(string message, ProgressTypes type = ProgressTypes.Information)
    {
        // Does nothing when no progress sink was supplied.
        Progress?.Report(new ProgressMessage(message, ProcessId, type));
    }

    /// <summary>
    /// Executes an action safely respecting safe mode.
    /// </summary>
    public void SafeExecute(Action action, string operationName)
    {
        // The exception filter runs before unwinding. With SafeMode off the exception propagates
        // unchanged. With it on, callers learn of the failure only through state the action left
        // unset.
        try
        {
            action();
        }
        catch (Exception ex) when (SafeMode)
        {
            Report($"Safe mode: Skipping {operationName} due to error: {ex.Message}", ProgressTypes.Error);
        }
    }
}
