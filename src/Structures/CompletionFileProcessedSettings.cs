using Newtonsoft.Json.Converters;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace MelbeTor.Structures;

/// <summary>
/// Defines configuration options for handling processed files, including archive, move, and rename operations after
/// successful file processing.
/// </summary>
/// <remarks>Use this class to specify where and how processed files should be stored or moved, and to control
/// whether original file names should be retained. All settings are serializable and can be customized as needed for
/// different processing scenarios. After creation, it is recommended to call the SanitizeSettings method to ensure all
/// fields are correctly populated.</remarks>
[Serializable]
public class CompletionFileProcessedSettings : CompletionSettings
{
}
