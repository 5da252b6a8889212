/*
 * Drives in-app billing from queued game events, drained once per frame. A listener component on
 * the same GameObject pushes events into addEvent, and Update turns each one into a store call.
 * When billing is supported, it queries inventory for every mapped pack. After a successful
 * purchase, or a failure with response 7, it consumes the product most recently passed to
 * buyProduct.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreManagerAndroid : MonoBehaviour, GameEventReceiver, IStoreManager
{
	private static string productIDPrefix = "com.welteno.mountainman.moonshines";
    private List<GameEvent> events;
	private Dictionary<ProductType, string> productTypeProductNameMap;
	private Dictionary<string, ProductType> productNameProductTypeMap;
    private StoreManagerListenerAndroid storeManagerListener;
	private string requestedProductName;

    public StoreManagerAndroid()
    {
        events = new List<GameEvent>();
		// This map and the reverse one below must stay in step, so a new pack needs an entry in
		// both; for example, MoonshinePack2500 maps to the prefix followed by "2500".
		productTypeProductNameMap = new Dictionary<ProductType, string>
		{
			{ ProductType.MoonshinePack2500, productIDPrefix + "2500" },
			{ ProductType.MoonshinePack25000, productIDPrefix + "25000" },
			{ ProductType.MoonshinePack75000, productIDPrefix + "75000" },
			{ ProductType.MoonshinePack200000, productIDPrefix + "200000" }
		};
		
		productNameProductTypeMap = new Dictionary<string, ProductType>
		{
			{ productIDPrefix + "2500", ProductType.MoonshinePack2500 },
			{ productIDPrefix + "25000", ProductType.MoonshinePack25000 },
			{ productIDPrefix + "75000", ProductType.MoonshinePack75000 },
			{ productIDPrefix + "200000", ProductType.MoonshinePack200000 }
		};
    }
	
    void Awake()
    {
        // Awake needs a StoreManagerListenerAndroid on this GameObject, since registering with it
        // is the only path by which events reach addEvent.
        storeManagerListener = GetComponent<StoreManagerListenerAndroid>();
        storeManagerListener.addListener(this);

		string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";		// put your key here
		GoogleIAB.init(publicKey);
    }
	
	public void buyProduct(string productName)
	{
		GoogleIAB.purchaseProduct(productName);
		// Only the latest request is kept, and later purchase events consume that name.
		this.requestedProductName = productName;
	}
	
	public string getProductNameFromProductType(ProductType productType)
	{
		// The indexer throws KeyNotFoundException for an unmapped key.
		return productTypeProductNameMap[productType];
	}
	
	public ProductType getProductTypeFromProductName(string productName)
	{
		return productNameProductTypeMap[productName];
	}
	
	public string getProductNamePrefix()
	{
		return StoreManagerAndroid.productIDPrefix;
	}
	
	public void addEvent(GameEvent gameEvent)
    {
        events.Add(gameEvent);
    }

    void Update()
    {
        foreach(GameEvent thisEvent in events)
        {
            if(thisEvent.getType() == GameEventType.BillingSupportedEvent)
            {
				// All mapped product IDs are copied so one query covers every pack.
				string[] productNames = new string[productTypeProductNameMap.Count];
				productTypeProductNameMap.Values.CopyTo(productNames, 0);
				GoogleIAB.queryInventory(productNames);
            }
            else if(thisEvent.getType() == GameEventType.PurchaseSuccessfulEvent)
            {
				consumeProduct(requestedProductName);
            }
            else if(thisEvent.getType() == GameEventType.PurchaseFailedEvent)
            {
                GameEventPurchaseFailedEvent returnEvent = (GameEventPurchaseFailedEvent)thisEvent;
                if(returnEvent.response == 7)
                {
					// attempting to purchase an already owned item...
					consumeProduct(requestedProductName);
                }
            }
        }
        // Clearing the list after the loop means each event is handled only once.
        events.Clear();
    }
	
	private void consumeProduct(string productName)
	{
		GoogleIAB.consumeProduct(productName);
	}
}
