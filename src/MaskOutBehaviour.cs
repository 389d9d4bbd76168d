using UnityEngine;


/// <summary>
/// Sets mask material on start-up so the renderer is not visible
/// </summary>
public class MaskOutBehaviour : MaskOutAbstractBehaviour
{
    protected void Start()
    {
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // Change the material on startup so the renderer isn't actually
            // visible unless we have a position update
            int numMaterials = renderer.materials.Length;
            // A single material is replaced directly. With several, every slot gets the mask, e.g.
            // 3 submeshes give an array of 3 mask materials, so no submesh stays visible.
            if (numMaterials == 1)
            {
                renderer.sharedMaterial = maskMaterial;
            }
            else
            {
                Material[] materialArray = new Material[numMaterials];
                for (int i = 0; i < numMaterials; i++)
                {
                    materialArray[i] = maskMaterial;
                }

                renderer.sharedMaterials = materialArray;
            }
        }
    }
}
