/*
 * Registers products, fetches their prices from the store and restores managed purchases, then
 * reports ComponentInitialized to the Initializer once. Initialize starts a five-second timeout.
 * Either the store callback or the timeout sets __canSetInitialized, and the next Update sends the
 * message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InAppPurchase : MonoBehaviour {
	public static readonly ConsumableProduct jerrycanPack1 = new ConsumableProduct("com.elvevo.jerrycanpack1");
	public static readonly ConsumableProduct jerrycanPack2 = new ConsumableProduct("com.elvevo.jerrycanpack2");
	public static readonly ConsumableProduct jerrycanPack3 = new ConsumableProduct("com.elvevo.jerrycanpack3");
	public static readonly ManagedProduct jerrycanUnlimited = new ManagedProduct("com.elvevo.unlimitedjerrycan");
	private bool simulateWP8 = false;
	private  string AndroidAPIKey = "YOUR_ANDROID_PUBLIC_KEY";

	private bool __canSetInitialized = false;
	/// <summary>
	/// Filled by RegisterProduct and read by Initialize, so products must register before
	/// Initialize runs.
	/// </summary>
	private static List<ProductBase> products;

	public static void RegisterProduct(ProductBase product){
		if(products == null)
			products = new List<ProductBase>();
		
		products.Add(product);
		Debug.Log("Register product : "+ product.GetID());
	}

	private static ProductBase GetProductByID(string id){
		for(int i = 0; i < products.Count; i++){
			if(products[i].GetID() == id)
				return products[i];
		}
		return null;
	}

	/// <summary>
	/// Static, so the message is sent at most once per run, even across instances.
	/// </summary>
	private static bool __initialized = false;
	private void SetAsInitialize(){
		if(!__initialized)
			this.SendMessage("ComponentInitialized");
		
		__initialized = true;
	}

	public void Update(){
		if(__canSetInitialized && !__initialized)
			SetAsInitialize();
	}

	private void InitTimeout(){
		StartCoroutine(TimeoutInitialize());		
	}

	private IEnumerator TimeoutInitialize(){
		// Lets loading continue after five seconds even if the store never answers.
		yield return new WaitForSeconds(5);
		__canSetInitialized = true;
	}

	

	public static void Restore(){

	}

	private void Initialize(){
		InitTimeout();
		string[] allProductID = new string[products.Count];
		
		
		for(int i = 0; i < products.Count; i++){
			Debug.Log("prepare to initialize : "+products[i].GetID());
			allProductID[i] = products[i].GetID();
		}
		IAP.init(AndroidAPIKey);

		
		// For each returned product, its currency and price are copied onto the registered product
		// with the same ID.
		IAP.requestProductData(allProductID, allProductID, (productList) =>
		                       {
			for (int i = 0; i < productList.Count; i++)
			{
				ProductBase p = GetProductByID(productList[i].productId);
				p.currencyCode = productList[i].currencyCode;
				p.price = productList[i].price;
				Debug.Log("product initialized : "+ p.GetID() + " = "+p.price);
			}

			

			// Items the store lists as already purchased are applied again through ForcePurchase
			// when they map to a ManagedProduct.
			for (int i = 0; i < IAP.androidPurchasedItems.Count; i++)
			{
				ManagedProduct p = GetProductByID(IAP.androidPurchasedItems[i].productId) as ManagedProduct;
				if(p is ManagedProduct){
					ManagedProduct mp = p as ManagedProduct;
					mp.ForcePurchase();
				}
			}
			__canSetInitialized = true;
			

		});
		


	}
}
