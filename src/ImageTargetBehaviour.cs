using UnityEngine;


/// <summary>
/// This implements a ImageTargetBehaviour Component
/// </summary>
public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
{
    // Does nothing
}
