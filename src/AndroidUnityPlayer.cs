/// <summary>
/// The Android player that QCARBehaviour creates and hands to the SDK.
/// </summary>
public class AndroidUnityPlayer : IUnityPlayer
{
}
