using UnityEngine;


/// <summary>
/// This implements a SetBGCameraLayerBehaviour Component
/// </summary>
[RequireComponent(typeof(Camera))]
public class SetBGCameraLayerBehaviour : SetBGCameraLayerAbstractBehaviour
{
}
