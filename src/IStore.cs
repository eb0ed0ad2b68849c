using UnityEngine;
using Soomla.Store;

/// <summary>
/// Buys, restores and checks the store's items.
/// </summary>
public class IStore
{
    public static void Buy(string itemId)
    {
        StoreInventory.BuyItem(itemId);
    }

    public static void Restore()
    {
        // The restore pop-ups show only once IStoreEvents listens for the restore events.
        Object.FindObjectOfType<IStoreEvents>().InitializeRestoreTransactionEvents();
        SoomlaStore.RestoreTransactions();
    }

    public static bool CheckItem(string itemId)
    {
        return StoreInventory.GetItemBalance(itemId) > 0;
    }
}
