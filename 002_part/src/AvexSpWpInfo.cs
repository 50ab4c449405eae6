using UnityEngine;

[System.Serializable]
public class AvexSpWpInfo : WeaponInfo {
	
	//VARIABLES PUBLICAS
	public float life;
	public float force;
	public float lockingSpeed;
	public GameObject weaponExplosion;
	public GameObject targetCross;
	
	//VARIABLES PRIVADAS
	private AvexSpWpTargetInfo targetInfo;
	private Vector2 velocity;
	private Vector2 acceleration;
	private bool accelerationFixed;	//Para accionar la fijacion del vector Aceleración. Es útil en caso de perder un blanco, para que el misil no trate de alcanzarlo
	
	public override void reset (InfoComponent original){
		base.reset(original);
		AvexSpWpInfo avexSpWpInfo = original as AvexSpWpInfo;
		life = avexSpWpInfo.life;
		accelerationFixed = false;
	}
	
	public override void clean(){
		base.clean();
		targetInfo = null;
	}
	
	/// <summary>
	/// The missile first flies along the launcher's direction at lockingSpeed, then steers toward
	/// the reticle.
	/// </summary>
	public override void init(int _damage, Vector3 launcherPosition, WeaponConfig config){
		base.init(_damage, launcherPosition, config);
		
		//Inicialmente, las velocidades, el impulso y el tiro se inicializan en la dirección del lanzador
		velocity.Set(direction.x * lockingSpeed, direction.y * lockingSpeed);
		acceleration.Set(direction.x * force, direction.y * force);
		
		//Rotamos la instancia del misil para que establezca su nueva dirección
		float angle = -Mathf.Atan2(direction.x, direction.y) * Mathf.Rad2Deg;
		Vector3 eulerAngles = myTransform.rotation.eulerAngles;
		eulerAngles.z = angle;
		myTransform.rotation = Quaternion.Euler(eulerAngles);
		
		//Generamos la cruz de puntería
		if(targetCross){
			GameObject targetCrossAux = instantiate (targetCross);
			targetInfo = targetCrossAux.GetComponent(typeof(AvexSpWpTargetInfo)) as AvexSpWpTargetInfo;
			targetInfo.init(this);
		}
	}
	
	// Update is called once per frame
	public override void Update () {
		if(paused)
			return;
		
		//controlamos la vida
		life -= Time.deltaTime;
		// The missile can expire mid-flight; the explosion is placed at the missile's x and y.
		if(life < 0){
			if(weaponExplosion){
				Transform explosion = instantiate(weaponExplosion).transform;
				Vector3 explosionPosition = explosion.position;
				explosionPosition.x = gameObject.transform.position.x;
				explosionPosition.y = gameObject.transform.position.y;
				explosion.position = explosionPosition;
			}
			destroy();
		}
			
		//Movimiento
		float tempSpeed = lockingSpeed;
		Vector3 position = myTransform.position;
		position.x += velocity.x * Time.deltaTime;
		position.y += velocity.y * Time.deltaTime;
		myTransform.position = position;

		//Si tiene la target activada, tratamos la aceleración
		if(targetInfo){
			//Fijación de la aceleración, por si se pierde el objetivo el misil no trate de alcanzarlo
			if(!accelerationFixed){
				//Calculamos la distancia para realizar cálculos una vez inicializado el objetivo
				Vector3 distance = targetInfo.transform.position - myTransform.position;
				distance.z = 0;
				// Farther than one unit from the reticle, the missile steers at it. Within one
				// unit of a locked reticle, the acceleration is frozen, so a target lost later
				// does not pull the missile back.
				if(distance.sqrMagnitude > 1){
					acceleration.x = targetInfo.transform.position.x - myTransform.position.x;
					acceleration.y = targetInfo.transform.position.y - myTransform.position.y;
					acceleration.Normalize();
					acceleration.x *= force;
					acceleration.y *= force;
				}else if(targetInfo.isTargetLocked())
					accelerationFixed = true;		//Se fija la aceleración
			}
			if(targetInfo.isTargetLocked()){
				tempSpeed = speed;
			}
		}
		
		velocity.x += acceleration.x * Time.deltaTime;
		velocity.y += acceleration.y * Time.deltaTime;
		
		//Rotamos de nuevo si el objetivo ha cambiado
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
		
		//Controlamos si se sale de la pantalla, en tal caso se destruye
		if(controller != null){
			if(controller.checkCompletelyOutSideScreen(this))
				destroy();
		}
	}
	
	/// <summary>
	/// The reticle is destroyed along with the missile so it never outlives it.
	/// </summary>
	public override void destroy(){
		if(targetInfo)
			targetInfo.destroy();
		base.destroy();
	}
	
	public override void OnTriggerEnter(Collider other) {
		// Collisions are ignored while the missile is off screen.
		if(controller != null && controller.checkOutSideScreen(this))
			return;
			
		GameObject colGO = other.gameObject;
		AlienInfo alienInfo = colGO.GetComponent(typeof(AlienInfo)) as AlienInfo;
		if(alienInfo && !alienInfo.isBuildingComposite()){
			alienInfo.hit(damage);
			if(weaponExplosion){
				Transform explosion = instantiate(weaponExplosion).transform;
				Vector3 explosionPosition = explosion.position;
				explosionPosition.x = gameObject.transform.position.x;
				explosionPosition.y = gameObject.transform.position.y;
				explosion.position = explosionPosition;
			}
			destroy();
		}
	}
}
