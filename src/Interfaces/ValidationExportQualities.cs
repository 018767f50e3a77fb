/*
 * Lists choices for generating validation images, with Description text for display; declared
 * order is not quality order, since ColorMedium comes after ColorHigh with value 5.
 */
using System.ComponentModel;

namespace MelbeTor.Interfaces
{
    public enum ValidationExportQualities
    {
        [Description("No generation")]
        None,

        [Description("Generate B/W images")]
        Bw,

        [Description("Generate grayscale images")]
        Gray,
        
        [Description("Generate low quality color images")]
        ColorLow,
        
        [Description("Generate high quality color images")]
        ColorHigh,
        
        [Description("Generate medium quality color images")]
        ColorMedium,
    }
}
