using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/*
Base class for components, that need to be streched on screen on different device resolutions.
If this stretching is not wanted feature, should be not used.
*/
[Serializable]
public class StretchInfoComponent : InfoComponent
{
    /// <summary>
	/// These objects will be stretched on screen when needed.
	/// Usually it is some visual object, that doesn't have any collisions.
	/// If collisions added, then controller could act wrongly, as collision area positions (other properties) will not be corrected.
	/// </summary>
	public Transform[] objectsToStretch;
	
	/// <summary>
	/// Defines wether there should be maximum stretching or not.
	/// This needed to satisfy developers idea not to make the object too big on tablets.
	/// </summary>	
	public bool useMaxStretchFactor;
	/// The maximum stretch factor if maximum stretching used.
	public float maxStretchFactor;
	
	/// <summary>
	/// Unscaled x scales, captured once so repeated stretching never compounds.
	/// </summary>
	private float[] originalScales;
	
    public StretchInfoComponent () {
		maxStretchFactor = 1;
	}
	
	/// <summary>
	/// Each reuse from the pool stretches again for the current camera.
	/// </summary>
	public override void  reset(InfoComponent original)
	{
		base.reset(original);
		
		stretch();

	}
	
	/// <summary>
	/// Undoes the stretch by restoring the captured x scales.
	/// </summary>
	public override void  clean()
	{
		for (int i = 0; i < objectsToStretch.Length; i++)
		{
			var localScale = objectsToStretch[i].localScale;
            localScale.x = originalScales[i];
            objectsToStretch[i].localScale = localScale;
		}
	}
	
	// only way to initialize original scales, cause we cant get them in Prefab Awake() in editor
	public virtual void  initOriginalScales()
	{
		if (originalScales == null)
		{
			originalScales = new float[objectsToStretch.Length];
			for (int i = 0; i < objectsToStretch.Length; i++)
			{
				originalScales[i] = objectsToStretch[i].localScale.x;
			}
		}
	}
	
	public virtual void  stretch()
	{
		initOriginalScales();
		GameCameraComponent gameCamera = (GameCameraComponent) (UnityEngine.Object.FindObjectOfType(typeof(GameCameraComponent)));
		
		float widthMultiplier = gameCamera ? gameCamera.getWidthMultiplier() : 1;
		// The cap applies only to enlarging; a multiplier below maxStretchFactor is used as is.
		if (useMaxStretchFactor && !(widthMultiplier <= maxStretchFactor))
		{
			widthMultiplier = maxStretchFactor;
		}
		
		if (gameCamera)
		{
			for (int i = 0; i < objectsToStretch.Length; i++)
			{
				// Only unstretched transforms are scaled, so a second call does not multiply
				// twice.
				if (objectsToStretch[i].localScale.x == originalScales[i])
				{
					var localScale = objectsToStretch[i].localScale;
					localScale.x *= widthMultiplier;
					objectsToStretch[i].localScale = localScale;
				}
			}
		}
	}
}
