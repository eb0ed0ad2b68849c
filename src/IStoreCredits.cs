using Soomla.Store;

/// <summary>
/// The store's assets: the one item the game sells, the removal of ads, bought once for good.
/// </summary>
public class IStoreCredits : IStoreAssets
{
    private static readonly VirtualGood REMOVE_AD = new LifetimeVG("Remove Ads", "No more ads",
        PurchaseID.ItemID.removead.ToString(),
        new PurchaseWithMarket(PurchaseID.BUILD_ID + PurchaseID.ItemID.removead.ToString(), 0.99));

    public VirtualGood[] GetGoods()
    {
        return new VirtualGood[] { REMOVE_AD };
    }
}
