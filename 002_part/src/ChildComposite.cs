/*
 * Wraps one child CompositeAlienInfo together with curves that offset the child's local x, y or z
 * rotation from values captured at init. Most calls forward to the child, and visit brackets the
 * child's own visit with start and end notifications. update polls the child until it reports
 * ready, then evaluates every curve at the given time. clone builds a new GameObject with a fresh
 * CompositeAlienInfo copied from the child, plus copies of the curves.
 */
using System;
using UnityEngine;

[Serializable]
public class ChildComposite  
{
	public ChildPropertyAnimation[] animations;
	public CompositeAlienInfo child;
	
	private bool ready = false;
	private float originalX;
	private float originalY;
	private float originalRotZ;
	
	public ChildComposite() 
	{
		// An empty array by default lets update's Length check and the mirror loops run with no
		// curves configured.
		this.animations = new ChildPropertyAnimation[0] {};
		this.child = null;
	}
	
	
	public virtual void visit(ICompositeAlienVisitor visitor) 
	{
		visitor.startChildComposite(this);
		
		if(this.child)
			this.child.visit(visitor);	
		
		visitor.endChildComposite(this);
	}
	
	
	public virtual ChildComposite clone(CompositeAlienInfo parentCompositeAlienInfo) 
	{
		ChildComposite clonedComposite = new ChildComposite();
		
		if(this.child)
		{
			GameObject go = new GameObject("Clone");
			// The clone is parented to the given composite's transform when one is passed,
			// otherwise to the original child's parent.
			go.transform.parent = (parentCompositeAlienInfo != null) ? parentCompositeAlienInfo.transform : this.child.transform.parent;
			
			go.transform.localPosition = this.child.transform.localPosition;
			go.transform.localRotation = this.child.transform.localRotation;
			go.transform.localScale = this.child.transform.localScale;
			
			CompositeAlienInfo clonedCompositeAlienInfo = (CompositeAlienInfo) go.AddComponent(typeof(CompositeAlienInfo));
			// The new component is initialised before copyFrom fills it from the source child.
			clonedCompositeAlienInfo.init();
			
			clonedComposite.child = clonedCompositeAlienInfo;
			clonedCompositeAlienInfo.copyFrom(this.child);
		}
		
		if(this.animations != null)
		{
			clonedComposite.animations = new ChildPropertyAnimation[this.animations.Length];
			for(int i = 0; i < this.animations.Length; i++)
				clonedComposite.animations[i] = this.animations[i].clone();
		}
		
		return clonedComposite;
	}
	
	
	/// <summary>
	/// The mirror and offset methods require a non-null child.
	/// </summary>
	public virtual void mirrorX()
	{
		int i = 0;
		this.child.mirrorX();
		
		for(i = 0; i < this.animations.Length; i++)
			this.animations[i].mirrorX();
	}
	
	
	public virtual void mirrorY()
	{
		int i = 0;
		this.child.mirrorY();
		
		for(i = 0; i < this.animations.Length; i++)
			this.animations[i].mirrorY();
	}
	
	
	public virtual void mirrorXY()
	{
		int i = 0;
		this.child.mirrorXY();
		
		for(i = 0; i < this.animations.Length; i++)
			this.animations[i].mirrorXY();
	}
		
	
	public virtual void offset(float x, float y)
	{
		this.child.offset(x, y);
	}
	
	
	public virtual void reset(PoolComponent poolComponent, ChildComposite original) 
	{
		this.child.setPoolComponent(poolComponent);
		this.child.reset(original.child);
	}
	
	
	/// <summary>
	/// This must run before update, because it captures the originals after child.init(build) has
	/// set the child up.
	/// </summary>
	public virtual bool init(bool build) 
	{
		this.child.initParentReady();
		bool childInit = this.child.init(build);
		this.originalX = this.child.transform.localPosition.x;
		this.originalY = this.child.transform.localPosition.y;
		this.originalRotZ = this.child.transform.localRotation.eulerAngles.z;
		return childInit;
	}
	
	
	public virtual void parentReady() 
	{
		this.child.updateParentReady();
	}
	
	
	public virtual bool update(float time) 
	{
		int i = 0;
		if(this.ready)
		{
			// With no curves, this returns true as soon as the child is ready.
			if(this.animations.Length == 0)
				return true;
				
			ChildPropertyAnimation animation = null;
			for(i = 0; i < this.animations.Length; i++)
			{
				animation = this.animations[i];
				ChildProperty property = animation.property;
				if(property == ChildProperty.X)
				{
					float x;
					Vector3 v;
					
					// Example: with originalX at 2 and the curve giving 1 at this time,
					// localPosition.x becomes 3.
					x = this.originalX + animation.animationCurve.Evaluate(time);
					v = this.child.transform.localPosition;
					v.x = x;
					this.child.transform.localPosition = v;
				}
				else if(property == ChildProperty.Y)
				{
					float y;
					Vector3 v;
					
					y = this.originalY + animation.animationCurve.Evaluate(time);
					v = this.child.transform.localPosition;
					v.y = y;
					this.child.transform.localPosition = v;
				}
				else if(property == ChildProperty.ROTATION)
				{
					float z;
					Quaternion q;
					Vector3 euler; 
					
					z = this.originalRotZ + animation.animationCurve.Evaluate(time);
					q = this.child.transform.localRotation;
					euler = q.eulerAngles;
					euler.z = z;
					q.eulerAngles = euler;
					this.child.transform.localRotation = q;
				}
			}
		}
		else
		{
			// While not ready, this only polls the child; the curves start applying on the next
			// call.
			this.ready = this.child.isReady();
		}

		return this.ready;
	}
	
	
	public virtual void clean()
	{
		this.child.clean();
		this.child.setPoolComponent(null);
		// Clearing ready makes the next use wait for the child again.
		this.ready = false;
	}
	
	
	public virtual bool isReady() 
	{
		return this.ready;
	}
}
