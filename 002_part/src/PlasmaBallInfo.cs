/*
 * Moves a plasma ball straight along y from one edge of the ±25 band toward the other, damaging
 * every non-composite alien it passes through.
 */
using UnityEngine;

[System.Serializable]
public class PlasmaBallInfo : InfoComponent {
	//VARIABLES
	public float speed;
	private float directionY;		//-1 arriba , +1 abajo
	
	//FUNCTIONS
	public virtual void init(float startX, float plasmaDirectionY){
		directionY = plasmaDirectionY;
		Vector3 position = myTransform.position;
		position.x = startX;
		// A non-positive direction starts the ball at y=25 and a positive one at -25; for example,
		// directionY=1 starts at -25, rises, and is destroyed at 25.
		if(directionY <= 0)
			position.y = 25;
		else
			position.y = -25;
		myTransform.position = position;
	}
	
	public override void Update(){
		if(paused)
			return;
		
		Vector3 position = myTransform.position;
		position.y += Time.deltaTime * directionY * speed;
		myTransform.position = position;
		
		//SALIDA: ARRIBA
		if(directionY > 0 && myTransform.position.y >= 25)
			destroy();
		else if(directionY < 0 && myTransform.position.y <= -25)	//SALIDA: ABAJO
			destroy();
	}
	
	public override void OnTriggerEnter(Collider other) {
		//Gestionamos la colisión con los enemigos
		AlienInfo alienInfo = other.gameObject.GetComponent(typeof(AlienInfo)) as AlienInfo;
		if(alienInfo && !alienInfo.isBuildingComposite()){
			// The ball is not destroyed on a hit, so it can keep hitting more aliens on its way.
			alienInfo.hit(-1);
		}
	}
}
