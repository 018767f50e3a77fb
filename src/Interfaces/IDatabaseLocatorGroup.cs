/*
 * A numbered, named group with X and Y distances and a minimum count of fields found.
 */
namespace MelbeTor.Interfaces
{
    public interface IDatabaseLocatorGroup 
    {
        int Index { get; set; }
        string Name { get; set; }
        int DistanceX { get; set; }
        int DistanceY { get; set; }
        int MinFieldsFound { get; set; }
    }
}
