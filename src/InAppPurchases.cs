/*
 * Links the Billing plugin to the game. Awake makes sure a BillingEventListener component exists,
 * registers this object as its static listener and starts Billing. Support is confirmed in
 * OnBillingSupported, which then asks for the product list. A finished purchase is consumed first,
 * and the amount is granted through the bonus dialog only once the consume succeeds. Purchase does
 * nothing while Billing is unsupported.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchases : MonoBehaviour, BillingListener {
	
	public DialogBonus dialogBonus;
	
	void Awake () {
		BillingEventListener listener = gameObject.GetComponent<BillingEventListener>();
		if (listener == null) {
			listener = gameObject.AddComponent<BillingEventListener>();
		}
		
		// The listener is static, so the last InAppPurchases to wake receives every billing
		// callback.
		BillingEventListener.listener = this;
		if (!Billing.isSupported) {
			Billing.Init (Constants.ANDROID_API_KEY, false);
		}
	}

	public void GetBonus(int count) {
		dialogBonus.PrepareIAP(count, true);
		dialogBonus.Show();
		SoundManager.PlayBonus();
	}


    /* Public API */
	public void Purchase (string sku) {
		Log.e("Purchase sku="+sku);
        if (Billing.isSupported) {
            Billing.PurchaseProduct (sku);
        }
    }

	/* Events */
	public void OnBillingSupported (bool isSupported) {
		Log.e("OnBillingSupported: isSupported=" + isSupported);
    	Billing.isSupported	= isSupported;
        if (isSupported) {
            Billing.RequestProductList (Constants.SKUS);
        }
    }
	

    public void OnProductListReceived (bool status, List<Product> products) {
        String str = String.Empty;
        if (products != null) {
            foreach (Product p in products) {
                if (p == null) {
                    str += "null ";
                }
                else {
                    str += p.sku + " ";
                }
            }
        }
        Log.e("OnProductListReceived : status=" + status + " list=" + str);
    }
	
    public void OnPurchasesRestored (bool status, List<Purchase> purchases) {
        Log.e("OnPurchasesRestored: status=" + status);
    }

    public void OnPurchaseDone (bool status, Purchase purchase) {
        Log.e("OnPurchaseDone: status=" + status + " sku=" + (purchase == null ? "null" : purchase.sku));
		if (status == true && purchase != null) {
			// Consuming lets the same item be bought again; the reward is granted in
			// OnPurchaseConsumed, not here.
			Billing.ConsumePurchase (purchase.sku);
		}
    }

    public void OnPurchaseConsumed (bool status, Purchase purchase) {
        Log.e("OnPurchaseConsumed: status=" + status + " sku=" + (purchase == null ? "null" : purchase.sku));
		if (status == true && purchase != null) {
			int count = 0;
			// Each known sku maps to a fixed amount; an unknown sku leaves count at 0, so nothing
			// is shown.
			if (purchase.sku == "item_1") count = 10000;
			else if (purchase.sku ==  "item_2") count = 50000;
			else if (purchase.sku ==  "item_3") count = 250000;
			else if (purchase.sku ==  "item_4") count = 1000000;
			
			if (count > 0) {
				dialogBonus.PrepareIAP(count, false);
				dialogBonus.Show();
				SoundManager.PlayBonus();
			}
		}
    }
}
