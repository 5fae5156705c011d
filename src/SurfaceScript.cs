/*
 * At startup, builds a material copy from surfaceMaterial or surfaceAlphaMaterial, chosen by the
 * parent MarkerScript's objectScript.materialType, with alpha set to surfaceOpacity.
 */
using UnityEngine;

public class SurfaceScript : MonoBehaviour
{
    void Start()
    {
        Material material;
        if(transform.parent.GetComponent<MarkerScript>().objectScript.materialType == 0)
        {
          // Instantiate copies the loaded asset, so changing its color leaves the shared resource
          // unchanged.
          material = (Material)Instantiate(Resources.Load("surfaceMaterial", typeof(Material))); 
        }
        else
        {
          material = (Material)Instantiate(Resources.Load("surfaceAlphaMaterial", typeof(Material)));             
        }
        
        Color c = material.color;
        c.a = transform.parent.GetComponent<MarkerScript>().objectScript.surfaceOpacity;
        material.color = c;
        gameObject.GetComponent<MeshRenderer>().sharedMaterial = material;
    }
}
