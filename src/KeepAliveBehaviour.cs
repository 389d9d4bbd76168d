using UnityEngine;


/// <summary>
/// Behaviour component for the KeepAlive prefab. 
/// </summary>
[RequireComponent(typeof(QCARBehaviour))]
public class KeepAliveBehaviour : KeepAliveAbstractBehaviour
{
}
