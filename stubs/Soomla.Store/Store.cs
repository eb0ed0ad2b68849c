// Stands in for the Soomla store, a billing service that is not rebuilt. It answers unpaid: a purchase
// starts and the market cancels it, and a restore finishes restoring nothing. Only a test's own call
// (Market.answersPaid, internal to the tests) makes the market answer paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public class PurchaseWithMarket
    {
        public readonly string productId;
        public PurchaseWithMarket(string productId, double price) { this.productId = productId; }
    }

    public class PurchasableVirtualItem
    {
        public string ID;
        public PurchaseWithMarket PurchaseType;
    }

    public class VirtualGood : PurchasableVirtualItem { }

    /// <summary>An item bought once and kept for good.</summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
        {
            ID = itemId;
            PurchaseType = purchaseType;
        }
    }

    public interface IStoreAssets
    {
        VirtualGood[] GetGoods();
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized;
        public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static Action<int> OnUnexpectedStoreError;
        public static Action OnRestoreTransactionsStarted;
        public static Action<bool> OnRestoreTransactionsFinished;
    }

    internal static class Market
    {
        internal static bool answersPaid;
    }

    public static class SoomlaStore
    {
        internal static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();
        public static bool Initialized { get; private set; }

        public static void Initialize(IStoreAssets assets)
        {
            foreach (var good in assets.GetGoods()) goods[good.ID] = good;
            Initialized = true;
            StoreEvents.OnSoomlaStoreInitialized?.Invoke();
        }

        public static void RestoreTransactions()
        {
            StoreEvents.OnRestoreTransactionsStarted?.Invoke();
            Engine.Print("store restore: nothing to restore");
            StoreEvents.OnRestoreTransactionsFinished?.Invoke(true);
        }
    }

    /// <summary>The balances are kept in PlayerPrefs, so what was bought stays bought.</summary>
    public static class StoreInventory
    {
        public static int GetItemBalance(string itemId) { return PlayerPrefs.GetInt("store_balance_" + itemId); }

        public static void BuyItem(string itemId)
        {
            var item = SoomlaStore.goods[itemId];
            StoreEvents.OnItemPurchaseStarted?.Invoke(item);
            Engine.Print("store purchase " + item.PurchaseType.productId + (Market.answersPaid ? ": paid" : ": cancelled"));
            if (!Market.answersPaid)
            {
                StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
                return;
            }
            PlayerPrefs.SetInt("store_balance_" + itemId, 1);
            StoreEvents.OnItemPurchased?.Invoke(item, string.Empty);
        }
    }
}
