/*
 * Keeps a rectangle, a texture and a flag, which the constructor stores exactly as given.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Boundary
{
    public Rect rect;
    public Texture2D picture;
    public bool plat;

    public Boundary(Rect rect, Texture2D picture, bool plat)
    {
        this.rect = rect;
        this.picture = picture;
        this.plat = plat;
    }
}
