/*
 * Lists the training states of an item; None is 0 and so is the default.
 */
namespace MelbeTor.Interfaces
{
    public enum TrainingStates
    {
        None,
        IsGeneric,
        IsTrained,
        ToTrain,
        ToRemove,
        PreventExtraction
    }
}
