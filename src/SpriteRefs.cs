/*
 * Groups Sprite references in one serializable block for inspector assignment.
 */
using System;
using UnityEngine;

[Serializable]
public class SpriteRefs
{
    public Sprite on;
    public Sprite off;
    public Sprite disable;
    public Sprite swipe;
    public Sprite tap;
    public Sprite dpad;
}
