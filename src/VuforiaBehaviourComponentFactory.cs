/*
 * Each method adds the concrete behaviour subclass to the given GameObject and returns the new
 * component typed as its abstract base, so callers of the factory get this project's subclasses.
 * ComponentFactoryStarterBehaviour installs an instance as BehaviourComponentFactory.Instance in
 * Awake.
 */
using UnityEngine;

public class VuforiaBehaviourComponentFactory : IBehaviourComponentFactory
{
    public MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject)
    {
        // When QCAR is enabled, MaskOutBehaviour's Start sets every material slot to the mask
        // material.
        return gameObject.AddComponent<MaskOutBehaviour>();
    }

    public VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<VirtualButtonBehaviour>();
    }

    public TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<TurnOffBehaviour>();
    }

    public ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<ImageTargetBehaviour>();
    }

    public MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<MarkerBehaviour>();
    }

    public MultiTargetAbstractBehaviour AddMultiTargetBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<MultiTargetBehaviour>();
    }

    public CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<CylinderTargetBehaviour>();
    }

    public WordAbstractBehaviour AddWordBehaviour(GameObject gameObject)
    {
        return gameObject.AddComponent<WordBehaviour>();
    }
}
