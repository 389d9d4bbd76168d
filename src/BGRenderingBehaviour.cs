using UnityEngine;


/// <summary>
/// This implements a BGRenderingBehaviour Component
/// </summary>
public class BGRenderingBehaviour : BGRenderingAbstractBehaviour
{
}
