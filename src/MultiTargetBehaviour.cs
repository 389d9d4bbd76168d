/// <summary>
/// This implements a MultiTargetBehaviour Component
/// </summary>
public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
{
}
