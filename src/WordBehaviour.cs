using UnityEngine;


/// <summary>
/// This implements a WordBehaviour Component
/// </summary>
public class WordBehaviour : WordAbstractBehaviour
{
    // Does nothing
}
