using System;
using UnityEngine;

/// <summary>
/// Base of the fighter's shots: init places the shot at the launcher plus the config's offset and
/// gives it the config's direction and the damage of the fighter's weapon level.
/// </summary>
[Serializable]
public class WeaponInfo : InfoComponent
{
	public float speed;

	protected int damage;
	protected Vector2 direction;
	protected Controller controller;

	public override void reset(InfoComponent original)
	{
		base.reset(original);
		if (poolComponent)
			controller = poolComponent.getController();
	}

	public override void clean()
	{
		controller = null;
	}

	public virtual void init(int _damage, Vector3 launcherPosition, WeaponConfig config)
	{
		damage = _damage;
		Vector3 position = myTransform.position;
		position.x = launcherPosition.x + config.position.x;
		position.y = launcherPosition.y + config.position.y;
		myTransform.position = position;
		direction = config.direction;
		direction.Normalize();
	}

	public virtual int getDamage()
	{
		return damage;
	}

	public virtual Vector2 getDirection()
	{
		return direction;
	}
}
