/*
 * Moves a bomb that is thrown at launchSpeed and slowed by drag along a straight line. It starts a
 * destroy sequence when it nearly stops, leaves the screen, or hits an alien other than the one
 * passed to init. The sequence hides its children, waits destroyTime and destroys the bomb. reset
 * shows the children again and restarts the smoke trail so the object can be used again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SikornSpWpBombInfo : InfoComponent 
{
	public 	int 		damage;
	public 	float 		launchSpeed;
	public 	float		drag;
	public	float		destroyTime;
	
	protected int 				alienInfoId;
	protected Vector2 			velocity;
	protected Vector2 			acceleration;
	protected Controller 		controller;
	
	protected bool destroySequenceActivated;
	
	private const string DESTROY_SEQUENCE_ROUTINE = "destroySequenceRoutine";
	private const string SMOKE_TRAIL = "SmokeTrail";
	private const string P1 = "P1";
	
	public override void reset( InfoComponent original )
	{
		base.reset( original );
		controller = poolComponent.getController();
		destroySequenceActivated = false;
		// Every child that is neither SmokeTrail nor P1 must have a renderer.
		foreach (Transform child in myTransform)
		{
			if( child.name.Equals( SMOKE_TRAIL ) )
			{
				child.particleSystem.Play();
			}
			else if( child.name.Equals( P1 ) )
			{
				child.gameObject.SetActive( true );
			}			
			else
			{
				child.renderer.enabled = true;
			}
		}
	}
	
	public virtual void init( Transform startPosition, AlienInfo alienInfo, Vector2 direction )
	{
		// OnTriggerEnter ignores the alien passed here; -1 lets the bomb hit any alien.
		if( alienInfo )
			alienInfoId = alienInfo.gameObject.GetInstanceID();
		else
			alienInfoId = -1;
		Vector3 position = myTransform.position;
		position.x = startPosition.position.x;
		position.y = startPosition.position.y;
		myTransform.position = position;
		
		direction.Normalize();
		
		velocity.Set(direction.x*launchSpeed, direction.y*launchSpeed);
		// The braking is fixed at launch and points against the velocity, so speed falls at a
		// steady rate. With launchSpeed 10 and drag 0.5 the bomb loses 5 units per second and
		// drops under speed 1 after about 1.8 seconds.
		acceleration = -velocity*drag;
	}
	
	public override void clean()
	{
		controller = null;
		
		foreach( Transform child in myTransform )
		{
			if( child.name.Equals( SMOKE_TRAIL ) )
			{
				child.particleSystem.Stop();
			}
		}
	}  
	
	public override void Update()
	{	
		if( paused ) return;
		if ( !destroySequenceActivated )
		{
			Vector3 position = myTransform.position;
			position.x += velocity.x*Time.deltaTime;
			position.y += velocity.y*Time.deltaTime;
			myTransform.position = position;
			
			velocity.x += acceleration.x*Time.deltaTime;
			velocity.y += acceleration.y*Time.deltaTime;
			// This check stops the bomb before the constant braking would reverse its direction.
			if( velocity.sqrMagnitude < 1 )
			{
				activateDestroySequence();
			}
			else if( controller != null && controller.checkCompletelyOutSideScreen( this ) )
			{
				activateDestroySequence();
			}
		}
	}
	
	public override void OnTriggerEnter( Collider other )
	{
		if ( !destroySequenceActivated )
		{
			if( controller != null && controller.checkOutSideScreen( this ) )
			{	
				return;
			}
			GameObject _gameObject = other.gameObject;
			
			AlienInfo alienInfo = _gameObject.GetComponent( typeof(AlienInfo) ) as AlienInfo;
			if( alienInfo && !alienInfo.isBuildingComposite() )
			{
				// With no recorded ID any alien counts; otherwise the alien passed to init is
				// skipped.
				if( alienInfoId == -1 )
				{
					alienInfo.hit( damage );

					activateDestroySequence();
				}
				else if( alienInfo.gameObject.GetInstanceID() != alienInfoId )
				{
					alienInfo.hit( damage );

					activateDestroySequence();					
				}
			}
		}
	}
	
	public virtual void activateDestroySequence()
	{
		destroySequenceActivated = true;
		StartCoroutine( DESTROY_SEQUENCE_ROUTINE );
	}
	
	public virtual IEnumerator destroySequenceRoutine()
	{
		// Undoes reset: stops the trail, deactivates P1 and hides every other child.
		foreach (Transform child in myTransform)
		{
			if( child.name.Equals( SMOKE_TRAIL ) )
			{
				child.particleSystem.Stop();
			}
			else if( child.name.Equals( P1 ) )
			{
				child.gameObject.SetActive( false );
			}			
			else
			{
				child.renderer.enabled = false;
			}
		}
		yield return new WaitForSeconds( destroyTime );
		destroy();
	}
}
