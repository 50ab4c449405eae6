/*
 * Moves a laser shot in a straight line at constant speed. The shot passes through aliens instead
 * of stopping, hits each alien that is not a building composite at most once, and is destroyed
 * only when it is fully off screen.
 */
using UnityEngine;

[System.Serializable]
public class LaserInfo : WeaponInfo
{
	/// <summary>
	/// Holds the instance IDs of aliens this shot has already hit; init clears it so each shot
	/// starts empty.
	/// </summary>
	private IntNonOrderedArray aliens;
	
	public LaserInfo()
	{
		aliens = new IntNonOrderedArray();
	}
	
	public override void init( int _damage, Vector3 launcherPosition, WeaponConfig config )
	{	
		base.init( _damage, launcherPosition, config );
		aliens.clear();
		float angle = -Mathf.Atan2( direction.x, direction.y )*Mathf.Rad2Deg;
		Quaternion rot = myTransform.rotation;
		Vector3 euler = rot.eulerAngles;
		euler.z = angle;
		rot.eulerAngles = euler;
		myTransform.rotation = rot;
	}
	
	public override void Update()
	{
		if( paused ) return;
		Vector3 position = myTransform.position;
		// The shot has no acceleration; speed is applied directly, unlike the missiles.
		position.x += direction.x*Time.deltaTime*speed;
		position.y += direction.y*Time.deltaTime*speed;
		myTransform.position = position;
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
			int id = alienInfo.GetInstanceID();
			if( !aliens.contains( id ) )
			{	
				aliens.add( id );
				alienInfo.hit( damage );
			}
		}
	}
}
