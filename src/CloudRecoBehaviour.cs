using UnityEngine;


/// <summary>
/// This implements a CloudRecoBehaviour Component
/// </summary>
public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
{
    // Note: the CloudRecoBehaviour is only used as marker component to trigger the
    // camera-image-access 
}
