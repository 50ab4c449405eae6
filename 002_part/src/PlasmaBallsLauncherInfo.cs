/*
 * Spawns plasma balls one at a time, spaced launchTime apart, from the parallel startPositions and
 * directions arrays, then destroys itself after the last entry.
 */
using UnityEngine;

[System.Serializable]
public class PlasmaBallsLauncherInfo : InfoComponent {
	
	public float launchTime;
	public GameObject plasmaBall;
	public float[] startPositions;
	public float[] directions;
	
	private Controller controller;
	private float time;
	private int currentIndex;
	
	public override void reset (InfoComponent original){
		base.reset(original);
		controller = poolComponent.getController();
		time = 0;
		currentIndex = 0;
	}
	
	public override void clean(){
		base.clean();
		controller = null;
	}
	
	public override void Update (){
		if(paused)
			return;
		
		//Primero, controlamos el tiempo para crear otra bola de plasma en Y
		time += Time.deltaTime;
		if(time > launchTime){
			// Subtracting launchTime keeps the overshoot; for example, with launchTime 0.5 and
			// time 0.53, 0.03 carries into the next interval.
			time -= launchTime;
			
			PlasmaBallInfo plasmaBallInfo = instantiate(plasmaBall).GetComponent(typeof(PlasmaBallInfo)) as PlasmaBallInfo;
			// The directions array needs at least as many entries as startPositions, because both
			// are read at the same index.
			plasmaBallInfo.init(startPositions[currentIndex], directions[currentIndex]);
			if(controller)
				controller.playPlasmaBallEffect();
			currentIndex++;
		}
		
		//Condición de destrucción
		if(currentIndex == startPositions.Length)
			destroy();
	}

}
