/*
 * Gives alien projectiles their shared behaviour: placement at launch, a trail that grows back in
 * after reuse, and damage on contact. reset runs when the object is taken from the pool: it caches
 * the controller and the trail's configured length, then zeroes the trail. init then places the
 * projectile and sets its world direction, and Update lengthens the trail each frame. A hit on a
 * damageable fighter or on a live flare spawns the optional explosion at the projectile and
 * destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class AlienWeaponInfo : InfoComponent 
{
	public int damage;
	public float speed;
	public GameObject weaponExplosion;
	
	protected Vector2 direction;
	protected Controller controller;
	
	protected float trailTime;
	protected TrailRenderer  trailRenderer;
	protected float trailRendererTime;

	public override void reset(InfoComponent original)
	{
		base.reset(original);
		
		if(this.poolComponent)
			this.controller = this.poolComponent.getController();
		this.trailRenderer = (TrailRenderer) this.GetComponent(typeof(TrailRenderer));
		// The configured trail time is captured only once, while the field is still 0, because the
		// next line overwrites the renderer's value with 0 on every reuse.
		if(this.trailRendererTime == 0)
			this.trailRendererTime = this.trailRenderer.time;
		trailTime = 0;
		this.trailRenderer.time = 0;
	}
	
	public virtual void init(Transform launcherTransform, WeaponConfig config)
	{
		// Only x and y come from the launcher position plus the configured offset; z keeps its
		// current value.
		Vector3 v = this.myTransform.position;
		v.x = launcherTransform.position.x + config.position.x;
		this.myTransform.position = v;
		
		Vector3 v1 = this.myTransform.position;
		v1.y = launcherTransform.position.y + config.position.y;
		this.myTransform.position = v1;
		
		this.direction.x = config.direction.x;
		this.direction.y = config.direction.y;
		// The configured direction is normalized before the launcher rotates it, so the
		// subclasses' speed alone sets how fast the projectile travels.
		this.direction.Normalize();
		
		Vector3 dir = launcherTransform.TransformDirection(this.direction.x, this.direction.y, 0);
		this.direction.x = dir.x;
		this.direction.y = dir.y;
	}
	
	public override void Update()
	{	
		// Trail time climbs from 0 by elapsed time and is clamped to the cached length, so after
		// each reset the trail grows back to full length over that many seconds.
		if(this.trailTime < this.trailRendererTime)
		{
			this.trailTime += Time.deltaTime;
			if(this.trailTime > this.trailRendererTime)
				this.trailTime = this.trailRendererTime;			
			this.trailRenderer.time = this.trailTime;
		}
	}
	
	public override void clean()
	{
		this.controller = null;
		this.trailRenderer = null;
	}
	
	
	public override void OnTriggerEnter(Collider other)
	{
		GameObject go = other.gameObject;
		FighterInfo fighterInfo = (FighterInfo) go.GetComponent(typeof(FighterInfo));
		if (fighterInfo && fighterInfo.acceptsDamage())
		{
			fighterInfo.hit(this.damage);
			
			if(this.weaponExplosion)
			{
				Transform t = instantiate(this.weaponExplosion).transform;
				
				Vector3 v = t.position;
				v.x = transform.position.x;
				t.position = v;
				
				Vector3 v1 = t.position;
				v1.y = transform.position.y;
				t.position = v1;
			}
			this.destroy();
		}
		else
		{
			FlareInfo fl = (FlareInfo) go.GetComponent(typeof(FlareInfo));
			if(fl && !fl.isDestroySequenceActivated())
			{
				if(this.weaponExplosion)
				{
					Transform t = instantiate(this.weaponExplosion).transform;
					
					Vector3 v = t.position;
					v.x = transform.position.x;
					t.position = v;
					
					Vector3 v1 = t.position;
					v1.y = transform.position.y;
					t.position = v1;
				}
				this.destroy();
			}
		}
	}
}
