using UnityEngine;


/// <summary>
/// This implements a VirtualButtonBehaviour Component
/// </summary>
public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
{
    // Does nothing
}
