/*
 * Places one alien at parameter t on a cubic Bézier curve, rotated by the curve's tangent plus a
 * fixed angle. After its entry build finishes, the curve carries the alien and any child
 * composites. init keeps the curve, instantiates and parents the alien, positions it and then
 * starts its BuildingConfig. update first polls that config, and only once it reports ready does
 * it move the alien and its children along the curve, using t shifted by tOffset. The mirror
 * methods change only the build start side and the extra angle, because the position comes from
 * the curve.
 */
using System;
using UnityEngine;

[Serializable]
public class CurveAlienElement
{
    public GameObject alien;
    public float t;
    public bool fixedOrientation;
    public float angleDegrees;
    public BuildingConfig buildingConfig;
    /// <summary>
    /// Composites whose transforms get the same local position and rotation as this alien on each
    /// update after the build.
    /// </summary>
    public CompositeAlienInfo[] children;
    private bool ready;
    private Transform alienTransform;
    private CubicBezierCurve curve;
    
    public virtual bool init( CompositeAlienInfo composite,  CubicBezierCurve curve, bool build)
    {
        this.curve = curve;
        
        this.alienTransform = composite.instantiate(alien).transform;
        this.alienTransform.parent = composite.transform;
        Vector3 pos = this.alienTransform.localPosition;
        pos.x = curve.getPointX(this.t);
        pos.y = curve.getPointY(this.t);
        this.alienTransform.localPosition = pos;
        
        Quaternion rotation = this.alienTransform.localRotation;
        Vector3 euler = rotation.eulerAngles;
        // The tangent angle at t plus angleDegrees gives the z rotation, so an angleDegrees of 0
        // lines the alien up with the curve's direction.
        euler.z = curve.getTrangentRotationDegrees(this.t) + this.angleDegrees;
        rotation.eulerAngles = euler;
        this.alienTransform.localRotation = rotation;
        
        this.ready = this.buildingConfig.init(composite, alienTransform, build);
        return this.ready;
    }
    
    public virtual bool update( float tOffset)
    {
        if(!this.alienTransform || !this.alienTransform.gameObject.activeInHierarchy)
            return true;
        
        // While building, the config owns the transform. Curve placement waits until the build is
        // done so it does not override the entry animation.
        if(!this.ready)
        {
            this.ready = this.buildingConfig.update(this.alienTransform);
            return this.ready;
        }
        
        if((!this.alienTransform||!this.alienTransform.gameObject.activeInHierarchy)
                && children.Length == 0) 
            return this.ready;
        
        float t = this.t;
        // The shifted t is clamped to [0, 1]: a t of 0.9 with an offset of 0.3 gives 1, the end of
        // the curve.
        if(tOffset != 0)
        {
            t = this.t + tOffset;
            if(t > 1) t = 1;
            else if(t < 0) t = 0;
        }
        float x = curve.getPointX(t);
        float y = curve.getPointY(t);
        
        // With fixedOrientation the tangent is taken at the base t, so the alien slides along the
        // curve without turning.
        float rot = curve.getTrangentRotationDegrees(this.fixedOrientation ? this.t : t)
            + this.angleDegrees;
        
        if(this.alienTransform && this.alienTransform.gameObject.activeInHierarchy)
        {
            Vector3 pos = this.alienTransform.localPosition;
            pos.x = x;
            pos.y = y;
            this.alienTransform.localPosition = pos;
            
            Quaternion rotation = this.alienTransform.localRotation;
            Vector3 euler = rotation.eulerAngles;
            euler.z = rot;
            rotation.eulerAngles = euler;
            this.alienTransform.localRotation = rotation;
        }
        
        if(children.Length > 0)
        {
            int i = 0;
            Transform child = null;
            for (i = 0; i < children.Length; i++)
            {
                // Children receive the same local coordinates as the alien, not world coordinates.
                child = children[i].transform;
                Vector3 pos = child.localPosition;
                pos.x = x;
                pos.y = y;
                child.localPosition = pos;
                
                Quaternion rotation = child.localRotation;
                Vector3 euler = rotation.eulerAngles;
                euler.z = rot;
                rotation.eulerAngles = euler;
                child.localRotation = rotation;
            }
        }
        return this.ready;
    }
    
    public virtual void  clean()
    {
        this.alienTransform = null;
        this.curve = null;
    }
    
    public virtual bool isReady()
    {
        return this.ready;
    }
    
    public virtual void  setBuildingComposite( bool buildingComposite)
    {
        if(this.alienTransform && this.alienTransform.gameObject.activeInHierarchy)
        {
            AlienInfo alienInfo = (AlienInfo)this.alienTransform.GetComponent(typeof(AlienInfo));
            if(alienInfo) alienInfo.setBuildingComposite(buildingComposite);
        }
    }
    
    public virtual void  setPlayingStartAnimation()
    {
        if(this.alienTransform && this.alienTransform.gameObject.activeInHierarchy)
        {
            AlienInfo alienInfo = (AlienInfo)this.alienTransform.GetComponent(typeof(AlienInfo));
            if(alienInfo) alienInfo.freezeAnimations(false);
        }
    }
    
    public virtual CurveAlienElement clone()
    {
        CurveAlienElement ret = new CurveAlienElement();
        ret.alien = this.alien;
        ret.t = this.t;
        ret.fixedOrientation = this.fixedOrientation;
        ret.angleDegrees = this.angleDegrees;
        // Configured fields and a cloned config are copied. Children and runtime state stay at
        // their defaults, so the copy needs its own init.
        ret.buildingConfig = this.buildingConfig.clone();
        
        return ret;
    }
    
    public virtual void  mirrorX()
    {
        // The position comes from the curve, so only the start side flips here and the angle
        // offset is kept.
        this.buildingConfig.mirrorX();
    }

    public virtual void  mirrorY()
    {
        this.buildingConfig.mirrorY();
        this.angleDegrees *= -1;
    }

    public virtual void  mirrorXY()
    {
        this.buildingConfig.mirrorXY();
        this.angleDegrees *= -1;
    }
}
