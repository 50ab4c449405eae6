/*
 * Moves a projectile that speeds up along its launch direction to a capped speed and fires volleys
 * of child rockets on a timer while it flies. When it touches an alien that is not a building
 * composite, it deals damage, spawns an explosion and removes itself. init must run before Update.
 * It turns the inherited direction into the starting velocity, acceleration and rotation, and
 * primes the rocket timer that Update advances each frame.
 */
using UnityEngine;

[System.Serializable]
public class DestroyerSpWpInfo : WeaponInfo
{
	public float force;
	public GameObject weaponExplosion;
	
	public GameObject		rocket;
	public Vector2[]		rocketLaunchDirections;
	public float			rocketLoadTime;
	
	private Vector2 velocity;
	private Vector2 acceleration;
	
	private float			rocketTimeout;
	private float			rocketX;
		
	public override void init( int _damage, Vector3 launcherPosition, WeaponConfig config )
	{	
		base.init( _damage, launcherPosition, config );
		// The projectile starts at a tenth of speed and acceleration builds it up; speed 20 gives
		// 2 units per second at launch.
		velocity.Set(direction.x*speed/10, direction.y*speed/10);
		acceleration.Set(direction.x*force, direction.y*force);
		// The angle is measured from the up axis, so direction (0,1) gives 0 degrees and direction
		// (1,0) gives -90.
		float angle = -Mathf.Atan2( direction.x, direction.y )*Mathf.Rad2Deg;
		Quaternion rot = myTransform.rotation;
		Vector3 euler = rot.eulerAngles;
		euler.z = angle;
		rot.eulerAngles = euler;
		myTransform.rotation = rot;
		// Priming at three quarters makes the first volley come early: with a load time of 2 it
		// fires after 0.5 seconds, then every 2 seconds.
		rocketTimeout = rocketLoadTime*0.75f;
		rocketX = 1;
	}
	
	public override void Update()
	{
		if( paused ) return;
		if( rocket )
		{
			rocketTimeout += Time.deltaTime;
			if( rocketTimeout > rocketLoadTime )
			{
				if( controller ) controller.playDestoryerSmallRocketLaunchEffect();
				// Subtracting instead of resetting to zero keeps the overshoot, so uneven frame
				// times do not shift the volley rhythm.
				rocketTimeout -= rocketLoadTime;
				Vector2 launchDir = new Vector2();
				for( int i=0; i<rocketLaunchDirections.Length; i++ )
				{
					DestroyerSpWpRocketInfo weaponInfo = instantiate( rocket ).GetComponent( typeof( DestroyerSpWpRocketInfo ) ) as DestroyerSpWpRocketInfo;
					launchDir = rocketLaunchDirections[i];
					launchDir.x = launchDir.x * rocketX;
					weaponInfo.init( this, launchDir );
				}
				// Each volley scales the horizontal part of every launch direction by a factor 0.1
				// smaller than the last: 1, then 0.9, then 0.8.
				rocketX -= 0.1f;
			}
		}	
		Vector3 position = myTransform.position;
		position.x += velocity.x*Time.deltaTime;
		position.y += velocity.y*Time.deltaTime;
		myTransform.position = position;

		velocity.x += acceleration.x*Time.deltaTime;
		velocity.y += acceleration.y*Time.deltaTime;
		// Caps the speed at speed without changing the direction.
		if( velocity.sqrMagnitude > speed*speed )
		{
			velocity.Normalize();
			velocity.x *= speed;
			velocity.y *= speed;
		}
		if( controller != null && controller.checkCompletelyOutSideScreen( this ) )
		{
			destroy();
		}	
	}
	
	public override void OnTriggerEnter( Collider other )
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
			
			if( weaponExplosion )
			{
				Transform weaponExplosionInstance = instantiate( weaponExplosion ).transform;
				Vector3 explosionPosition = weaponExplosionInstance.position;
				explosionPosition.x = myTransform.position.x;
				explosionPosition.y = myTransform.position.y;
				weaponExplosionInstance.position = explosionPosition;
			}
			
			destroy();
		}
	}
}
