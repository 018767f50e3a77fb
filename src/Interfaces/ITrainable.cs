/*
 * Marks an object as trainable through a field template id and an activation flag.
 */
namespace MelbeTor.Interfaces
{
    public interface ITrainable
    {
        string FieldTemplateId { get; set; }
        bool TrainingActivated { get; set; }
    }
}
