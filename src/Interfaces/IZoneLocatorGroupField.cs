/*
 * Describes a zone item that lists other fields by id and has a separator string for joining them.
 */
namespace MelbeTor.Interfaces
{
    public interface IZoneLocatorGroupField : IZoneLocatorItem
    {
        string ConcatSeparator { get; set; }
        List<Guid> FieldIds { get; set; }
    }
}
