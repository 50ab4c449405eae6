/*
 * Steers a homing missile toward a target picked by the controller's heat seeker handler, with a
 * limited life, a speed cap and a trail that grows in after launch. reset takes per-use values
 * from the original, and init sets the launch velocity, rotation and first target. Update counts
 * down life and moves the missile. It re-aims the acceleration at the target each frame and asks
 * for a new target whenever the current one is gone. Running out of life or hitting an alien
 * spawns the explosion and destroys the missile; leaving the screen destroys it without one.
 */
using UnityEngine;

[System.Serializable]
public class HeatSeekerInfo : WeaponInfo
{
	public GameObject weaponExplosion;
	public float force;
	public float life;
	
	protected Transform target;
	protected Vector2 velocity;
	protected Vector2 acceleration;
	
	protected HeatSeekerHandler heatSeekerHandler;
	
	protected float				trailTime;
	protected TrailRenderer		trailRenderer;
	protected float				trailRendererTime;//custom variable, this will be set when the componenet is initialized.	
	
	public override void reset( InfoComponent original )
	{
		base.reset( original );
		HeatSeekerInfo heatSeekerInfo = original as HeatSeekerInfo;
		// Update counts life down, so each use starts again from the original's value.
		life = heatSeekerInfo.life;
		if( controller )  heatSeekerHandler = controller.getHeatSeekerHandler();
		trailRenderer = GetComponent( typeof(TrailRenderer) ) as TrailRenderer;
		// The configured trail time is captured only once, because zero means it has not been read
		// yet. Later resets therefore do not store the zero set below.
		if( trailRendererTime == 0 )
			trailRendererTime = trailRenderer.time;
		trailTime = 0;
		// The trail starts at zero length and Update grows it back.
		trailRenderer.time = 0;
	}
		
	public override void clean()
	{
		base.clean();
		target = null;
		heatSeekerHandler = null;
		trailRenderer = null;
	}
	
	public override void init( int _damage, Vector3 launcherPosition, WeaponConfig config )
	{	
		base.init( _damage, launcherPosition, config );
		// The missile launches at a fifth of speed, so speed 15 gives 3.
		velocity.Set(direction.x*speed/5, direction.y*speed/5);
		acceleration.Set(direction.x*force, direction.y*force);
		float angle = -Mathf.Atan2( velocity.x, velocity.y )*Mathf.Rad2Deg;
		Quaternion rot = myTransform.rotation;
		Vector3 euler = rot.eulerAngles;
		euler.z = angle;
		rot.eulerAngles = euler;
		myTransform.rotation = rot;
		if( heatSeekerHandler != null )
			target = heatSeekerHandler.getTarget( _damage );
	}
	
	public override void Update()
	{
		if( paused ) return;
		
		if( trailTime < trailRendererTime )
		{
			trailTime += Time.deltaTime;
			// The trail time is capped at the configured value: with 0.5, the trail stays at 0.5
			// after 0.6 seconds.
			if(trailTime > trailRendererTime)
				trailTime = trailRendererTime;
			trailRenderer.time = trailTime;
		}
		
		life -= Time.deltaTime;
		if( life < 0 )
		{	
			if( weaponExplosion )
			{
				Transform weaponExplosionInstance = instantiate( weaponExplosion ).transform;
				Vector3 explosionPosition = weaponExplosionInstance.position;
				explosionPosition.x = gameObject.transform.position.x;
				explosionPosition.y = gameObject.transform.position.y;
				weaponExplosionInstance.position = explosionPosition;
			}
			destroy();
		}
		else
		{
			Vector3 position = myTransform.position;
			position.x += velocity.x*Time.deltaTime;
			position.y += velocity.y*Time.deltaTime;
			myTransform.position = position;
			if( target != null && target.gameObject.activeInHierarchy )
			{
				// The acceleration points from the missile to the target with a fixed size of
				// force, so the missile curves toward the target instead of turning at once.
				acceleration.x = target.position.x - myTransform.position.x;
				acceleration.y = target.position.y - myTransform.position.y;
				acceleration.Normalize();
				acceleration.x *= force;
				acceleration.y *= force;
			}
			else
			{
				// While there is no live target, the last acceleration is kept and a new target is
				// requested each frame.
				target = null;
				if( heatSeekerHandler != null )
					target = heatSeekerHandler.getTarget( damage );
			}
			velocity.x += acceleration.x*Time.deltaTime;
			velocity.y += acceleration.y*Time.deltaTime;
			// The nose follows the velocity. The clamp below only rescales the velocity, so this
			// angle stays correct.
			float angle = -Mathf.Atan2( velocity.x, velocity.y )*Mathf.Rad2Deg;
			Quaternion rot = myTransform.rotation;
			Vector3 euler = rot.eulerAngles;
			euler.z = angle;
			rot.eulerAngles = euler;
			myTransform.rotation = rot;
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
	}
	
	public virtual void setTarget( Transform _target )
	{
		target = _target;
	}
	
	public virtual Transform getTarget()
	{
		return target;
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
				explosionPosition.x = transform.position.x;
				explosionPosition.y = transform.position.y;
				weaponExplosionInstance.position = explosionPosition;
			}
			destroy();
		}
	}
}
