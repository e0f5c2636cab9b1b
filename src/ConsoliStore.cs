using UnityEngine;
using Soomla.Store;

/// <summary>
/// Builds Soomla's catalogue from PELDERIXInAppPurchases SKUs. It has no currencies, packs or
/// categories.
/// </summary>
public class ConsoliStore : MonoBehaviour, IStoreAssets
{ 
	public VirtualGood[] VirtualGoodslist;
	public int GetVersion()
	{
		return 1;
	}
	
	public VirtualCurrency[] GetCurrencies()
	{
		return new VirtualCurrency[]{

		};
	}
	
	public VirtualGood[] GetGoods()
	{				
		this.VirtualGoodslist = new VirtualGood[PELDERIXInAppPurchases.instance.SKUS.Count];
		
		for(int i=0;i<PELDERIXInAppPurchases.instance.SKUS.Count;i++)
		{
			// A Consumable becomes a SingleUseVG, and any other type a LifetimeVG. The
			// item ID and market ID are both the SKU ID. Names follow list order, as name0, name1
			// and so on.
			if(PELDERIXInAppPurchases.instance.SKUS[i].productType == PELDERIXInAppPurchases.ProductType.Consumable)
			{
			VirtualGoodslist[i] = new SingleUseVG("name"+i, string.Empty, PELDERIXInAppPurchases.instance.SKUS[i].ID, new PurchaseWithMarket(PELDERIXInAppPurchases.instance.SKUS[i].ID, 1));
			}
			else
			{
				VirtualGoodslist[i] = new LifetimeVG("name"+i,string.Empty, PELDERIXInAppPurchases.instance.SKUS[i].ID, new PurchaseWithMarket(PELDERIXInAppPurchases.instance.SKUS[i].ID, 1));
				
			}
			
		}
		
		return VirtualGoodslist;
	}
	
	
	public VirtualCurrencyPack[] GetCurrencyPacks()
	{
		return new VirtualCurrencyPack[]{	
		};
	}
	public VirtualCategory[] GetCategories()
	{
		return new VirtualCategory[]{

		};
	}
}
