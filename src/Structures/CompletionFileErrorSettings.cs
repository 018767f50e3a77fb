using Newtonsoft.Json.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace MelbeTor.Structures;

/// <summary>
/// Defines configuration options for handling and routing files that result in error during processing.
/// </summary>
/// <remarks>Use this class to specify where error files should be moved, archived, or notified upon error. Inherits
/// settings for file name changes, archiving, and move operations. After creation, it is recommended to call the
/// SanitizeSettings method to ensure all fields are correctly populated.</remarks>
[Serializable]
public class CompletionFileErrorSettings : CompletionSettings
{
}
