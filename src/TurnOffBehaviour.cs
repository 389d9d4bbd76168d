using UnityEngine;


/// <summary>
/// This implements a TurnOffBehaviour Component
/// </summary>
public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
    // Does nothing
}
