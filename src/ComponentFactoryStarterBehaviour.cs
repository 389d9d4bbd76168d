/*
 * Installs the Vuforia component factory as the shared instance on Awake.
 */
using UnityEngine;
public class ComponentFactoryStarterBehaviour : MonoBehaviour
{
    void Awake()
    {
        BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory ();
    }
}
