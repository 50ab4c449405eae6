/*
 * Derives the visible world area of an orthographic camera and a horizontal stretch factor that
 * compares that area with a design width. Start stretches every object tagged as stretchable by
 * that factor. Other code reads the same cached values through getters, for example to anchor
 * controls to screen edges. The getters return zero until init has run. init is safe to call more
 * than once, because it computes the values only on the first call.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GameCameraComponent : MonoBehaviour
{
    public float designWidth;
	public float designFontScreenWidth;
	
	
	
	private bool initialized;
	
	private float widthMultiplier;
	
	
	private float frustomHeight;
	
	private float frustomWidth;
	
	private float frustomHeightDiv2;
	
	private float frustomWidthDiv2;
	
	public GameCameraComponent () {
        
    }
	
    public virtual void  Start()
	{
		init();
		//stretch all object on screen (for different resolution support)
		GameObject[] stretchableObjects = GameObject.FindGameObjectsWithTag(FrameworkConstants.STRETCH_TAG);
		GameObject go;
		for (int i = 0; i < stretchableObjects.Length; i++)
		{
			go = stretchableObjects[i];
			// Only objects with an x scale of exactly 1 are widened, so objects that are already
			// stretched or have their own scale keep it.
			if (go.transform.localScale.x == 1f)
			{
				var localScale = go.transform.localScale;
				localScale.x *= widthMultiplier;
				go.transform.localScale = localScale;
			}
		}
	}
	
	public virtual void  init()
	{
		// Values are computed once; a later change to the camera's size or aspect is not picked
		// up.
		if (!(initialized))
		{
			frustomHeight = GetComponent<Camera>().orthographicSize * 2;
			frustomWidth = (GetComponent<Camera>().aspect * GetComponent<Camera>().orthographicSize) * 2;

			// This equals the frustum width divided by designWidth. Example: orthographicSize 5
			// and aspect 16/9 give a width of 17.78; with designWidth 13.33 the multiplier is
			// about 1.333.
			widthMultiplier = (GetComponent<Camera>().aspect) / (designWidth / (GetComponent<Camera>().orthographicSize*2));
			
			frustomHeightDiv2 = frustomHeight / 2;
			frustomWidthDiv2 = frustomWidth / 2;
			initialized = true;
		}
	}
	
	public virtual float getWidthMultiplier(float designWidth2)
	{
		// Rescales the multiplier to another design width. Example: multiplier 1.333, designWidth
		// 13.33, designWidth2 10 gives about 1.78.
		return widthMultiplier * designWidth/designWidth2;
	}
	
	public virtual float getWidthMultiplier()
	{
		return widthMultiplier;
	}
	
	public virtual float getFrustomWidth()
	{
		return frustomWidth;
	}
	
	public virtual float getFrustomHeight()
	{
		return frustomHeight;
	}
	
	/** Get the real screen width / intended font screen width multiplier */
	public virtual float getFontMultiplier()
	{
		// Example: a screen 1920 pixels wide with designFontScreenWidth 960 gives 2.
		return ((Screen.width * 1f) / designFontScreenWidth);
	}
	
	/*
	 * Control position vectors of predefined locations.
	 */
	public virtual Vector3 getControlPositionVector(ControlPosition cp,float z)
	{
		// A location that matches no case leaves tempPos at the origin, so the result is only the
		// offset, with z equal to 0.
		var tempPos = new Vector3();
		Vector3 pos = this.transform.position;
		switch (cp.location)
		{
			
			case ControlLocation.LEFT_BOTTOM:
				tempPos.Set(pos.x - frustomWidthDiv2, pos.y - frustomHeightDiv2, z);
				
				break;
			case ControlLocation.LEFT_CENTER:
				tempPos.Set(pos.x - frustomWidthDiv2, pos.y, z);
				
				break;
			case ControlLocation.LEFT_TOP:
				tempPos.Set(pos.x - frustomWidthDiv2, pos.y + frustomHeightDiv2, z);
				
				break;
			case ControlLocation.RIGHT_BOTTOM:
				tempPos.Set(pos.x + frustomWidthDiv2, pos.y - frustomHeightDiv2, z);
				
				break;
			case ControlLocation.RIGHT_CENTER:
				tempPos.Set(pos.x + frustomWidthDiv2, pos.y, z);
				
				break;
			case ControlLocation.RIGHT_TOP:
				tempPos.Set(pos.x + frustomWidthDiv2, pos.y + frustomHeightDiv2, z);
				
				break;
			case ControlLocation.TOP_CENTER:
				tempPos.Set(pos.x, pos.y + frustomHeightDiv2, z);
				
				break;
			case ControlLocation.BOTTOM_CENTER:
				tempPos.Set(pos.x, pos.y - frustomHeightDiv2, z);
				
				break;
		}
		// The offset is added after anchoring. Example: a camera at (0,0) with a 17.78 x 10
		// frustum, LEFT_TOP and offset (1,-1) gives (-7.89, 4, z).
		tempPos.x = tempPos.x + cp.offset.x;
		tempPos.y = tempPos.y + cp.offset.y;
		
		return tempPos;
	}
	
	public virtual void  Main()
	{
	}
}
