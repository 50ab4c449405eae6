/*
 * Grants this power-up's type to an active fighter that touches it, then removes the object at
 * once.
 */
using UnityEngine;

[System.Serializable]
public class PowerUpInfo : SequenceUnitInfoComponent {
	//VARIABLES PUBLICAS
	public PowerUP type;
	
	public override void OnTriggerEnter(Collider other) {
		GameObject colGO = other.gameObject;
		FighterInfo fighterInfo = colGO.GetComponent(typeof(FighterInfo)) as FighterInfo;
		
		if(fighterInfo && fighterInfo.isActiveInGame()){
			fighterInfo.powerUpTaken(type);
			// The owning sequence unit is only ended while it is still valid.
			if(sequenceUnit != null && sequenceUnit.isValid())
				sequenceUnit.endUnit();
			destroyImmediate();
		}
	}
}
