using UnityEngine;
using System.Collections;

[System.Serializable]
public class RocketRainInfo : InfoComponent {
	//CADENAS A USAR EN EL CODIGO
	private const string DESTROY_SEQUENCE_ROUTINE = "destroySequenceRoutine";
	private const string SMOKE = "smoke";
	
	//VARIABLES PUBLICAS
	public float life;
	public float speed;
	public float force;
	public GameObject weaponExplosion;
	public float destroyTime;
	
	//VARIABLES PRIVADAS
	private Transform alienTarget;
	private Vector2 direction;
	private Vector2 velocity;
	private Vector2 acceleration;
	private Controller controller;
	private int alienInfoId;
	private bool destroySequenceActivated;
	
	public override void reset (InfoComponent original){
		base.reset(original);
		RocketRainInfo rocketRainInfo = original as RocketRainInfo;
		// life counts down each frame, so it is copied back from the pooled original on every
		// reuse.
		life = rocketRainInfo.life;
		controller = poolComponent.getController();
		// -1 means no target was assigned, and any alien touched will be hit.
		alienInfoId = -1;
		destroySequenceActivated = false;
	}
	
	public virtual void init(Transform startPosition, Transform alienInfoTarget) {
		alienTarget = alienInfoTarget;
		// The target's instance id is stored so a collision is accepted only for that alien and
		// not others the rocket passes through.
		alienInfoId = alienTarget.gameObject.GetInstanceID();
		
		//Posición inicial
		Vector3 position = myTransform.position;
		position.x = startPosition.position.x;
		position.y = startPosition.position.y;
		myTransform.position = position;
		
		//Dirección inicial
		direction.x = alienTarget.position.x - myTransform.position.x;
		direction.y = alienTarget.position.y - myTransform.position.y;
		direction.Normalize();
		// The rocket starts at a fifth of its top speed and accelerates toward the target.
		velocity = direction * (speed / 5);		//Empieza más lento 
		
		//Rotamos
		float angle = -Mathf.Atan2(direction.x, direction.y) * Mathf.Rad2Deg;
		Vector3 eulerAngles = myTransform.rotation.eulerAngles;
		eulerAngles.z = angle;
		myTransform.rotation = Quaternion.Euler(eulerAngles);
		
		//Activamos el renderer y los efectos
		renderer.enabled = true;
		foreach (Transform child in myTransform){
			if(child.name.Equals(SMOKE))
			    child.particleSystem.Play();
		}
	}
	
	public override void clean (){
		base.clean();
		alienTarget = null;
		controller = null;
		
		//Desactivamos el fuego de la cohete, si tenía
		foreach (Transform child in myTransform)
			if(child.name.Equals(SMOKE))
		    	child.particleSystem.Stop();
	}

	public override void Update (){
		if(paused)
			return;
		
		//Controlamos la vida
		life -= Time.deltaTime;
		// The rocket can expire mid-flight, unless it is already fading out; the explosion is
		// placed at the rocket's x and y, keeping the prefab's own z.
		if(life < 0 && !destroySequenceActivated){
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
		Vector3 position = myTransform.position;
		position.x += velocity.x * Time.deltaTime;
		position.y += velocity.y * Time.deltaTime;
		myTransform.position = position;

		//Si ha tocado algún enemigo se desplaza hacia su centro de masas
		if(alienTarget && alienTarget.gameObject.activeInHierarchy){
			direction.x = alienTarget.position.x - myTransform.position.x;
			direction.y = alienTarget.position.y - myTransform.position.y;
			direction.Normalize();
		}
		
		acceleration = direction * force;
		velocity += acceleration * Time.deltaTime;
		
		
		//Rotamos
		float angle = -Mathf.Atan2(velocity.x, velocity.y) * Mathf.Rad2Deg;
		Vector3 eulerAngles = myTransform.rotation.eulerAngles;
		eulerAngles.z = angle;
		myTransform.rotation = Quaternion.Euler(eulerAngles);
		
		//Controlamos la velocidad
		if(velocity.sqrMagnitude > speed * speed){
			velocity.Normalize();
			velocity.x *= speed;
			velocity.y *= speed;
		}
		
		//Controlamos si se sale de la pantalla, en tal caso se destruye
		if(controller != null){
			// Leaving the screen starts the destroy sequence rather than destroying at once, so
			// the smoke can fade.
			if(!destroySequenceActivated && controller.checkCompletelyOutSideScreen(this))
				activateDestroySequence();
		}
	}
	
	public override void OnTriggerEnter(Collider other) {
		//No comprobamos el OnTrigger si la secuencia de destrucción está activada
		if(!destroySequenceActivated){
			// Hits are ignored while the rocket is off screen.
			if(controller != null && controller.checkOutSideScreen(this))
				return;
			
			AlienInfo alienInfo = other.gameObject.GetComponent(typeof(AlienInfo)) as AlienInfo;
			if(alienInfo && !alienInfo.isBuildingComposite()){
				if(alienInfoId == -1){
					alienInfo.hit(-1);
					activateDestroySequence();
				}else if(alienInfo.gameObject.GetInstanceID() == alienInfoId){
					alienInfo.hit(-1);
					activateDestroySequence();
				}
			}
		}
	}
	
	public virtual void activateDestroySequence(){
		destroySequenceActivated = true;
		StartCoroutine(DESTROY_SEQUENCE_ROUTINE);
	}
	
	/// <summary>
	/// The rocket is hidden and its smoke stopped, then it waits destroyTime before returning to
	/// the pool so live particles can finish.
	/// </summary>
	public virtual IEnumerator destroySequenceRoutine() {
		renderer.enabled = false;
		foreach (Transform child in myTransform){
			if(child.name.Equals(SMOKE))
		    	child.particleSystem.Stop();
		}
		
		yield return new WaitForSeconds(destroyTime);
		destroy();
	}
}
