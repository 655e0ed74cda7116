/*
 * Applies the saved table texture from GM_Script to the first material of the MeshRenderer on this
 * object or a parent.
 */
using UnityEngine;

public class TabelScript : MonoBehaviour
{
    private void Start()
    {
        Material tableMat = GetComponentInParent<MeshRenderer>().materials[0];
        tableMat.mainTexture = GM_Script.instance.texturesTable[GM_Script.instance.UsedTextureTabel];
    }
}
