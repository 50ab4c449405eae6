/*
 * Scales this object's GUIText font size once at start by the scene GameCameraComponent's font
 * multiplier, truncating to an int.
 */
using System;
using UnityEngine;
[Serializable]
public class FontSizeUpdater : MonoBehaviour
{
	public virtual void Start()
	{
		GUIText textComponent = (GUIText)this.GetComponent(typeof(GUIText));
		textComponent.fontSize = (int)(textComponent.fontSize * ((GameCameraComponent)UnityEngine.Object.FindObjectOfType(typeof(GameCameraComponent))).getFontMultiplier());
	}
}
