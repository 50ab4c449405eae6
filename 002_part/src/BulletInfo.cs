using UnityEngine;

[System.Serializable]
public class BulletInfo : WeaponInfo {
	
	public override void init(int _damage, Vector3 launcherPosition, WeaponConfig config){
		base.init(_damage, launcherPosition, config);
		float angle = -Mathf.Atan2(direction.x, direction.y) * Mathf.Rad2Deg;
		Vector3 eulerAngles = myTransform.rotation.eulerAngles;
		eulerAngles.z = angle;
		myTransform.rotation = Quaternion.Euler(eulerAngles);
	}
	
	// Update is called once per frame
	public override void Update () {
		if(paused)
			return;
		Vector3 position = myTransform.position;
		// Bullets fly straight along the launcher direction with no steering.
		position.x = position.x + Time.deltaTime * direction.x * speed;
		position.y = position.y + Time.deltaTime * direction.y * speed;
		myTransform.position = position;
		
		//Controlamos si se sale de la pantalla, en tal caso se destruye
		if(controller != null){
			if(controller.checkCompletelyOutSideScreen(this))
				destroy();
		}
	}
	
	public override void OnTriggerEnter(Collider other) {
		//Controlamos que esté dentro de la pantalla
		if(controller != null && controller.checkOutSideScreen(this))
			return;
		GameObject colGO = other.gameObject;
		AlienInfo alienInfo = colGO.GetComponent(typeof(AlienInfo)) as AlienInfo;
		
		// A bullet hits only one non-building alien, then returns to the pool.
		if(alienInfo && !alienInfo.isBuildingComposite()){
			alienInfo.hit(damage);
			destroy();
		}
	}
}
