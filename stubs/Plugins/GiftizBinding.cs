// Stand-in for the Giftiz rewards plug-in (not the real service): its button stays invisible.
public static class GiftizBinding {
	
	public enum GiftizButtonState { Invisible, Naked, Badge, Warning }
	
	public static GiftizButtonState giftizButtonState = GiftizButtonState.Invisible;
	
	public static void buttonClicked() {
	}
}
