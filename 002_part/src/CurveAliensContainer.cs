/*
 * Holds a cubic Bézier curve together with a set of alien elements that are laid out along it.
 * init copies the curve's points into a private working curve and hands that working curve to
 * every element. Each update then rebuilds the working curve from the base curve plus the
 * animation offsets, and passes a shared parameter offset to the elements. The mirror and clone
 * operations walk the curve, the animations and the elements in turn.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CurveAliensContainer
{
	public CubicBezierCurve curve;

	public CurvePropertyAnimation[] curvePropertyAnimations;

	public CurveAlienElement[] alienElements;

	private bool ready  = false;

	/// <summary>
	/// Working copy that the elements receive in init; update rewrites its coordinates on every
	/// call while the base curve stays unchanged.
	/// </summary>
	private CubicBezierCurve animatedCurve  = new CubicBezierCurve();

	/// <summary>
	/// Last value from a T animation; it persists across calls and stays 0 if no T animation
	/// exists.
	/// </summary>
	private float tOffset  = 0;

	/// <summary>
	/// Visitor sees the start event, then each element followed by its alien object, then the end
	/// event, in array order.
	/// </summary>
	public virtual void  visit( ICompositeAlienVisitor visitor )
	{
		visitor.startCurveAliensContainer( this );
		
		var i = 0;
		for( i = 0; i < alienElements.Length; i++ )
		{
			visitor.curveAlienElement( alienElements[i] );
			visitor.alienGameObject( alienElements[i].alien );
		}
		visitor.endCurveAliensContainer( this );
	}

	public virtual void  mirrorX()
	{
		var i = 0;
		
		// Mirroring affects the base curve, animations and elements, but not animatedCurve, which
		// keeps its old points until the next init.
		curve.mirrorX();
		for( i = 0; i < curvePropertyAnimations.Length; i++ )
		{
			curvePropertyAnimations[i].mirrorX();
		}
		for( i = 0; i < alienElements.Length; i++ )
		{
			alienElements[i].mirrorX();
		}
	}

	public virtual void  mirrorY()
	{
		var i = 0;
		
		curve.mirrorY();
		for( i = 0; i < curvePropertyAnimations.Length; i++ )
		{
			curvePropertyAnimations[i].mirrorY();
		}
		for( i = 0; i < alienElements.Length; i++ )
		{
			alienElements[i].mirrorY();
		}
	}

	public virtual void  mirrorXY()
	{
		var i = 0;
		
		curve.mirrorXY();
		for( i = 0; i < curvePropertyAnimations.Length; i++ )
		{
			curvePropertyAnimations[i].mirrorXY();
		}
		for( i = 0; i < alienElements.Length; i++ )
		{
			alienElements[i].mirrorXY();
		}
	}

	public virtual void  offset( float x, float y )
	{
		// Only the base curve moves; the animations and elements are left as they are.
		curve.offset( x, y );
	}

	public virtual bool  init( CompositeAlienInfo composite, bool build )
	{
		// The base points are copied into the working curve before the elements are initialised,
		// so they receive a curve that already has real coordinates.
		animatedCurve.p1 = curve.p1;
		animatedCurve.p2 = curve.p2;
		animatedCurve.c1 = curve.c1;
		animatedCurve.c2 = curve.c2;
		// Starts as true and is cleared if any element's init returns false; every element is
		// still initialised even after one fails.
		ready = true;
		for(var i = 0; i < alienElements.Length; i++)
		{
			var wasReady = alienElements[i].init( composite, animatedCurve, build );
			if( !wasReady )
			{
				ready = false;
			}
		}
		return ready;
	}

	public virtual bool  update( float time )
	{
		var i = 0;
		
		if( ready )
		{
			// With no animations the call returns here, so the elements are not updated on this
			// call.
			if( curvePropertyAnimations.Length == 0 )
			{
				return ready;
			}
			var property = null as CurvePropertyAnimation;
			
			for( i = 0; i < curvePropertyAnimations.Length; i++ )
			{
				property = curvePropertyAnimations[i];
				// Each animation sets its coordinates to the base value plus its curve value at
				// time, so offsets never accumulate across frames. For example, base p1.x 2 and
				// Evaluate 0.5 gives p1.x 2.5. When two entries target the same coordinate, the
				// later one in the array wins.
				if( property.property == CurveProperty.P1X )
				{
					animatedCurve.p1.x = ( curve.p1.x + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P2X )
				{
					animatedCurve.p2.x = ( curve.p2.x + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.C1X )
				{
					animatedCurve.c1.x = ( curve.c1.x + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.C2X )
				{
					animatedCurve.c2.x = ( curve.c2.x + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P1C1X )
				{
					animatedCurve.p1.x = ( curve.p1.x + property.animationCurve.Evaluate( time ) );
					animatedCurve.c1.x = ( curve.c1.x + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P2C2X )
				{
					animatedCurve.p2.x = ( curve.p2.x + property.animationCurve.Evaluate( time ) );
					animatedCurve.c2.x = ( curve.c2.x + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P1C1C2X )
				{
					animatedCurve.p1.x = ( curve.p1.x + property.animationCurve.Evaluate( time ) );
					animatedCurve.c1.x = ( curve.c1.x + property.animationCurve.Evaluate( time ) );
					animatedCurve.c2.x = ( curve.c2.x + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P2C1C2X )
				{
					animatedCurve.p2.x = ( curve.p2.x + property.animationCurve.Evaluate( time ) );
					animatedCurve.c1.x = ( curve.c1.x + property.animationCurve.Evaluate( time ) );
					animatedCurve.c2.x = ( curve.c2.x + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P1Y )
				{
					animatedCurve.p1.y = ( curve.p1.y + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P2Y )
				{
					animatedCurve.p2.y = ( curve.p2.y + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.C1Y )
				{
					animatedCurve.c1.y = ( curve.c1.y + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.C2Y )
				{
					animatedCurve.c2.y = ( curve.c2.y + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P1C1Y )
				{
					animatedCurve.p1.y = ( curve.p1.y + property.animationCurve.Evaluate( time ) );
					animatedCurve.c1.y = ( curve.c1.y + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P2C2Y )
				{
					animatedCurve.p2.y = ( curve.p2.y + property.animationCurve.Evaluate( time ) );
					animatedCurve.c2.y = ( curve.c2.y + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P1C1C2Y )
				{
					animatedCurve.p1.y = ( curve.p1.y + property.animationCurve.Evaluate( time ) );
					animatedCurve.c1.y = ( curve.c1.y + property.animationCurve.Evaluate( time ) );
					animatedCurve.c2.y = ( curve.c2.y + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.P2C1C2Y )
				{
					animatedCurve.p2.y = ( curve.p2.y + property.animationCurve.Evaluate( time ) );
					animatedCurve.c1.y = ( curve.c1.y + property.animationCurve.Evaluate( time ) );
					animatedCurve.c2.y = ( curve.c2.y + property.animationCurve.Evaluate( time ) );
				}
				else if( property.property == CurveProperty.T )
				{
					// Unlike the point properties, this is an absolute value and not added to any
					// base value.
					tOffset = property.animationCurve.Evaluate( time );
				}
			}
			// Elements get only the parameter offset; they read point changes through the working
			// curve they received in init.
			for( i = 0; i < alienElements.Length; i++ )
			{
				alienElements[i].update( tOffset );
			}
		}
		else
		{
			// While not ready, readiness is checked again each call. Only elements that are still
			// not ready are updated, with offset 0, and the container becomes ready once all of
			// them report ready.
			ready = true;
			for( i = 0; i < alienElements.Length; i++ )
			{
				if( !alienElements[i].isReady() )
				{
					ready = false;
					alienElements[i].update( 0f );
				}
			}
		}
		return ready;
	}

	public virtual void  clean()
	{
		var i = 0;
		
		for( i = 0; i < alienElements.Length; i++ )
		{
			alienElements[i].clean();
		}
	}

	public virtual bool  isReady()
	{
		return ready;
	}

	public virtual void  setBuildingComposite( bool buildingComposite )
	{
		var i = 0;
		
		for( i = 0; i < alienElements.Length; i++ )
		{
			alienElements[i].setBuildingComposite( buildingComposite );
		}
	}

	public virtual void  setPlayingStartAnimation()
	{
		var i = 0;
		
		for( i = 0; i < alienElements.Length; i++ )
		{
			alienElements[i].setPlayingStartAnimation();
		}
	}

	/// <summary>
	/// Deep-clones the curve, the elements and the animations through their own clone methods.
	/// ready, animatedCurve and tOffset start fresh, so the copy needs init before update does
	/// anything but poll its elements.
	/// </summary>
	public virtual CurveAliensContainer  clone()
	{
		var container = new CurveAliensContainer();
		
		var i = 0;
		
		// A null curve leaves the clone's curve null, while the two arrays are cloned regardless.
		if( curve != null )
		{
			container.curve = curve.clone();
		}
		container.alienElements = new CurveAlienElement[alienElements.Length];
		for( i = 0; i < alienElements.Length; i++ )
		{
			container.alienElements[i] = alienElements[i].clone();
		}
		container.curvePropertyAnimations = new CurvePropertyAnimation[curvePropertyAnimations.Length];
		for( i = 0; i < curvePropertyAnimations.Length; i++ )
		{
			container.curvePropertyAnimations[i] = curvePropertyAnimations[i].clone();
		}
		return container;
	}
}
