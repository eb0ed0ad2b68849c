/*
 * Connects Soomla store events to UI feedback through the Notification singleton. Start subscribes
 * the initialization and purchase handlers and initializes the store if needed, and OnDestroy
 * detaches those same handlers. A purchase start opens the shared progress bar, and success,
 * cancel or error closes it before showing a localized pop-up or an error. Restore handlers are
 * attached separately, through InitializeRestoreTransactionEvents.
 */
using UnityEngine;
using Soomla.Store;

/// <summary>
/// Bridges Soomla store events to the pop-up and progress UI; handlers are attached in Start and
/// removed in OnDestroy.
/// </summary>
public class IStoreEvents : MonoBehaviour
{
    /// <summary>
    /// Static, so the restore handlers are attached at most once per run, even when several
    /// instances call InitializeRestoreTransactionEvents.
    /// </summary>
    private static bool isRestoreTransactionInitialized; 
    
	// Use this for initialization
	void Start () 
    {
        StoreEvents.OnSoomlaStoreInitialized += OnSoomlaStoreInitialized;

        StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
        StoreEvents.OnItemPurchased += OnItemPurchased;
        StoreEvents.OnMarketPurchaseCancelled += OnMarketPurchaseCancelled;
        StoreEvents.OnUnexpectedStoreError += OnUnexpectedStoreError;

        // Initialize is skipped when the store is already initialized, so a second instance of
        // this component does not initialize it again.
        if (!SoomlaStore.Initialized)
            SoomlaStore.Initialize(new IStoreCredits());
	}

    void OnDestroy ()
    {
        StoreEvents.OnSoomlaStoreInitialized -= OnSoomlaStoreInitialized;

        StoreEvents.OnItemPurchaseStarted -= OnItemPurchaseStarted;
        StoreEvents.OnItemPurchased -= OnItemPurchased;
        StoreEvents.OnMarketPurchaseCancelled -= OnMarketPurchaseCancelled;
        StoreEvents.OnUnexpectedStoreError -= OnUnexpectedStoreError;
    }

    public void InitializeRestoreTransactionEvents() {
        if (!isRestoreTransactionInitialized) {
            isRestoreTransactionInitialized = true;
            StoreEvents.OnRestoreTransactionsStarted += OnRestoreTransactionsStarted;
            StoreEvents.OnRestoreTransactionsFinished += OnRestoreTransactionsFinished;
        }
    }

    private void OnSoomlaStoreInitialized()
    {
        // Ad setup waits until the store is ready, and then the context menu's
        // CheckToRemoveAdButton runs.
        AdService.Instance.Init ();
        Singleton<ContextMenu>.Instance.CheckToRemoveAdButton ();
    }

    private void OnItemPurchaseStarted(PurchasableVirtualItem pv)
    {
        Notification.Notify.ShowProgressBar ();
    }

    private void OnItemPurchased(PurchasableVirtualItem pv, string s)
    {
        Notification.Notify.CloseProgressBar ();

        // The item ID is compared with the enum name, so the remove-ad product ID must be exactly
        // "removead". Any other item gets the generic success message.
        if (pv.ID == PurchaseID.ItemID.removead.ToString ()) {
            AdService.RemoveAds ();
            Notification.Notify.ShowPopUP(
                Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.congratulation)),
                Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.removed_all_ad)));
        } else {
            Notification.Notify.ShowPopUP(Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.congratulation)),
                Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.successfully_purchased)));
        }
    }

    private void OnRestoreTransactionsStarted()
    {
        Notification.Notify.ShowProgressBar ();
    }

    private void OnMarketPurchaseCancelled(PurchasableVirtualItem pv)
    {
        // A cancelled purchase and an unexpected store error both close the progress bar and show
        // the same purchase error pop-up.
        Notification.Notify.CloseProgressBar ();
        Notification.Notify.ReportError (Notification.Exceptions.PURCHASE_ERROR);
    }

    private void OnRestoreTransactionsFinished(bool success)
    {
        Notification.Notify.CloseProgressBar ();
        // A failed restore reports RESTORE_PURCHASE_ERROR instead of the success pop-up. The
        // progress bar is closed in both cases.
        if (success) {
            Notification.Notify.ShowPopUP(Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.congratulation)),
                Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.restored_all_items)));
        } else {
            Notification.Notify.ReportError (Notification.Exceptions.RESTORE_PURCHASE_ERROR);
        }
    }

    private void OnUnexpectedStoreError(int error)
    {
        Notification.Notify.CloseProgressBar ();
        Notification.Notify.ReportError (Notification.Exceptions.PURCHASE_ERROR);
    }
}
