/*
 * Forwards every store call to the StoreManagerAndroid component and listener registration to the
 * StoreManagerListenerAndroid component. Both components are fetched from this same GameObject in
 * Awake.
 */
using UnityEngine;

public class MountainManStoreManager : MonoBehaviour, IStoreManager
{
	IStoreManager storeManagerImplementation;
	IStoreManagerListener storeManagerListenerImplementation;

	public MountainManStoreManager()
	{
	}

	void Awake()
	{
		// Both fields stay null until Awake runs, and GetComponent returns null when a component
		// is missing. A call made before Awake, or with a component absent, therefore throws
		// NullReferenceException.
		this.storeManagerImplementation = GetComponent<StoreManagerAndroid>();
		this.storeManagerListenerImplementation = GetComponent<StoreManagerListenerAndroid>();
	}

	public void buyProduct(string productName)
	{
		this.storeManagerImplementation.buyProduct(productName);
	}

	public void addListener(GameEventReceiver listener)
	{
		this.storeManagerListenerImplementation.addListener(listener);
	}

	public string getProductNameFromProductType(ProductType productType)
	{
		return this.storeManagerImplementation.getProductNameFromProductType(productType);
	}

	public ProductType getProductTypeFromProductName(string productName)
	{
		return this.storeManagerImplementation.getProductTypeFromProductName(productName);
	}

	public string getProductNamePrefix()
	{
		return this.storeManagerImplementation.getProductNamePrefix();
	}
}
