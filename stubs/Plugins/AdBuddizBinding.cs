// Stand-in for the AdBuddiz ads plug-in (not the real service): it shows no ad.
public static class AdBuddizBinding {
	
	public static void onStart() {
	}
	
	public static void showAd() {
	}
}
