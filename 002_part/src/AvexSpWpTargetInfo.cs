using UnityEngine;

[System.Serializable]
public class AvexSpWpTargetInfo : InfoComponent {
	
	//VARIABLES PUBLICAS
	public float speed;
	public float noTargetSpeed;
	public float force;		//Aceleración
	
	//VARIABLES PROTEGIDAS
	protected Controller controller;
	protected Transform target;
	protected bool targetLocked;
	protected Vector2 velocity;
	protected Vector2 acceleration;
	protected HeatSeekerHandler heatSeekerHandler;
	protected AvexSpWpInfo avexSpWpInfo;
	
	//COORDENADAS DE FRONTERA
	protected float topLimit, bottomLimit;
	protected float leftLimit, rightLimit;
	
	public override void reset (InfoComponent original){
		base.reset (original);
		targetLocked = false;
		
		//Cogemos el controlador
		controller = poolComponent.getController();
		// controller is used here before the null check below, so reset needs a controller from
		// the pool.
		heatSeekerHandler = controller.getHeatSeekerHandler();
		
		//variables de limite
		if(controller){
			topLimit = controller.getTopLimit();
			bottomLimit = controller.getBottomLimit();
			leftLimit = controller.getLeftLimit();
			rightLimit = controller.getRightLimit();
		}
	}
	
	/// <summary>
	/// base.clean is not called here, unlike the other components.
	/// </summary>
	public override void clean(){
		controller = null;
		target = null;
		heatSeekerHandler = null;
		avexSpWpInfo = null;
	}
	
	public virtual void init(AvexSpWpInfo avexSpWpInfo){
		this.avexSpWpInfo = avexSpWpInfo;
		Vector2 direction;
		
		//Establecemos la posición
		Vector3 position = myTransform.position;
		position.x = avexSpWpInfo.transform.position.x;
		position.y = avexSpWpInfo.transform.position.y;
		myTransform.position = position;
		
		direction = avexSpWpInfo.getDirection();
		//Inicialmente, las velocidades, el impulso y el tiro se inicializan en la dirección del indicador de objetivo
		velocity.Set(direction.x * speed / 10, direction.y * speed / 10);
		acceleration.Set(direction.x * force, direction.y * force);
		
		//Rotamos la instancia del misil para que establezca su nueva dirección
		float angle = -Mathf.Atan2(direction.x, direction.y) * Mathf.Rad2Deg;
		Vector3 eulerAngles = myTransform.rotation.eulerAngles;
		eulerAngles.z = angle;
		myTransform.rotation = Quaternion.Euler(eulerAngles);
		
		// The target is asked for by the missile's damage value.
		if(heatSeekerHandler != null)
			target = heatSeekerHandler.getTarget(avexSpWpInfo.getDamage());
	}
	
	// Update is called once per frame
	public override void Update () {
		if(paused)
			return;
		// While locked, the reticle snaps to the target each frame. When the target is lost, it
		// unlocks and asks for a new one.
		if(targetLocked){
			if(target != null && target.gameObject.activeInHierarchy){
				Vector3 position = myTransform.position;
				position.x = target.position.x;
				position.y = target.position.y;
				myTransform.position = position;
			}else{	//Se pierde el blanco y empieza a moverse al azar
				targetLocked = false;
				if(heatSeekerHandler != null)
					target = heatSeekerHandler.getTarget(avexSpWpInfo.getDamage());
			}
		}else{
			float tempSpeed = speed;
			//Movimiento
			Vector3 position = myTransform.position;
			position.x += velocity.x * Time.deltaTime;
			position.y += velocity.y * Time.deltaTime;
			
			//limitamos la velocidad de la cruz
			if(position.x < leftLimit){
				position.x = leftLimit;
			}else if(position.x > rightLimit){
				position.x = rightLimit;
			}
			
			if(position.y < bottomLimit){
				position.y = bottomLimit;				
			}else if(position.y > topLimit){
				position.y = topLimit;
			}
			myTransform.position = position;
			
			//Comprobamos que la cruz es diferente de null y sigue activa en escena
			if(target != null && target.gameObject.activeInHierarchy && controller && !controller.checkCompletelyOutSideScreen(target)){
				acceleration.x = target.position.x - myTransform.position.x;
				acceleration.y = target.position.y - myTransform.position.y;
				acceleration.Normalize();
				acceleration.x *= force;
				acceleration.y *= force;
			}else{
				target = null;
				if(heatSeekerHandler != null)
					target = heatSeekerHandler.getTarget(avexSpWpInfo.getDamage());
			}
			
			if(target == null)
				tempSpeed = noTargetSpeed;
			else{
				Vector3 distance = myTransform.position - target.position;
				distance.z = 0;
				// The reticle locks once it is within one unit of its target (squared distance
				// below 1).
				if(distance.sqrMagnitude < 1)
					targetLocked = true;
			}
			
			velocity.x += acceleration.x * Time.deltaTime;
			velocity.y += acceleration.y * Time.deltaTime;
			
			//Rotamos la cruz al nuevo objetivo
			float angle = -Mathf.Atan2(velocity.x, velocity.y) * Mathf.Rad2Deg;
			Vector3 eulerAngles = myTransform.rotation.eulerAngles;
			eulerAngles.z = angle;
			myTransform.rotation = Quaternion.Euler(eulerAngles);
			
			//Controlamos la velocidad
			if(velocity.sqrMagnitude > tempSpeed * tempSpeed){
				velocity.Normalize();
				velocity.x *= tempSpeed;
				velocity.y *= tempSpeed;
			}
		}
		
		//Controlamos si se sale de la pantalla, en tal caso pierde el target
		if(controller != null){
			// A reticle fully off screen drops its target but is not destroyed.
			if(controller.checkCompletelyOutSideScreen(this))
				target = null;
		}
	}
	
	public virtual bool isTargetLocked(){
		return targetLocked;
	}
}
