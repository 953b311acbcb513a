/*
 * Groups Button references into one serializable object that Unity's inspector shows as a single
 * nested block when a component holds it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class ButtonRefs
{
	public Button pause;
	public Button doubler;
	public Button restart;
	public Button home;
	public Button restart2;
	public Button home2;
	public Button nextChallenge;
	public Button sound;
    public Button shadow;
    public Button controls;
	public Button video;
	public Button left;
	public Button right;
	public Button up;
	public Button down;
}
