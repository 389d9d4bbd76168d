/// <summary>
/// This implements a TextRecoBehaviour Component
/// </summary>
public class TextRecoBehaviour : TextRecoAbstractBehaviour
{
}
