using UnityEngine;

public class ManagedProduct : ProductBase
{
	private bool isPurchasedChecked;
	private bool isPurchased;

	public ManagedProduct(string id)
	{
		Init(id);
	}
	
	/**
	 * Forces this product to be reconised as having been bought.
	 */
	public void ForcePurchase()
	{
		PlayerPrefs.SetInt("purchased_" + GetID(), 1);	
		isPurchasedChecked = true;
		isPurchased = true;
	}
	
	/**
	 * Returns whether this product has been bought
	 */
	public bool IsPurchased()
	{
		if (!isPurchasedChecked)
		{
			if (PlayerPrefs.GetInt("purchased_" + GetID(), 0) == 1)
				isPurchased = true;
			else
				isPurchased = false;
		}
		
		isPurchasedChecked = true;
		
		return isPurchased;
	}
	
		
	/**
	 * Attempts to purchase this product
	 */
	public void Purchase(System.Action<bool> success)
	{
		IAP.purchaseNonconsumableProduct(GetID(), (bool didSucceed, string error) => 
			{
				if (didSucceed)
				{
					ForcePurchase();
					success(true);
				}
				else
				{
					success(false);
				}
			});
	}
}
