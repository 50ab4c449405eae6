/*
 * Base for menus shown over a paused level. It keeps its own clock from Time.realtimeSinceStartup,
 * which keeps running whatever Time.timeScale is. Each Update sets every child Animation state to
 * that clock.
 */
using UnityEngine;

[System.Serializable]
public class PausedLevelMenuInfo : LevelMenuInfo
{
  public GameObject help;
  protected float startTime;
  protected float time;
  protected float dtTime;
	
	override public void reset(InfoComponent original)
	{
    base.reset(original);
    GameCameraComponent cameraComp = (GameCameraComponent)FindObjectOfType(typeof(GameCameraComponent));
    help.transform.position = cameraComp.getControlPositionVector(controller.weaponsConfig.helpButtonPosition, help.transform.position.z);
    startTime = Time.realtimeSinceStartup;
    time = 0;
    dtTime = 0;
  }
  override public void Update() {
    base.Update();
    // dtTime first holds the previous time and then becomes the real-time delta since the last
    // Update.
    dtTime = time;
    time = Time.realtimeSinceStartup - startTime;
    dtTime = time - dtTime;
    // Child animations are searched again on every frame.
    Component[] animations = gameObject.GetComponentsInChildren(typeof(Animation));
    for(var i = 0; i < animations.Length; i++)
    {
      var anim = animations[i] as Animation;
      foreach(AnimationState animState in anim)
      {
        animState.time = time;
      }
    }
  }
}
