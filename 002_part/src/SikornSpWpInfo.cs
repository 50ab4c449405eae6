using UnityEngine;

/// <summary>
/// Sikorn 312's special shot: it flies as a bullet does and, when it hits an alien, bursts into
/// bombs (SikornSpWpBombInfo) that fly out of that alien along bombLaunchDirections and spare it.
/// </summary>
[System.Serializable]
public class SikornSpWpInfo : BulletInfo
{
	public GameObject bomb;
	public Vector2[] bombLaunchDirections;

	public override void OnTriggerEnter( Collider other )
	{
		if( controller != null && controller.checkOutSideScreen( this ) )
		{
			return;
		}
		AlienInfo alienInfo = other.gameObject.GetComponent( typeof(AlienInfo) ) as AlienInfo;
		if( alienInfo && !alienInfo.isBuildingComposite() )
		{
			if( controller ) controller.playSikornSpecialExplosionEffect();
			// The bombs leave from the alien before the hit, which may send it back to the pool.
			for( int i=0; i<bombLaunchDirections.Length; i++ )
			{
				SikornSpWpBombInfo bombInfo = instantiate( bomb ).GetComponent( typeof( SikornSpWpBombInfo ) ) as SikornSpWpBombInfo;
				bombInfo.init( alienInfo.transform, alienInfo, bombLaunchDirections[i] );
			}
			alienInfo.hit( damage );
			destroy();
		}
	}
}
