/*
 * Runs an enemy that counts down reload timers each frame and fires one or two weapons, tracks its
 * life, and trades damage with the fighter on contact. reset copies life from the pooled original,
 * derives the damaged threshold and restarts both timers. Update advances the timers unless the
 * object is paused, frozen or building a composite, and only when there is no controller or the
 * controller does not report it outside the screen. hit removes life and, at zero or below, spawns
 * the explosion and treasure at its x/y and destroys the object. setFreezed and
 * setBuildingComposite both route through freezeAnimations to stop or restore animation speeds.
 */
using System;
using UnityEngine;


[Serializable]
public class AlienInfo : SequenceUnitInfoComponent
{
	public int life;
	public GameObject treasure;
	public GameObject alienExplosion;
	public GameObject damagedParticleSystem;
	/// <summary>
	/// When true, a collision trades full remaining lives. Otherwise the fighter takes half of this
	/// life, capped at 100, and this alien always takes its own full life.
	/// </summary>
	public bool dontUseMaxCollisionDamage;
	public GameObject weapon;
	/// <summary>
	/// This is the value currentLoadTime starts from, so the first shot comes loadTime -
	/// startLoadTime seconds after reset rather than a full loadTime.
	/// </summary>
	public float startLoadTime;
	/// <summary>
	/// Seconds between single shots, or between the starts of bursts when packageCount is above 1.
	/// </summary>
	public float loadTime;
	/// <summary>
	/// Seconds between consecutive shots inside one burst.
	/// </summary>
	public float packageLoadTime;
	public int packageCount;
	public WeaponConfig[] weaponConfig;
	public bool secondWeaponActive;
	public GameObject weapon2;
	public float startLoadTime2;
	public float loadTime2;
	public float packageLoadTime2;
	public int packageCount2;
	public WeaponConfig[] weaponConfig2;

	
	/// <summary>
	/// While set, this blocks both firing in Update and collision handling in OnTriggerEnter.
	/// </summary>
	protected bool buildingComposite;
	protected bool freezed;
	protected bool animationFreezed;
	/// <summary>
	/// Holds one speed for the whole root Animation. With several states, the last state's speed is
	/// kept and later restored to all of them.
	/// </summary>
	protected float rootAnimationSpeed;
	protected Controller controller;
	/// <summary>
	/// Half the starting life, truncated. For example, a life of 15 gives 7.
	/// </summary>
	protected int damagedThreshold;

	protected float currentLoadTime;
	protected float currentPackageLoadTime;
	protected int currentPackage;
	/// <summary>
	/// True while a burst is in progress; currentPackage counts the shots already fired in it.
	/// </summary>
	protected bool waitingPackageTime;

	protected float currentLoadTime2;
	protected float currentPackageLoadTime2;
	protected int currentPackage2;
	protected bool waitingPackageTime2;

	public override void reset(InfoComponent original)
	{
		base.reset(original);
		
		// controller may end up null; Update, hit and other checks test it before use.
		this.controller = this.poolComponent.getController();
		
		this.life = (original as AlienInfo).life;
		this.damagedThreshold = (int)(this.life * 0.5f);
		
		if(this.damagedParticleSystem != null)
			this.damagedParticleSystem.SetActive(false);
			
		// Zero only the z euler angle and keep x and y, so a reused instance starts with no roll.
		Quaternion q = this.myTransform.rotation;
		Vector3 euler = q.eulerAngles;
		euler.z = 0;
		q.eulerAngles = euler;
		this.myTransform.rotation = q;
		
		this.waitingPackageTime = false;
		this.currentPackage = 0;
		this.currentLoadTime = this.startLoadTime;
		this.currentPackageLoadTime = 0;
		
		this.waitingPackageTime2 = false;
		this.currentPackage2 = 0;
		this.currentLoadTime2 = this.startLoadTime2;
		this.currentPackageLoadTime2 = 0;
		
		this.buildingComposite = false;
		this.freezed = false;
	}
	
	
	public override void Update()
	{
		if(this.paused || this.buildingComposite || this.freezed)
			return;
			
		if(this.controller == null || !controller.checkOutSideScreen(this))
		{
			// Burst mode example with packageCount 3, loadTime 2 and packageLoadTime 0.2. Once
			// currentLoadTime passes 2, shot 1 fires. Shots 2 and 3 follow 0.2 s apart, and after
			// shot 3 the burst ends and the reload wait starts again.
			if(this.packageCount > 1)
			{
				if(waitingPackageTime)
				{
					this.currentPackageLoadTime += Time.deltaTime;
					
					if(this.currentPackageLoadTime > this.packageLoadTime)
					{
						this.currentPackage++;
						this.fireWeapon();
						
						if(currentPackage >= packageCount)
						{
							// The overshoot past packageLoadTime is carried into the reload timer
							// so uneven frame times do not add drift.
							this.currentLoadTime = this.currentPackageLoadTime - this.packageLoadTime;
							waitingPackageTime = false;
						}
						else
						{
							this.currentPackageLoadTime -= this.packageLoadTime;
						}
					}
				}
				else
				{
					this.currentLoadTime += Time.deltaTime;
					
					if(this.currentLoadTime > this.loadTime)
					{
						this.waitingPackageTime = true;
						// The time beyond loadTime already counts toward the first gap inside the
						// burst.
						this.currentPackageLoadTime = this.currentLoadTime - this.loadTime;
						this.currentPackage = 1;
						this.fireWeapon();
					}
				}
			}
			else
			{
				this.currentLoadTime += Time.deltaTime;
					
				if(this.currentLoadTime > this.loadTime)
				{
					// Subtracting instead of zeroing keeps the average rate at one shot per
					// loadTime. At most one shot fires per frame.
					this.currentLoadTime -= this.loadTime;
					this.fireWeapon();
				}
			}
			
			// The second weapon runs the same timer logic on its own separate fields.
			if(this.secondWeaponActive)
			{
				if(this.packageCount2 > 1)
				{
					if(waitingPackageTime2)
					{
						this.currentPackageLoadTime2 += Time.deltaTime;
						
						if(this.currentPackageLoadTime2 > this.packageLoadTime2)
						{
							this.currentPackage2++;
							this.fireWeapon2();
							
							if(currentPackage2 >= packageCount2)
							{
								this.currentLoadTime2 = this.currentPackageLoadTime2 - this.packageLoadTime2;
								waitingPackageTime2 = false;
							}
							else
							{
								this.currentPackageLoadTime2 -= this.packageLoadTime2;
							}
						}
					}
					else
					{
						this.currentLoadTime2 += Time.deltaTime;
						
						if(this.currentLoadTime2 > this.loadTime2)
						{
							this.waitingPackageTime2 = true;
							this.currentPackageLoadTime2 = this.currentLoadTime2 - this.loadTime2;
							this.currentPackage2 = 1;
							this.fireWeapon2();
						}
					}
				}
				else
				{
					this.currentLoadTime2 += Time.deltaTime;
						
					if(this.currentLoadTime2 > this.loadTime2)
					{
						this.currentLoadTime2 -= this.loadTime2;
						this.fireWeapon2();
					}
				}
			}
		}
	}
	
	
	public virtual void setFreezed(bool freezedState)
	{
		this.freezed = freezedState;
		this.freezeAnimations(this.freezed);
	}
	
	
	public virtual bool isFreezed()
	{
		return this.freezed;
	}
	
	
	/// <summary>
	/// Spawns one projectile per WeaponConfig entry. A null or empty array fires nothing, and the
	/// weapon prefab must carry an AlienWeaponInfo for the cast and init to work.
	/// </summary>
	public virtual void fireWeapon()
	{
		if(this.weaponConfig != null)
		{
			for(int i = 0; i < this.weaponConfig.Length; i++)
			{
				GameObject gonew = this.instantiate(this.weapon);
				AlienWeaponInfo weaponInfo = (AlienWeaponInfo)gonew.GetComponent(typeof(AlienWeaponInfo));
				weaponInfo.init(this.myTransform, this.weaponConfig[i]);
			}
		}
	}
	
	
	public virtual void fireWeapon2()
	{
		if(this.weaponConfig2 != null)
		{
			for(int i = 0; i < this.weaponConfig2.Length; i++)
			{
				GameObject gonew = this.instantiate(this.weapon2);
				AlienWeaponInfo weaponInfo = (AlienWeaponInfo)gonew.GetComponent(typeof(AlienWeaponInfo));
				weaponInfo.init(this.myTransform, this.weaponConfig2[i]);
			}
		}
	}
	
	
	public override void OnTriggerEnter(Collider other)
	{
		const int MAX_COLLISION_DAMAGE = 100;
		
		if(this.buildingComposite)
			return;
		
		GameObject go = other.gameObject;
		FighterInfo fighterInfo = go.GetComponent(typeof(FighterInfo)) as FighterInfo;
		if (fighterInfo && fighterInfo.acceptsDamage()) 
		{
			int otherFighterDamage;
			if(this.dontUseMaxCollisionDamage)
			{
				// Example: with this life at 30 and the fighter's life at 50, the fighter is hit
				// for 30 and this alien for 50, which destroys it.
				otherFighterDamage = this.life;
				int fighterLife = fighterInfo.getLife();
				fighterInfo.hit(otherFighterDamage, false);
				this.hit(fighterLife);
			}
			else
			{
				// Example: a life of 250 gives 125, which is capped to 100. hit(this.life) always
				// brings this alien to 0 and destroys it.
				otherFighterDamage = (int)(this.life /2.0f);
				if(otherFighterDamage > MAX_COLLISION_DAMAGE)
					otherFighterDamage = MAX_COLLISION_DAMAGE;
					
				fighterInfo.hit(otherFighterDamage);	
				this.hit(this.life);
			}
		}
	}
	
	
	public virtual void hit(int damage)
	{
		// -1 means lethal damage equal to the current life.
		if(damage == -1)
			damage = this.life;
			
		this.life -= damage;
		
		if(this.life <= 0)
		{
			if(this.controller)
				this.controller.playAlienExplosionEffect();
			
			if(this.alienExplosion)
			{
				// The spawned object takes this alien's x and y and keeps its own z.
				Transform t = this.instantiate(this.alienExplosion).transform;
				
				float x;
				Vector3 v;
				
				x = this.gameObject.transform.position.x;
				v = t.position;
				v.x = x;
				t.position = v;
				
				
				float y;
				Vector3 v1;
				
				y = this.gameObject.transform.position.y;
				v1 = t.position;
				v1.y = y;
				t.position = v1;
			}
			
			if(this.treasure)
			{
				Transform t = this.instantiate(this.treasure).transform;
				
				float x;
				Vector3 v;
				
				x = this.gameObject.transform.position.x;
				v = t.position;
				v.x = x;
				t.position = v;
				
				
				float y;
				Vector3 v1;
				
				y = this.gameObject.transform.position.y;
				v1 = t.position;
				v1.y = y;
				t.position = v1;
			}

			// Restore animation speeds before destroy so the object is not left with its states at
			// speed 0.
			if(this.animationFreezed)
				this.freezeAnimations(false);
			
			this.destroy();
			return;
		}
		
		// Only hits the alien survives can show damage; activation happens once and is never
		// undone here, only in reset.
		if(this.life <= this.damagedThreshold && this.damagedParticleSystem != null)
		{
			if(!this.damagedParticleSystem.activeInHierarchy)
				this.damagedParticleSystem.SetActive(true);
		}
	}
	

	
	public virtual void setBuildingComposite(bool newBuildingComposite)
	{
		this.buildingComposite = newBuildingComposite;
		this.freezeAnimations(this.buildingComposite);
	}
	
	
	public virtual void freezeAnimations(bool freeze)
	{
		// Acts only on a real change of state. Without this, a second freeze would overwrite
		// rootAnimationSpeed with 0.
		if((freeze == true && this.animationFreezed == false) || (freeze == false && this.animationFreezed == true))
		{
			this.animationFreezed = freeze;
			
			// The root Animation saves and restores its real speed, while child Animations are
			// simply set to 0 or back to 1.
			Animation animation = this.animation;
			
			Component[] animations = this.gameObject.GetComponentsInChildren(typeof(Animation));
			foreach(Animation a in animations)
			{
				if(a == animation)
				{
					foreach(AnimationState animationState in a)
					{
						if(freeze)
						{
							this.rootAnimationSpeed = animationState.speed;
							animationState.speed = 0;	
						}
						else
						{
							animationState.speed = this.rootAnimationSpeed;
						}
					}
				}
				else
				{
					foreach(AnimationState animationState in a)
					{
						// Child animations resume at speed 1, not at whatever speed they had
						// before the freeze.
						animationState.speed = (!freeze) ? 1 : 0;
					}
				}
			}
		}
	}
	
	
	public virtual bool isBuildingComposite()
	{
		return this.buildingComposite;
	}
	
	
	public override void clean()
	{
		base.clean();
		// Detaches from any parent and drops the controller reference, which must be fetched again
		// by reset before the next use.
		this.myTransform.parent = null;
		this.controller = null;
	}
}
