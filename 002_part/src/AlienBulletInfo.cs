/*
 * Moves alien projectiles each frame and removes them once they leave the play area. Both classes
 * call the base init for position and world direction, then turn the sprite so its local up axis
 * points along the direction of travel. AlienBulletInfo flies straight at a constant speed.
 * AlienGuidedBulletInfo starts at half speed, bends downward under a constant acceleration capped
 * at speed, and re-aims its sprite every frame. Removal uses the controller's off-screen check
 * when a controller is set, otherwise a fixed y limit.
 */
using System;
using UnityEngine;

[Serializable]
public class AlienBulletInfo : AlienWeaponInfo
{
    public AlienBulletInfo()
    {
    }
    
    public override void init (Transform launcherTransform, WeaponConfig config)
    {
        base.init(launcherTransform,config);
        // 57.29578 converts radians to degrees, and negating atan2(x, y) gives the z rotation that
        // turns local up onto direction; for example, direction (1,0) gives -90.
        var angle = - Mathf.Atan2(direction.x, direction.y) * 57.29578f;
        var qRot = myTransform.rotation;
        var v3Rot = qRot.eulerAngles;
        v3Rot.z = angle;
        qRot.eulerAngles = v3Rot;
        myTransform.rotation = qRot;
    }
    
    public override void  Update (){
        // A paused bullet skips the base trail update as well as its movement.
        if(paused)return;
        base.Update();
        var position = myTransform.position;
        position.x = position.x + Time.smoothDeltaTime * direction.x*speed;
        position.y = position.y + Time.smoothDeltaTime * direction.y*speed;
        myTransform.position = position;
        
        
        if(controller){
            if(controller.checkCompletelyOutSideScreen(this)){
                destroy();
            }
        } else {
            if(myTransform.position.y < -30){
                destroy();
            }
        }
    }
}

[Serializable]
public class AlienGuidedBulletInfo : AlienWeaponInfo
{
    public float force;

    private Vector2 velocity;

    private Vector2 acceleration;

    public AlienGuidedBulletInfo()
    {
    }
    
    public override void init (Transform launcherTransform, WeaponConfig config)
    {
        base.init(launcherTransform,config);
        
        // Acceleration points straight down with magnitude force, so the path curves toward
        // negative y.
        acceleration.Set (0, -1.0f * force);
        // Starting at half of speed leaves room to speed up before the cap below; for example,
        // speed 10 along (1,0) starts at velocity (5,0).
        velocity.Set (direction.x * speed /2.0f,direction.y* speed /2.0f);

        var angle = - Mathf.Atan2(direction.x, direction.y) * 57.29578f;
        var qRot = myTransform.rotation;
        var v3Rot = qRot.eulerAngles;
        v3Rot.z = angle;
        qRot.eulerAngles = v3Rot;
        myTransform.rotation = qRot;
    }
    
    public override void  Update (){
        if(paused)return;
        base.Update();
        var position = myTransform.position;
        // Position moves with the velocity from before this frame's acceleration, which is applied
        // just after.
        position.x = position.x + velocity.x * Time.deltaTime;
        position.y = position.y + velocity.y * Time.deltaTime;
        myTransform.position = position;
        
        velocity.x = velocity.x + acceleration.x * Time.deltaTime;
        velocity.y = velocity.y + acceleration.y * Time.deltaTime;

        // Comparing squared lengths avoids a square root, and the clamp limits the magnitude to
        // speed while keeping the heading.
        if(velocity.sqrMagnitude > speed * speed){
            velocity.Normalize ();
            velocity.x = velocity.x * speed;
            velocity.y = velocity.y * speed;
        }
        
        var angle = - Mathf.Atan2(velocity.x, velocity.y) * 57.29578f;
        var qRot = myTransform.rotation;
        var v3Rot = qRot.eulerAngles;
        v3Rot.z = angle;
        qRot.eulerAngles = v3Rot;
        myTransform.rotation = qRot;
        
        if(controller){
            if(controller.checkCompletelyOutSideScreen(this)){
                destroy();
            }
        } else {
            if(myTransform.position.y < -30){
                destroy();
            }
        }
    }
}
