using Newtonsoft.Json.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace MelbeTor.Structures;

/// <summary>
/// Defines configuration options for handling processed emails, including archive and move settings.
/// </summary>
/// <remarks>Use this class to specify where processed emails should be moved or archived, and to control renaming
/// behavior based on whether the email contained processed files. It inherits additional settings for file naming and
/// processed email renaming from the base class. After creation, it is recommended to call the SanitizeSettings method to ensure all
/// fields are correctly populated.</remarks>
[Serializable]
public class CompletionMailProcessedSettings : CompletionSettings
{
}
