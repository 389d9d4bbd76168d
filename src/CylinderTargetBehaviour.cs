/// <summary>
/// Concrete type so the abstract SDK behaviour can be added as a component.
/// </summary>
public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
{
    // Does nothing
}
