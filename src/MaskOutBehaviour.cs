/*
 * In Start, when QCAR is enabled at runtime, sets every material slot of this object's Renderer to
 * maskMaterial.
 */
using UnityEngine;

public class MaskOutBehaviour : MaskOutAbstractBehaviour
{
    void Start()
    {
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            int numChildMaterials = GetComponent<Renderer>().materials.Length;

            if (numChildMaterials == 1)
            {
                GetComponent<Renderer>().sharedMaterial = maskMaterial;
            }
            else
            {
                // Matching the slot count means a renderer with, say, 3 materials gets
                // maskMaterial in all 3 slots.
                Material[] maskMaterials = new Material[numChildMaterials];
                for (int i = 0; i < numChildMaterials; ++i)
                {
                    maskMaterials[i] = maskMaterial;
                }
                GetComponent<Renderer>().sharedMaterials = maskMaterials;
            }
        }
    }

}
