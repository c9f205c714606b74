// Stand-in for the store's in-app billing service, which is not rebuilt: it answers every purchase
// unpaid, through purchaseFailedEvent. Only the tests can set it to paid.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

public static class Billing {
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, purchaseFailedEvent, consumePurchaseFailedEvent;
	// The purchase's data (here the SKU bought) and its signature.
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	internal static bool paid;

	public static void purchaseProduct(string sku) {
		if (paid) purchaseCompleteAwaitingVerificationEvent?.Invoke(sku, string.Empty);
		else purchaseFailedEvent?.Invoke("unpaid: " + sku);
	}
}
