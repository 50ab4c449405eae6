/*
 * Base for level menus. reset finds the scene's Controller and keeps it for subclasses, and clean
 * drops it.
 */
using UnityEngine;

[System.Serializable]
public class LevelMenuInfo : MenuInfo
{
  protected Controller controller;
  
  override public void reset(InfoComponent original) {
    base.reset(original);
    controller = (Controller)FindObjectOfType(typeof(Controller));
  }
  
  override public void clean() {
    controller = null;
  }
}
