/*
 * Creates pooled objects by cloning a config's prefab, giving each clone the pool index and a
 * per-factory id. When the config manages depth, it also pins the clone's z. With a fixed z every
 * clone gets the same value; otherwise clones cycle through evenly spaced z slots between minZ and
 * maxZ.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PrefabPoolObjectFactory : PoolObjectFactory
{
	public PrefabPoolObjectFactory(PoolConfig poolConfig, int index)
	{
		this.poolConfig = poolConfig;
		this.index = index;
		
		if (poolConfig.manageZ && !(poolConfig.fixZ))
		{
			// Cycling starts 0.1 above minZ.
			currentZ = poolConfig.minZ + 0.1f;
		}
	}
	
	public virtual object createObject()
	{
		GameObject go;
		go = ((GameObject)(UnityEngine.Object.Instantiate(poolConfig.prefab, poolConfig.prefab.transform.position, Quaternion.identity)));
		
		var info = PoolComponent.getInfo(go);
		info.setIndex(index);
		// Ids count up from 1 for each factory.
		info.setId(this.idCounter += 1);
		
        if (poolConfig.manageZ) {
            if (poolConfig.fixZ) {
                info.setFixZ(true, poolConfig.z);
            } else {
                info.setFixZ(true, currentZ);
                // Each clone's slot is depth plus 0.1 wide; the slot wraps when the next one would
                // pass maxZ minus depth. Example: minZ 0, maxZ 1 and depth 0.2 give 0.1, 0.4, 0.7,
                // then 0.1 again.
                currentZ += poolConfig.depth + 0.1f;
                if (! ((currentZ < (poolConfig.maxZ - poolConfig.depth))))
                {
                    currentZ = poolConfig.minZ + 0.1f;
                }
            }
        }
		return go;
	}
	
	public virtual void  destroy(object @object)
	{
		UnityEngine.Object.Destroy((@object as UnityEngine.Object));
	}
	
	public PoolConfig poolConfig;
	
	public int index;
	
	public float currentZ;
	
	private int idCounter;
	
}
