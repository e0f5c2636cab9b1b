using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// The store object of the first scene. It lists the SKUs that ConsoliStore turns into Soomla's
/// catalogue, and hands that catalogue to Soomla at start.
/// </summary>
public class PELDERIXInAppPurchases : MonoBehaviour {
	public enum ProductType { Consumable, NonConsumable }

	[System.Serializable]
	public class SKU {
		public string ID;
		public ProductType productType;
	}

	public static PELDERIXInAppPurchases instance;
	public List<SKU> SKUS = new List<SKU>();

	void Awake()
	{
		instance = this;
	}
	void Start()
	{
		SoomlaStore.Initialize (GetComponent<ConsoliStore> ());
	}
}
