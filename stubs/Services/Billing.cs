// Stand-in for the Android billing plug-in: no store is reached. Its answers go straight to the
// registered BillingEventListener.listener. Every purchase is answered unpaid, unless a test
// itself sets testAnswersPaid.
using System.Collections.Generic;
using UnityEngine;

public interface BillingListener
{
	void OnBillingSupported(bool isSupported);
	void OnProductListReceived(bool status, List<Product> products);
	void OnPurchasesRestored(bool status, List<Purchase> purchases);
	void OnPurchaseDone(bool status, Purchase purchase);
	void OnPurchaseConsumed(bool status, Purchase purchase);
}

public class BillingEventListener : MonoBehaviour
{
	public static BillingListener listener;
}

public class Product
{
	public string sku;
}

public class Purchase
{
	public string sku;
}

public static class Billing
{
	public static bool isSupported;
	/// <summary>Set by tests alone: the store then answers paid.</summary>
	public static bool testAnswersPaid;
	private static List<string> paid = new List<string>();

	public static void Init(string key, bool debug)
	{
		BillingEventListener.listener.OnBillingSupported(true);
	}

	public static void RequestProductList(string[] skus)
	{
		List<Product> products = new List<Product>();
		foreach (string sku in skus)
			products.Add(new Product { sku = sku });
		BillingEventListener.listener.OnProductListReceived(true, products);
	}

	public static void PurchaseProduct(string sku)
	{
		if (testAnswersPaid)
			paid.Add(sku);
		BillingEventListener.listener.OnPurchaseDone(testAnswersPaid, new Purchase { sku = sku });
	}

	/// <summary>Consumes a purchase that was paid; answers false for any other.</summary>
	public static void ConsumePurchase(string sku)
	{
		BillingEventListener.listener.OnPurchaseConsumed(paid.Remove(sku), new Purchase { sku = sku });
	}

	public static void Stop()
	{
		isSupported = false;
	}
}
