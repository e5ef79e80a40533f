// Stand-in for the Android in-app billing plug-in (not the real store): there is no store here,
// so it answers unpaid. Every purchase is refused and nothing is unlocked.
public static class AndroidBuying {
	
	public static void Load() {
	}
	
	public static void StopInAppBilling() {
	}
	
	public static void PurchaseItem(PreviewObject item) {
		HUDManager.Current.MarketError = "Store: purchase of " + item + " refused, not paid.";
	}
}
