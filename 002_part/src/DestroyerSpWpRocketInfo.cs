/*
 * Drives a child rocket that DestroyerSpWpInfo fires in volleys. init places the rocket at the
 * launcher and aims it, and Update accelerates it up to a speed cap. Hitting an alien or leaving
 * the screen fully starts a timed destroy sequence that stops movement and further hits, hides the
 * rocket, stops its smoke and destroys it after destroyTime. reset and clean set up and release
 * state for each use, and init turns the renderer and smoke back on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestroyerSpWpRocketInfo : InfoComponent
{				
	public int 		damage;
	public float 	force;
	public float 	speed;
	public float	destroyTime;
	
	protected Controller 		controller;
		
	private Vector2 velocity;
	private Vector2 acceleration;
	
	protected bool destroySequenceActivated;
	
	private const string DESTROY_SEQUENCE_ROUTINE = "destroySequenceRoutine";
	private const string SMOKE = "smoke";
	
	public override void reset( InfoComponent original )
	{
		base.reset( original );
		controller = poolComponent.getController();
		destroySequenceActivated = false;
	}
	
	public virtual void init( DestroyerSpWpInfo destroyerSpWpInfo, Vector2 direction )
	{
		// Only x and y come from the launcher; the rocket keeps its own z.
		Vector3 position = myTransform.position;
		position.x = destroyerSpWpInfo.transform.position.x;
		position.y = destroyerSpWpInfo.transform.position.y;
		myTransform.position = position;
		
		// Launch directions can arrive with their x scaled, so normalizing leaves speed and force
		// alone to set the magnitudes.
		direction.Normalize();
		float angle = -Mathf.Atan2( direction.x, direction.y )*Mathf.Rad2Deg;
		Quaternion rot = myTransform.rotation;
		Vector3 euler = rot.eulerAngles;
		euler.z = angle;
		rot.eulerAngles = euler;
		myTransform.rotation = rot;
		velocity.Set(direction.x*speed/10, direction.y*speed/10);
		acceleration.Set( direction.x*force, direction.y*force );
		
		// These are switched back on because destroySequenceRoutine hides the renderer and stops
		// the smoke.
		renderer.enabled = true;
		foreach( Transform child in myTransform )
		{
			if( child.name.Equals( SMOKE ) )
			{
				child.particleSystem.Play();
			}
		}
	}
	
	public override void clean()
	{
		controller = null;
		
		foreach( Transform child in myTransform )
		{
			if( child.name.Equals( SMOKE ) )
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
			if( velocity.sqrMagnitude > speed*speed )
			{
				velocity.Normalize();
				velocity.x *= speed;
				velocity.y *= speed;
			}
			if( controller != null && controller.checkCompletelyOutSideScreen( this ) )
			{
				activateDestroySequence();
			}
		}
	}
	
	public override void OnTriggerEnter( Collider other )
	{
		// Once the destroy sequence has started, the rocket cannot hit a second alien.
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
				alienInfo.hit( damage );

				activateDestroySequence();
			}
		}
	}
	
	public virtual void activateDestroySequence()
	{
		destroySequenceActivated = true;
		// The coroutine is started by method name, so this constant must match the name of
		// destroySequenceRoutine.
		StartCoroutine( DESTROY_SEQUENCE_ROUTINE );
	}
	
	public virtual IEnumerator destroySequenceRoutine()
	{
		renderer.enabled = false;
		foreach (Transform child in myTransform)
		{
			if( child.name.Equals( SMOKE ) )
			{
				child.particleSystem.Stop();
			}
		}
		// Stop halts emission but leaves the existing smoke particles, so this wait gives them
		// time before the object is destroyed.
		yield return new WaitForSeconds( destroyTime );
		destroy();
	}
}
