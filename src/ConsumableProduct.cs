/*
 * Buys a consumable item and reports the outcome through a boolean callback.
 */
using UnityEngine;

public class ConsumableProduct : ProductBase
{
	public ConsumableProduct(string id)
	{
		Init(id);
	}
	
	public void Purchase(System.Action<bool> success)
	{
		IAP.purchaseConsumableProduct(GetID(), (bool didSucceed, string error) => 
			{
				if (didSucceed)
				{
					// Consumed before success is reported, so the same item can be bought again.
					GoogleIAB.consumeProduct(GetID());
					success(true);
				}
				else
				{
					success(false);
				}
			});
	}
}
