/*
 * Treats the direct children of a source object as sprite parts, lists their names, and previews a
 * key set by showing only the children named in it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PartialSpriteManager : MonoBehaviour
{
    public GameObject PartialSpriteSource;
    public SpriteObject SpriteObject = new SpriteObject();

    public IEnumerable<string> GetAllPartsKeys()
    {
        foreach (Transform part in PartialSpriteSource.transform)
        {
            yield return part.name;
        }
    }

    public void RenderPreview(string[] activeKeys)
    {
        foreach (Transform part in PartialSpriteSource.transform)
        {
            part.gameObject.SetActive(activeKeys.Contains(part.name));
        }
    }
}
