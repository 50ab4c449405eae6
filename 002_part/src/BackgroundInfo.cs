/*
 * Marks a background object as a stretchable info component, adding nothing of its own.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class BackgroundInfo : StretchInfoComponent
{
}
