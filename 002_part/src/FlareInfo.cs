/*
 * A flare launched from a fighter's position in a given direction, slowed by a constant drag
 * acceleration until it nearly stops or leaves the screen, after which it plays a timed destroy
 * sequence. reset restarts the particle system and renderer for reuse from the pool, and init must
 * follow to set position and velocity. Other code can poll isFlareActive, which turns false as
 * soon as the destroy sequence starts.
 */
using UnityEngine;
using System.Collections;

//________________________________________________
public class FlareInfo : InfoComponent 
{
	public float launchSpeed;
	public float drag;
	public float destroyTime;
	
	protected Vector2 velocity;
	protected Vector2 acceleration;
	protected Controller controller;
	protected bool destroySequenceActivated;
	protected bool flareActive;
	
	private const string DESTROY_SEQUENCE_ROUTINE = "destroySequenceRoutine";
	
	//________________________________________________
	public override void reset( InfoComponent original )
	{
        base.reset( original ); 
		
		controller = poolComponent.getController();
		destroySequenceActivated = false;
		flareActive = true;
        particleSystem.Play();
        renderer.enabled = true;
	}

	//________________________________________________
	public virtual void init( FighterInfo fighterInfo, Vector2 direction )
	{
		myTransform.position = new Vector3( fighterInfo.transform.position.x, fighterInfo.transform.position.y, myTransform.position.z );
	
		direction.Normalize();
		velocity.Set( direction.x * launchSpeed, direction.y * launchSpeed );
		// Acceleration is fixed at launch, opposite the initial velocity; e.g. launchSpeed 10 and
		// drag 0.5 give a deceleration of 5 per second squared, so speed falls below 1 after about
		// 1.8 seconds.
		acceleration = - velocity * drag;
	}
	
	//________________________________________________
	public override void clean() 
	{
		controller = null;
	}
	
	//________________________________________________
	public override void Update() 
	{
		if( paused ) 
			return;
			
		if( !destroySequenceActivated )
		{
			myTransform.position = new Vector3( myTransform.position.x + ( velocity.x * Time.deltaTime ), myTransform.position.y + ( velocity.y * Time.deltaTime ), myTransform.position.z );

			velocity.x += acceleration.x * Time.deltaTime;
			velocity.y += acceleration.y * Time.deltaTime;		
			
			// Below a speed of 1 the flare counts as stopped; since acceleration never changes,
			// running on would reverse its direction.
			if( velocity.sqrMagnitude < 1 )
				activateDestroySequence();
				
			else if( controller != null && controller.checkCompletelyOutSideScreen( this ) )
				activateDestroySequence();
		}
	}
	
	//________________________________________________
	public virtual bool isDestroySequenceActivated()
	{ 
		return destroySequenceActivated; 
	}		
	
	//________________________________________________
	public virtual void activateDestroySequence()
	{
		// Setting destroySequenceActivated stops Update from moving the flare or starting the
		// coroutine again.
		flareActive = false;
		destroySequenceActivated = true;
		StartCoroutine( DESTROY_SEQUENCE_ROUTINE );
	}

	//________________________________________________
	public virtual IEnumerator destroySequenceRoutine()
	{
		particleSystem.Stop();
		renderer.enabled = false;
		yield return new WaitForSeconds( destroyTime );
		destroy();
	}
	
	//________________________________________________
	public virtual bool isFlareActive()
	{
		return flareActive;
	}
}
