/*
 * Fires one rocket every launchTime from the fighter toward each alien that was on screen at
 * reset, in order. It destroys itself when the list is used up, empty, or no fighter is left.
 */
using UnityEngine;

[System.Serializable]
public class RocketRainLauncherInfo : InfoComponent {
	
	public float launchTime;
	public RocketRainInfo rocket;	
	
	private Controller controller;
	private AlienInfo[] aliens;
	private int currentIndex;
	private float time;
	
	public override void reset (InfoComponent original){
		base.reset(original);
		controller = poolComponent.getController();
		currentIndex = 0;
		time = 0;
		
		// The alien list is captured only once, so aliens that appear later are never targeted.
		NonOrderedArray array = controller.getScreenAlienInfos();
		aliens = new AlienInfo[array.getSize()];
		for(int i = 0; i < aliens.Length; i++)
			aliens[i] = array.getElement(i) as AlienInfo;
	}
	
	public override void clean(){
		base.clean();
		controller = null;
		aliens = null;
	}
	
	public override void Update (){
		// The aliens array is null after clean, which stops Update from running on a pooled
		// instance.
		if(paused || aliens == null)
			return;
		
		//No hay enemigos, se destruye el componente
		if(aliens.Length == 0){
			destroy();
			return;
		}
		
		//Primero, controlamos el tiempo para lanzar otro cohete
		time += Time.deltaTime;
		if(time > launchTime){
			FighterInfo fighterInfo = controller.getFighterInfo();
			if(fighterInfo){
				time -= launchTime;
				
				AlienInfo alienTarget = aliens[currentIndex];
				// An alien that is gone or inactive gets no rocket, but its slot is still used up
				// at the increment below.
				if(alienTarget && alienTarget.gameObject.activeInHierarchy) {
					GameObject rocketGO = instantiate (rocket.gameObject);
					RocketRainInfo rocketRainInfo = rocketGO.GetComponent(typeof(RocketRainInfo)) as RocketRainInfo;
					rocketRainInfo.init(fighterInfo.transform, alienTarget.transform);
					if(controller)
					controller.playRocketRainEffect();
				}
				
				currentIndex++;
			}else{	//No hay nave, el componente se destruye
				// If no fighter exists when a launch is due, the remaining targets are dropped.
				destroy();
				return;
			}
		}
		
		//Condición de destrucción
		if(currentIndex == aliens.Length)
			destroy();
	}
}
