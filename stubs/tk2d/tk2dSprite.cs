// Stand-in for 2D Toolkit's sprites (tk2dBaseSprite, tk2dSprite): one shared sprite collection, in which a
// name gets an id the first time it is asked for. The art is a blank placeholder; the host reads the name.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dBaseSprite : MonoBehaviour
{
    static readonly List<string> names = new List<string>();

    public int spriteId = -1;

    /// <summary>
    /// For the host: the name of the sprite shown, empty while none is set.
    /// </summary>
    public string CurrentSpriteName
    {
        get { return spriteId < 0 ? string.Empty : names[spriteId]; }
    }

    public int GetSpriteIdByName(string name)
    {
        if (!names.Contains(name))
            names.Add(name);
        return names.IndexOf(name);
    }
}

public class tk2dSprite : tk2dBaseSprite
{
    public void SetSprite(string name)
    {
        spriteId = GetSpriteIdByName(name);
    }
}
