using UnityEngine;

/// <summary>
/// Core QCAR Unity Behaviour component
/// Lifecycle hooks for initializing / de-initializing the QCAR SDK
/// </summary>
[RequireComponent (typeof(Camera))]
public class QCARBehaviour : QCARAbstractBehaviour
{
    #region INITIALIZATION_API_METHODS
    /// <summary>
    /// Unity creates components through this private constructor. It supplies the Android player
    /// the base class works with.
    /// </summary>
    private QCARBehaviour()
        : base()
    {
        mAndroidUnityPlayer = new AndroidUnityPlayer();
    }
    #endregion //INITIALIZATION_API_METHODS
}
