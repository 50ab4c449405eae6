/*
 * Holds a list of AlienElements and passes every lifecycle, mirroring and editing call on to each
 * of them. Readiness is combined across the list: init and update report true only when every
 * element is ready. A cached flag then lets update skip all work. visit walks the elements for an
 * ICompositeAlienVisitor between its start and end callbacks.
 */
using System;
using UnityEngine;

[Serializable]
public class FixedAliensContainer
{
    public AlienElement[] alienElements;
    private bool ready;

    public virtual void  visit( ICompositeAlienVisitor visitor)
    {
        visitor.startFixedAliensContainer(this);
        int i = 0;
        for (i = 0; i < alienElements.Length; i++)
        {
            // Each element is reported to the visitor first, then its prefab.
            visitor.fixedAliensContainerElement(alienElements[i]);
            visitor.alienGameObject(alienElements[i].alien);
        }
        visitor.endFixedAliensContainer(this);
    }
    
    public virtual bool init( CompositeAlienInfo composite, bool build)
    {
        // The loop does not stop at the first element that is not ready, so every element is
        // instantiated and started even when some have to wait. A null list counts as ready.
        this.ready = true;
        if (this.alienElements == null) return true;
        for(int i = 0; i < this.alienElements.Length; i++)
            if(!this.alienElements[i].init(composite, build)) this.ready = false;
        return this.ready;
    }
    
    public virtual bool update()
    {
        // Once all elements are ready, later updates do nothing.
        if(this.ready) return this.ready;
        int i = 0;
        this.ready = true;
        if (this.alienElements == null) return true;
        // Elements that are already ready are skipped, so only those still building are polled.
        for(i = 0; i < this.alienElements.Length; i++)
            if(!this.alienElements[i].isReady())
                if(!this.alienElements[i].update()) this.ready = false;
        return this.ready;
    }
    
    public virtual void  fix()
    {
        if (this.alienElements == null) return;
        for(int i = 0; i < this.alienElements.Length; i++)
            this.alienElements[i].fix();
    }
    
    public virtual void  clean()
    {
        if (this.alienElements == null) return;
        for(int i = 0; i < this.alienElements.Length; i++)
            this.alienElements[i].clean();
    }
    
    public virtual bool isReady()
    {
        return this.ready;
    }
    
    public virtual void  setBuildingComposite( bool buildingComposite)
    {
        if (this.alienElements == null) return;
        for(int i = 0; i < this.alienElements.Length; i++)
            this.alienElements[i].setBuildingComposite(buildingComposite);
    }
    
    public virtual void  setPlayingStartAnimation()
    {
        if (this.alienElements == null) return;
        for(int i = 0; i < this.alienElements.Length; i++)
            this.alienElements[i].setPlayingStartAnimation();
    }
    
    /// <summary>
    /// Appends by copying into an array one longer, so each add costs time proportional to the
    /// current count.
    /// </summary>
    public virtual void  addAlienElement( AlienElement alienElement)
    {
        AlienElement[] newArray= null;
        if(this.alienElements!=null)
        {
            newArray = new AlienElement[this.alienElements.Length+1];
            for(int i = 0; i < this.alienElements.Length; i++)
                newArray[i] = this.alienElements[i];
            newArray[this.alienElements.Length] = alienElement;
        }
        else
        {
            newArray = new AlienElement[1];
            newArray[0] = alienElement;
        }
        this.alienElements = newArray;
    }
    
    /// <summary>
    /// Each element is cloned rather than shared. A null list stays null in the copy.
    /// </summary>
    public virtual FixedAliensContainer clone()
    {
        FixedAliensContainer ret = new FixedAliensContainer();
        if (this.alienElements != null)
        {
            ret.alienElements = new AlienElement[this.alienElements.Length];
            for(int i = 0; i < this.alienElements.Length; i++)
                ret.alienElements[i] = this.alienElements[i].clone();
        }
        return ret;
    }
    
    public virtual void  mirrorX()
    {
        if (this.alienElements == null) return;
        for(int i = 0; i < this.alienElements.Length; i++)
            this.alienElements[i].mirrorX();
    }
    
    public virtual void  mirrorY()
    {
        if (this.alienElements == null) return;
        for(int i = 0; i < this.alienElements.Length; i++)
            this.alienElements[i].mirrorY();
    }
    
    public virtual void  mirrorXY()
    {
        if (this.alienElements == null) return;
        for(int i = 0; i < this.alienElements.Length; i++)
            this.alienElements[i].mirrorXY();
    }
    
    /// <summary>
    /// Shifts only the configured positions; placed aliens move on the next fix or init.
    /// </summary>
    public virtual void  offset( float x,  float y)
    {
        if (this.alienElements == null) return;
        for(int i = 0; i < this.alienElements.Length; i++)
            this.alienElements[i].offset(x, y);
    }
}
