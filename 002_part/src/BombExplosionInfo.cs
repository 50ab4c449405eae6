/*
 * Pooled explosion that deals one round of damage to on-screen aliens after a delay, then destroys
 * itself when its life timer runs out. reset copies both timers from the original and clears
 * damageDone, so each reuse from the pool starts a fresh countdown.
 */
using UnityEngine;

//________________________________________________
public class BombExplosionInfo : InfoComponent 
{
	public float life;
	public float damageDelay;
	
	protected Controller controller;
	
	protected bool damageDone;

	//________________________________________________
	public override void reset( InfoComponent original )
	{
        base.reset( original ); 
		
		life = ( original as BombExplosionInfo ).life;
		damageDelay = ( original as BombExplosionInfo ).damageDelay;
		controller = poolComponent.getController();
		damageDone = false;
	}
	
	//________________________________________________
	public override void clean() 
	{
		controller = null;
	}
	
	//________________________________________________
	public override void Update()
	{
		if( paused )
			return;
			
		damageDelay -= Time.deltaTime;
		// damageDone keeps the hit to a single pass, since damageDelay stays below zero on every
		// later frame.
		if( !damageDone && damageDelay < 0 ) 
		{
			damageDone = true;
			NonOrderedArray screenAliens = controller.getScreenAlienInfos();
			int screenAliensSize = screenAliens.getSize();
			if( screenAliensSize > 0 )
			{
				AlienInfo alien = null;
				for( int i = 0; i < screenAliensSize; i++ )
				{
					alien = screenAliens.getElement( i ) as AlienInfo;
					if( alien != null && !alien.isBuildingComposite() )  					
						alien.hit( -1 ); 					
				}
			}
		}
		
		life -= Time.deltaTime;
		if( life < 0 )
			destroy();
	}
}
