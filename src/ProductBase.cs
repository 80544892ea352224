using UnityEngine;

/// <summary>
/// Base product class, all type of products inherit of this class
/// </summary>
public class ProductBase : MonoBehaviour {

	private string id = string.Empty;
	public string currencyCode = string.Empty;
	public string price = string.Empty;

	protected void Init(string id){
		this.id = id;
		InAppPurchase.RegisterProduct(this);
	}

	public string  GetID(){
		return id;
	}
	
}
