/// <summary>
/// How a Fade moves the alpha: up, down, or up and then down.
/// </summary>
public enum KFadeType {
	kfadeIn,
	kfadeOut,
	kfadeInOut
}
