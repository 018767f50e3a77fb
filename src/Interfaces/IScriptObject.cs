/*
 * Exposes a single write-only name property, and this interface declares no getter for it.
 */
namespace MelbeTor.Interfaces
{
    public interface IScriptObject
    {
        string NameNoScriptUpdate { set; }
    }
}
