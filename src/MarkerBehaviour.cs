using UnityEngine;


/// <summary>
/// This implements a MarkerBehaviour Component
/// </summary>
public class MarkerBehaviour : MarkerAbstractBehaviour
{
    // Does nothing
}
