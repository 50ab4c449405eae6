/*
 * Moves a homing projectile that integrates its own velocity from an acceleration each frame and
 * expires after life seconds. init launches it at a fifth of speed along direction and faces it
 * along that velocity. Each Update moves it with the previous velocity, then picks an
 * acceleration: toward the nearest live flare once one has been seen, otherwise toward a fighter
 * target taken from the controller. It then integrates the velocity, turns to face it, clamps its
 * magnitude to speed, and destroys the projectile off screen.
 */
using System;
using UnityEngine;

[Serializable]
public class AlienSeekerWeaponInfo : AlienWeaponInfo
{
	public float force;
	/// <summary>
	/// Remaining flight time in seconds, counted down in Update and restored from the original in
	/// reset.
	/// </summary>
	public float life;
	
	protected Transform target;
	protected Vector2 velocity;
	protected Vector2 acceleration;
	
	/// <summary>
	/// Once set, this stays true until reset. The projectile keeps accelerating along the last
	/// flare direction even after that flare is gone.
	/// </summary>
	protected bool seekingHeatFlare;
	
	
	public override void reset(InfoComponent original)
	{	
		base.reset(original);
		
		AlienSeekerWeaponInfo asInfo = original as AlienSeekerWeaponInfo;
		this.life = asInfo.life;
		this.seekingHeatFlare = false;
	}
	
	
	public override void init(Transform launcherTransform, WeaponConfig config)
	{
		base.init(launcherTransform, config);
				
		// Example: with direction (0,-1) and speed 10, the initial velocity is (0,-2).
		this.velocity.Set((this.direction.x * this.speed)/5.0f, (this.direction.y * this.speed)/5.0f);
		this.acceleration.Set( this.direction.x * this.force, this.direction.y * this.force);
		
		// Negated Atan2(x, y) is the angle from +y. A velocity of (1,0) gives -90 degrees, which
		// turns the object's up axis to point along +x.
		float z_rot = -Mathf.Atan2(this.velocity.x, this.velocity.y) * Mathf.Rad2Deg;			
		Quaternion q = this.myTransform.rotation;
		Vector3 euler = q.eulerAngles;
		euler.z = z_rot;
		q.eulerAngles = euler;
		this.myTransform.rotation = q;
	}
	
	
	public override void Update() 
	{
		if(this.paused)
			return;
			
		base.Update();
		
		this.life -= Time.deltaTime;
		if(this.life < 0)
		{
			if(this.weaponExplosion)
			{
				Transform t = this.instantiate(this.weaponExplosion).transform;
				
				Vector3 v = t.position;
				v.x = this.gameObject.transform.position.x;
				t.position = v;
				
				Vector3 v1 = t.position;
				v1.y = this.gameObject.transform.position.y;
				t.position = v1;
			}
			
			this.destroy();
			return;
		}
		
		// The position advances with last frame's velocity, before this frame's acceleration is
		// applied.
		Vector3 v2 = myTransform.position;
		v2.x = myTransform.position.x + this.velocity.x * Time.deltaTime;
		this.myTransform.position = v2;
		
		Vector3 v3 = myTransform.position;
		v3.y = myTransform.position.y + this.velocity.y * Time.deltaTime;
		myTransform.position = v3;

		FlareInfo flareInfo = this.getClosestFlareInfo();
				
		if(flareInfo)
		{
			this.seekingHeatFlare = true;
			Vector3 v = flareInfo.transform.position;
			this.direction.x = v.x - this.transform.position.x;
			this.direction.y = v.y - this.transform.position.y;
			this.direction.Normalize();
		}
		
		// Priority is flare, then a live active target, then acquiring a target. If the target is
		// inactive, acceleration keeps its previous value.
		if(this.seekingHeatFlare)
		{
			this.acceleration.x = this.direction.x * this.force;
			this.acceleration.y = this.direction.y * this.force;
		}
		else if(this.target != null && target.gameObject.activeInHierarchy)	
		{
			this.acceleration.x = this.target.position.x - myTransform.position.x;
			this.acceleration.y = this.target.position.y - myTransform.position.y;
			this.acceleration.Normalize();
			this.acceleration.x = this.acceleration.x * this.force;
			this.acceleration.y = this.acceleration.y * this.force;
		}
		else if(target == null && this.controller)
		{
			FighterInfo fighterInfo = this.controller.getFighterInfo();
			if(fighterInfo && fighterInfo.acceptsDamage())
				this.target = fighterInfo.transform;
		}
		
		this.velocity.x += this.acceleration.x * Time.deltaTime;
		this.velocity.y += this.acceleration.y * Time.deltaTime;
		
		float z_rot = -Mathf.Atan2(this.velocity.x, this.velocity.y) * Mathf.Rad2Deg;			
		Quaternion q = this.myTransform.rotation;
		Vector3 euler = q.eulerAngles;
		euler.z = z_rot;
		q.eulerAngles = euler;
		this.myTransform.rotation = q;
		
		// Caps the velocity magnitude at speed while keeping its direction.
		if(this.velocity.sqrMagnitude > this.speed * this.speed)
		{
			this.velocity.Normalize();
			this.velocity.x = this.velocity.x * this.speed;
			this.velocity.y = this.velocity.y * this.speed;	
		}
		
		// With a controller, the projectile is removed once completely outside the screen. Without
		// one, it is removed only after falling below y = -30.
		if(this.controller)
		{
			if(this.controller.checkCompletelyOutSideScreen(this))
				this.destroy();
			return;
		}
		else
		{
			if(this.myTransform.position.y < -30)
			{
				this.destroy();
				return;
			}
		}
	}
	
	
	public override void clean()
	{
		this.target = null;
	}
	
	/** 
	 *	Retorna el FlareInfo mas cercano de la lista de FlareInfos,
	 *	en caso de no existir ninguno retorna null
	 *
	 * */
	public virtual FlareInfo getClosestFlareInfo()
	{
		FlareInfo closestFlare = null;
		if(this.controller)
		{
			NonOrderedArray flareInfos = this.controller.getScreenFlareInfos();
			
			int size = flareInfos.getSize();
			if(size > 0)
			{
				// Squared distances are compared, so flares farther than about 316 units (the
				// square root of 100000) are never chosen.
				float closestDist = 100000;
				float dist = 100000;
				
				Vector3 myPosition = this.myTransform.position;
				Vector3 pos;
				FlareInfo fl = null;
				
				for(int i =0; i < size; i++)
				{	
					fl = flareInfos.getElement(i) as FlareInfo;
					// Flares whose destroy sequence has started are skipped.
					if(!fl.isDestroySequenceActivated())
					{
						pos = fl.myTransform.position - myPosition;
						pos.z = 0; /*Truco, hacemos el vector de dos coordenadas!!*/
						dist = pos.sqrMagnitude;
						if(dist < closestDist)
						{
							closestDist = dist;
							closestFlare = fl;
						}
					}
				}
			}
		}
		return closestFlare;
	}
}
