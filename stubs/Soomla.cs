// Stand-in for the Soomla store SDK, a billing service: it takes the catalogue and logs it, and
// nothing is ever bought or paid.
using UnityEngine;

namespace Soomla.Store
{
	/// <summary>
	/// Soomla.Store.SoomlaStore.Initialize only logs what the catalogue's getters return and sets
	/// up no billing, unlike the Soomla SDK.
	/// </summary>
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public class PurchaseWithMarket
	{
		public readonly string productId;
		public readonly double price;
		public PurchaseWithMarket(string productId, double price) { this.productId = productId; this.price = price; }
	}

	public abstract class VirtualGood
	{
		public readonly string name, description, itemId;
		public readonly PurchaseWithMarket purchaseType;

		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			this.name = name;
			this.description = description;
			this.itemId = itemId;
			this.purchaseType = purchaseType;
		}

		public override string ToString() { return GetType().Name + " " + name + " item " + itemId + " market " + purchaseType.productId; }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public static class SoomlaStore
	{
		public static void Initialize(IStoreAssets storeAssets)
		{
			Debug.Log("Soomla: catalogue version " + storeAssets.GetVersion() + ", " + storeAssets.GetCurrencies().Length + " currencies, "
				+ storeAssets.GetCurrencyPacks().Length + " packs, " + storeAssets.GetCategories().Length + " categories");
			foreach (VirtualGood good in storeAssets.GetGoods())
				Debug.Log("Soomla: " + good);
		}
	}
}
