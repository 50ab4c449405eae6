/*
 * Places one alien prefab at a fixed local offset and angle inside a composite and hands its entry
 * animation to a BuildingConfig. init instantiates the prefab through the composite, parents it,
 * writes the configured x, y and z angle, and then starts the config, which may move the alien to
 * a start point. update polls the config until it reports ready. fix, the mirror methods and
 * offset all work on the configured values, and clone builds a fresh element that still needs its
 * own init.
 */
using System;
using UnityEngine;

[Serializable]
public class AlienElement
{
    public GameObject alien;
    public Vector2 position;
    public float angleDegrees;
    public BuildingConfig buildingConfig;
    private bool ready;
    private Transform alienTransform;
    private int count;
    
    public virtual bool init( CompositeAlienInfo composite, bool build)
    {
        this.alienTransform = composite.instantiate(alien).transform;
        this.alienTransform.parent = composite.transform;
        Vector3 pos = this.alienTransform.localPosition;
        pos.x = this.position.x;
        pos.y = this.position.y;
        this.alienTransform.localPosition = pos;
        
        Quaternion rot = this.alienTransform.localRotation;
        Vector3 euler = rot.eulerAngles;
        euler.z = this.angleDegrees;
        rot.eulerAngles = euler;
        this.alienTransform.localRotation = rot;
        
        // Placement must happen before this call, because the config reads the transform's world
        // position and z angle here as the end point of the build.
        this.ready = this.buildingConfig.init(composite, alienTransform, build);
        return this.ready;
    }
    
    public virtual void  fix()
    {
        // Only x, y and the z angle are reapplied, so z depth and the other rotation axes set
        // elsewhere are kept. Nothing happens after clean has dropped the transform or while the
        // alien is inactive.
        if(this.alienTransform && this.alienTransform.gameObject.activeInHierarchy)
        {
            Vector3 pos = this.alienTransform.localPosition;
            pos.x = this.position.x;
            pos.y = this.position.y;
            this.alienTransform.localPosition = pos;
            
            Quaternion rot = this.alienTransform.localRotation;
            Vector3 euler = rot.eulerAngles;
            euler.z = this.angleDegrees;
            rot.eulerAngles = euler;
            this.alienTransform.localRotation = rot;
        }
    }
    
    public virtual bool update()
    {
        // A destroyed or inactive alien counts as ready, so it never holds back the collection
        // that contains it.
        if(!this.alienTransform || !this.alienTransform.gameObject.activeInHierarchy)
            return true;
        
        // Once ready, the config is no longer polled.
        if(!this.ready) this.ready = this.buildingConfig.update(this.alienTransform);
        return this.ready;
    }
    
    public virtual void  clean()
    {
        this.alienTransform = null;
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
    
    public virtual AlienElement clone()
    {
        AlienElement ret = new AlienElement();
        ret.alien = this.alien;
        ret.position = this.position;
        ret.angleDegrees = this.angleDegrees;
        // The config is cloned, not shared, because it holds timing and positions for one
        // instance.
        ret.buildingConfig = buildingConfig.clone();
        return ret;
    }
    
    public virtual void  mirrorX()
    {
        // Mirroring across the X axis flips only the vertical coordinate and keeps the angle.
        this.position.y *= -1;
        this.buildingConfig.mirrorX();
    }

    public virtual void  mirrorY()
    {
        this.position.x *= -1;
        this.buildingConfig.mirrorY();
        this.angleDegrees *= -1;
    }

    public virtual void  mirrorXY()
    {
        this.position.x *= -1;
        this.position.y *= -1;
        this.buildingConfig.mirrorXY();
        this.angleDegrees *= -1;
    }
    
    public virtual void  offset( float x,  float y)
    {
        // Only the configured values change; an alien that is already placed moves on the next
        // fix.
        this.position.x+= x;
        this.position.y+= y;
    }
    
    public virtual Transform getAlienTransform()
    {
        return this.alienTransform;
    }
}
