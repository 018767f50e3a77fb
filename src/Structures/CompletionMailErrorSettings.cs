using Newtonsoft.Json.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace MelbeTor.Structures;

/// <summary>
/// Defines configuration options for handling and routing emails that result in error during processing.
/// </summary>
/// <remarks>Use this class to specify where error emails should be moved or archived. It inherits settings for
/// email renaming and file naming behavior, allowing for precise control over error email management workflows. After
/// creation, it is recommended to call the SanitizeSettings method to ensure all fields are correctly populated.</remarks>
[Serializable]
public class CompletionMailErrorSettings : CompletionSettings
{
}
