/*
 * Links a pooled object to the sequence unit that drives it. After each frame's update, this
 * component adjusts the object's transform with the offsets, mirrors and scale of that unit's
 * animation info. reset reads the camera's width multiplier into xscale, and every
 * animation-driven object's x position is then widened by xscale, so the animation follows the
 * screen stretch.
 */
using System;
using UnityEngine;
using UnityScript.Lang;


[Serializable]
public class SequenceUnitInfoComponent : InfoComponent
{
	protected SequenceUnit sequenceUnit;
	
	protected float xscale;
	
	public SequenceUnitInfoComponent()
	{
		xscale = 1f;
	}
	
	public override void  reset(InfoComponent original)
	{
		base.reset(original);
		
		xscale = 1f;
		// Recomputed on every reset. xscale stays 1 when the controller has no camera component.
		GameCameraComponent cameraComponent = poolComponent.getController().getGameCameraController();
		if (cameraComponent)
		{
			xscale = cameraComponent.getWidthMultiplier();
		}
	}
	
	public override void  clean()
	{
		// Only forgets the unit.
		sequenceUnit = null;
	}
	
	public override void  destroy()
	{
		// While a valid unit is attached, destroying the object ends the unit instead, and the
		// base destroy is not called here.
		if (sequenceUnit != null && sequenceUnit.isValid())
		{
			sequenceUnit.endUnit();
		}
		else
		{
			base.destroy();
		}
	}
	
	public virtual void  setSequenceUnit(SequenceUnit su)
	{
		sequenceUnit = su;
	}
	
	public virtual SequenceUnit getSequenceUnit()
	{
		return sequenceUnit;
	}
	
    public override void LateUpdate()
    {
        // Base LateUpdate runs first; the adjustments then apply in order, so mirroring reflects
        // the already offset position.
        base.LateUpdate();
        var aus = sequenceUnit as AnimationSequenceUnit;
        if (aus != null) 
        {
            AnimationSequenceInfo asi = aus.animationSequenceInfo;
            if (asi.isOffsetX)
            {
                var pos = myTransform.position.x + asi.offsetX;
                var position = myTransform.position;
            
                position.x = pos;
                myTransform.position = position;
            }
        
            if (asi.isOffsetY)
            {
                var pos = myTransform.position.y + asi.offsetY;
                var position = myTransform.position;
            
                position.y = pos;
                myTransform.position = position;
            }
        
            if (asi.isMirrorX)
            {
                // Reflects x about mirrorX. Example: mirrorX 2 and x 5 give -1.
                var pos = asi.mirrorX - (myTransform.position.x - asi.mirrorX);
                var position = myTransform.position;
            
                position.x = pos;
                myTransform.position = position;
            }
        
            if (asi.isMirrorY)
            {
                var pos = asi.mirrorY - (myTransform.position.y - asi.mirrorY);
                var position = myTransform.position;
            
                position.y = pos;
                myTransform.position = position;
            }

            if (asi.isMirrorRotZ)
            {
               
                // Reflects the z angle about mirrorRotZ. Example: mirrorRotZ 90 and z 30 give 150.
                var pos = asi.mirrorRotZ - (myTransform.eulerAngles.z - asi.mirrorRotZ);
                var eulerAngles = myTransform.eulerAngles;
            
                eulerAngles.z = pos;
                myTransform.eulerAngles = eulerAngles;
            }
        
            if (asi.isScaleX)
            {
                var pos = myTransform.position.x * asi.scaleX;
                var position = myTransform.position;
            
                position.x = pos;
                myTransform.position = position;
            }
        
            // Always applied for animation units, so x is scaled about world x = 0. Example: x 3
            // and xscale 1.333 give 4.
            var xpos = myTransform.position.x * xscale;
            var posn = myTransform.position;
            
            posn.x = xpos;
            myTransform.position = posn; 
        }
    }
}
