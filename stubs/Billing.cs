// Stand-in for the in-app billing plug-in (outside code that no registry serves): there is no store
// here, so every purchase answers unpaid and the listener never hears of a purchase.
using UnityEngine;

namespace GSSAndroidInApp
{
	public interface IinAppPurchaseEvents
	{
		void PurchaseSuccessful (string id);
	}

	public static class AndroidInAppPurchases
	{
		public static void PurchaseItem (string id, IinAppPurchaseEvents listener) { Debug.Log ("[billing] " + id + ": not paid"); }
	}
}
