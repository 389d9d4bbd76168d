// Stand-in for the AR SDK's runtime: QCARAbstractBehaviour and its player, QCARRuntimeUtilities,
// the behaviour component factory, CameraDevice and the other abstract behaviours. Nothing
// native runs; the camera device is a plain model whose supported focus modes the host sets.
using System;
using UnityEngine;

/// <summary>The platform player that the AR behaviour works with.</summary>
public interface IUnityPlayer
{
}

public abstract class QCARAbstractBehaviour : MonoBehaviour
{
    public IUnityPlayer mAndroidUnityPlayer;
}

public static class QCARRuntimeUtilities
{
    /// <summary>True while an AR behaviour is awake in the scene.</summary>
    public static bool IsQCAREnabled()
    {
        return UnityEngine.Object.FindObjectOfType(typeof(QCARAbstractBehaviour));
    }
}

public abstract class MaskOutAbstractBehaviour : MonoBehaviour
{
    public Material maskMaterial;
}

public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour
{
}

public abstract class TurnOffAbstractBehaviour : MonoBehaviour
{
}

public abstract class BGRenderingAbstractBehaviour : MonoBehaviour
{
}

public abstract class CloudRecoAbstractBehaviour : MonoBehaviour
{
}

public abstract class DataSetLoadAbstractBehaviour : MonoBehaviour
{
}

public abstract class KeepAliveAbstractBehaviour : MonoBehaviour
{
}

public abstract class SetBGCameraLayerAbstractBehaviour : MonoBehaviour
{
}

public abstract class TextRecoAbstractBehaviour : MonoBehaviour
{
}

/// <summary>How the SDK adds the concrete behaviours of the project.</summary>
public interface IBehaviourComponentFactory
{
    MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject);
    VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(GameObject gameObject);
    TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject);
    ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject);
    MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject);
    MultiTargetAbstractBehaviour AddMultiTargetBehaviour(GameObject gameObject);
    CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject);
    WordAbstractBehaviour AddWordBehaviour(GameObject gameObject);
}

public static class BehaviourComponentFactory
{
    public static IBehaviourComponentFactory Instance { get; set; }
}

public sealed class CameraDevice
{
    public enum FocusMode
    {
        FOCUS_MODE_NORMAL,
        FOCUS_MODE_TRIGGERAUTO,
        FOCUS_MODE_CONTINUOUSAUTO
    }

    public static readonly CameraDevice Instance = new CameraDevice();

    /// <summary>The modes this device supports, set by the host; all of them unless told.</summary>
    public FocusMode[] SupportedFocusModes = (FocusMode[])Enum.GetValues(typeof(FocusMode));

    public FocusMode CurrentFocusMode { get; private set; }

    /// <summary>Where the device supports the mode it becomes the current one; else false.</summary>
    public bool SetFocusMode(FocusMode mode)
    {
        if (Array.IndexOf(SupportedFocusModes, mode) < 0)
            return false;
        CurrentFocusMode = mode;
        return true;
    }
}
