/*
 * Store, unstore and update-from-stored steps; the last one takes a paste logic.
 */
namespace MelbeTor.Interfaces
{
    public interface IItemsCopyPaste
    {
        void StoreItems();
        void UnStoreItems();
        void UpdateFromStored(RulePasteLogic logic);
    }
}
