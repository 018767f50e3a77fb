/*
 * Lists the recognition choices for a locator, and each Description attribute carries the text
 * shown for that choice.
 */
using System.ComponentModel;
using System.CodeDom;

namespace MelbeTor.Interfaces
{
    public enum LocatorOcrTypes
    {
        [Description("Always use advanced recognition (Recommended)")]
        AlwaysUseABBYY,

        [Description("Use existing text with standard recognition")]
        UseExistingTextAspose,

        [Description("Use advanced recognition if no existing text exists")]
        UseAdvancedIfNoTextExists
    }
}
