/*
 * A projectile that starts at its launcher and is then steered toward the world origin each frame:
 * its acceleration always points at (0, 0) with magnitude force, and its velocity is capped at
 * speed. init must follow reset to set the start position, an initial upward velocity of speed / 3
 * and the timer. Once time passes 2.5 seconds it spawns bombExplosion, if one is assigned, and
 * destroys itself.
 */
using UnityEngine;

//________________________________________________
public class BombInfo : InfoComponent 
{
	public float speed;
	public float force;
	public GameObject bombExplosion;
	public GameObject bombTakenExplosion;
	
	protected float time;
	protected Vector2 velocity;
	protected Vector2 acceleration;
	protected Controller controller;
	
	//________________________________________________
	public override void reset( InfoComponent original )
	{
        base.reset( original ); 
 		
		controller = poolComponent.getController();
	}
	
	//________________________________________________
	public override void clean() 
	{
		controller = null;
	}
	
	//________________________________________________	
	public virtual void init( Vector3 launcherPosition ) 
	{
		myTransform.position = new Vector3( launcherPosition.x, launcherPosition.y, myTransform.position.z );
		
		velocity.Set( 0, speed / 3 );
		acceleration.Set( 0, force );
		
		time = 0;
	}
	
	//________________________________________________
	public override void Update() 
	{
		if( paused ) 
			return;
		
		time += Time.deltaTime;
							
		myTransform.position = new Vector3( myTransform.position.x + ( velocity.x * Time.deltaTime ), myTransform.position.y + ( velocity.y * Time.deltaTime ), myTransform.position.z );
							
		// Acceleration is recomputed toward the origin after each move, so the bomb curves in;
		// e.g. at (3, 4) it becomes (-0.6, -0.8) times force.
		acceleration.x = -myTransform.position.x;			
		acceleration.y = -myTransform.position.y;
		acceleration.Normalize();		
		acceleration.x = acceleration.x * force;
		acceleration.y = acceleration.y * force;

		velocity.x += acceleration.x * Time.deltaTime;
		velocity.y += acceleration.y * Time.deltaTime;

		if( velocity.sqrMagnitude > speed * speed )
		{
			velocity.Normalize();
			velocity.x = velocity.x * speed;
			velocity.y = velocity.y * speed;
		}
		
		Vector3 pos = myTransform.position;
		pos.z = 0;
		
		if( pos.sqrMagnitude < 1f || time > 2.5f )
		{
			if( time > 2.5f )
			{
				if( bombExplosion ) 
					instantiate( bombExplosion );
				
				destroy();
			}
		}
	}
}
