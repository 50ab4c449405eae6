/*
 * Serializable group of scene object references with no logic of its own.
 */
using UnityEngine;

[System.Serializable]
public class LevelsMenuWorldObjects {
	
	public GameObject menuGO;
	public GameObject planet;
	public GameObject flash;
	public GameObject textButton;
	public GameObject freeText;
	public GameObject text;
	public GameObject gaurdsGroup;
	public GameObject[] gaurds;
	
}
