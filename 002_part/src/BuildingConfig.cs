/*
 * Runs the timed entry of one alien, either moving it from a start point chosen by
 * buildStartLocation to its final place or parking it and then snapping it there. init records the
 * transform's current world position and z angle as the end state, turns the two step settings
 * into a delay and a duration, moves the alien to its start point and sets the state. update is
 * then called each frame with the same transform. It moves WAITING_TO_BUILD to BUILDING once the
 * delay has passed, and interpolates until READY. Both methods return true only in READY, and
 * READY is never left.
 */
using System;
using UnityEngine;

[Serializable]
public class BuildingConfig
{
    public bool build;
    public BuildStep startStep;
    public BuildStep duration;
    public BuildStartLocation buildStartLocation;
    /// <summary>
    /// Seconds to wait before building starts, taken from getDelay.
    /// </summary>
    private float delay;
    /// <summary>
    /// Build length in seconds, taken from getDuration. It is at least 0.5, so the interpolation
    /// fraction never divides by zero.
    /// </summary>
    private float time;
    private BuildState state;
    /// <summary>
    /// Set in init and reset when building starts, so both the wait and the interpolation count
    /// from the right moment.
    /// </summary>
    private float startTime;
    private Vector2 startPosition;
    private Vector2 endPosition;
    private float startRotation;
    private float endRotation;
    private CompositeAlienInfo composite;
    
    public BuildingConfig()
    {
        this.build = true;
    }
    
    public virtual bool init( CompositeAlienInfo compositeInfo,  Transform alienTransform,  bool globalBuild)
    {
        this.composite = compositeInfo;
        this.endPosition.x = alienTransform.position.x;
        this.endPosition.y = alienTransform.position.y;
        this.endRotation = alienTransform.rotation.eulerAngles.z;
        // The start angle is 0 or 360, whichever is nearer the end angle, so the turn stays within
        // 180 degrees. For example, an end angle of 270 starts at 360 and turns back by 90,
        // instead of starting at 0 and turning forward by 270.
        this.startRotation = (this.endRotation <= 180) ? 0 : 360;
        
        this.delay = getDelay(this.startStep);
        this.time = getDuration(this.duration);
        this.startTime = Time.time;
        
        if(globalBuild)
        {
            if(this.build)
            {
                GameCameraComponent gcc = compositeInfo.getGameCameraComponent();
                // The horizontal start is half the camera's frustum width plus 3, so a width of 20
                // gives x = 13 or -13. The vertical starts below use fixed heights.
                float frustomWidth = gcc.getFrustomWidth()/2.0f + 3;
                
                BuildStartLocation bsl = this.buildStartLocation;
                if(bsl == BuildStartLocation.TOP)
                {
                    startPosition.x = endPosition.x;
                    startPosition.y = 23;
                }
                else if(bsl == BuildStartLocation.BUTTOM)
                {
                    startPosition.x = endPosition.x;
                    startPosition.y = -24;
                }
                else if(bsl == BuildStartLocation.RIGHT)
                {
                    startPosition.x = frustomWidth;
                    startPosition.y = endPosition.y;
                }
                else if(bsl == BuildStartLocation.LEFT)
                {
                    startPosition.x = -frustomWidth;
                    startPosition.y = endPosition.y;
                }
                else if(bsl == BuildStartLocation.TOP_RIGHT)
                {
                    startPosition.x = frustomWidth;
                    startPosition.y = 23;
                }
                else if(bsl == BuildStartLocation.TOP_LEFT)
                {
                    startPosition.x = -frustomWidth;
                    startPosition.y = 23;
                }
                else if(bsl == BuildStartLocation.BUTTOM_RIGHT)
                {
                    startPosition.x = frustomWidth;
                    startPosition.y = -23;
                }
                else if(bsl == BuildStartLocation.BUTTOM_LEFT)
                {
                    startPosition.x = -frustomWidth;
                    startPosition.y = -23;
                }
                
                // With no delay the build starts at once, and the composite's effect is played for
                // the full build duration. Otherwise update starts both when the delay has passed.
                if(this.delay == 0)
                {
                    this.state = BuildState.BUILDING;
                    this.composite.playEffect(this.time);
                }
                else
                {
                    state = BuildState.WAITING_TO_BUILD;
                }
                
                // The move is made in world space, matching endPosition, which was also read in
                // world space.
                Vector3 pos = alienTransform.position;
                pos.x = this.startPosition.x;
                pos.y = this.startPosition.y;
                alienTransform.position = pos;
                
                Quaternion rot = alienTransform.rotation;
                Vector3 euler = rot.eulerAngles;
                euler.z = this.startRotation;
                rot.eulerAngles = euler;
                alienTransform.rotation = rot;
            }
            else 
            {
                // When building is off and there is no delay, the alien stays where it was placed
                // and is ready at once.
                if(this.delay == 0)
                {
                    this.state = BuildState.READY;
                    return true;
                }
                else 
                {
                    // When building is off but there is a delay, the alien is parked at (0, 25)
                    // until update snaps it to its end position.
                    state = BuildState.WAITING_TO_BE_READY;
                    startPosition.x =  0;
                    startPosition.y =  25;
                    
                    Vector3 pos = alienTransform.position;
                    pos.x = this.startPosition.x;
                    pos.y = this.startPosition.y;
                    alienTransform.position = pos;
                }
            }
        }
        else
        {
            // If the caller asks for no building at all, the alien is ready at once in place,
            // whatever its own settings say.
            this.state = BuildState.READY;
            return true;
        }
        // Only the immediate-ready paths return true here; every other path reports readiness
        // later through update.
        return false;
    }
    
    public virtual bool update( Transform alienTransform)
    {
        if(this.state == BuildState.WAITING_TO_BUILD)
        {
            float time = Time.time - this.startTime;
            // The comparison is strict: with a delay of 1, the build starts on the first frame
            // where more than one second has passed.
            if(time > this.delay)
            {
                // Restarting the clock makes the interpolation below start from 0 at the moment
                // building begins.
                this.startTime = Time.time;
                this.state = BuildState.BUILDING;
                this.composite.playEffect(this.time);
            }
        }
        else if(this.state == BuildState.WAITING_TO_BE_READY)
        {
            float time = Time.time - this.startTime;
            if(time > this.delay)
            {
                Vector3 pos = alienTransform.position;
                pos.x = this.endPosition.x;
                pos.y = this.endPosition.y;
                alienTransform.position = pos;
                this.state = BuildState.READY;
            }
        }
        else if(this.state == BuildState.BUILDING)
        {
            // This is the fraction of the build that is done: a time of 2 with 1.5 seconds elapsed
            // gives 0.75. It is clamped to 1 on the final frame, so the alien lands exactly on
            // endPosition.
            float lerp = (Time.time - this.startTime) / this.time;
            if(lerp >= 1)
            {
                lerp = 1;
                this.state = BuildState.READY;
            }
            
            Vector2 start = this.startPosition;
            Vector2 end = this.endPosition;
            
            Vector2 position = Vector2.Lerp(start, end, lerp);
            Vector3 pos = alienTransform.position;
            pos.x = position.x;
            pos.y = position.y;
            alienTransform.position = pos;
            
            // The alien keeps its start angle for the first half of the build and turns during the
            // second half. At lerp 0.75 the rotation factor is (0.75 - 0.5) * 2 = 0.5, which is
            // halfway between the start and end angles.
            float rotation = lerp >= 0.5f ? Mathf.Lerp(this.startRotation, this.endRotation,(lerp - 0.5f)*2) : this.startRotation;
            Quaternion rot = alienTransform.rotation;
            Vector3 euler = rot.eulerAngles;
            euler.z = rotation;
            rot.eulerAngles = euler;
            alienTransform.rotation = rot;
        }
        
        return this.state == BuildState.READY;
    }
    
    /// <summary>
    /// Only the configured settings are copied. Runtime state and the composite reference stay at
    /// their defaults, so the copy needs its own init.
    /// </summary>
    public virtual BuildingConfig clone()
    {
        BuildingConfig ret = new BuildingConfig();
        ret.build = this.build;
        ret.startStep = this.startStep;
        ret.duration = this.duration;
        ret.buildStartLocation = this.buildStartLocation;
        
        return  ret;
    }
    
    /// <summary>
    /// Flips the start side vertically; LEFT and RIGHT are left unchanged.
    /// </summary>
    public virtual void  mirrorX()
    {
        BuildStartLocation buildStartLocation = this.buildStartLocation;
        
        if(buildStartLocation==BuildStartLocation.TOP)
            this.buildStartLocation = BuildStartLocation.BUTTOM;
        else if(buildStartLocation==BuildStartLocation.TOP_RIGHT)
            this.buildStartLocation = BuildStartLocation.BUTTOM_RIGHT;
        else if(buildStartLocation==BuildStartLocation.TOP_LEFT)
            this.buildStartLocation = BuildStartLocation.BUTTOM_LEFT;
        else if(buildStartLocation==BuildStartLocation.BUTTOM)
            this.buildStartLocation = BuildStartLocation.TOP;
        else if(buildStartLocation==BuildStartLocation.BUTTOM_RIGHT)
            this.buildStartLocation = BuildStartLocation.TOP_RIGHT;
        else if(buildStartLocation==BuildStartLocation.BUTTOM_LEFT)
            this.buildStartLocation = BuildStartLocation.TOP_LEFT;
    }
    
    /// <summary>
    /// Flips the start side horizontally; TOP and BUTTOM are left unchanged.
    /// </summary>
    public virtual void  mirrorY()
    {
        BuildStartLocation buildStartLocation = this.buildStartLocation;
        
        if(buildStartLocation==BuildStartLocation.RIGHT)
            this.buildStartLocation = BuildStartLocation.LEFT;
        else if(buildStartLocation==BuildStartLocation.TOP_RIGHT)
            this.buildStartLocation = BuildStartLocation.TOP_LEFT;
        else if(buildStartLocation==BuildStartLocation.TOP_LEFT)
            this.buildStartLocation = BuildStartLocation.TOP_RIGHT;
        else if(buildStartLocation==BuildStartLocation.LEFT)
            this.buildStartLocation = BuildStartLocation.RIGHT;
        else if(buildStartLocation==BuildStartLocation.BUTTOM_RIGHT)
            this.buildStartLocation = BuildStartLocation.BUTTOM_LEFT;
        else if(buildStartLocation==BuildStartLocation.BUTTOM_LEFT)
            this.buildStartLocation = BuildStartLocation.BUTTOM_RIGHT;
    }
    
    /// <summary>
    /// Mirrors across both axes: top and bottom swap, left and right swap, so each corner goes to
    /// the opposite one.
    /// </summary>
    public virtual void  mirrorXY()
    {
        BuildStartLocation buildStartLocation = this.buildStartLocation;
        
        if(buildStartLocation==BuildStartLocation.TOP)
            this.buildStartLocation = BuildStartLocation.BUTTOM;
        else if(buildStartLocation==BuildStartLocation.TOP_RIGHT)
            this.buildStartLocation = BuildStartLocation.BUTTOM_LEFT;
        else if(buildStartLocation==BuildStartLocation.TOP_LEFT)
            this.buildStartLocation = BuildStartLocation.BUTTOM_RIGHT;
        else if(buildStartLocation==BuildStartLocation.BUTTOM)
            this.buildStartLocation = BuildStartLocation.TOP;
        else if(buildStartLocation==BuildStartLocation.BUTTOM_RIGHT)
            this.buildStartLocation = BuildStartLocation.TOP_LEFT;
        else if(buildStartLocation==BuildStartLocation.BUTTOM_LEFT)
            this.buildStartLocation = BuildStartLocation.TOP_RIGHT;
        else if(buildStartLocation==BuildStartLocation.RIGHT)
            this.buildStartLocation = BuildStartLocation.LEFT;
        else if(buildStartLocation==BuildStartLocation.TOP_RIGHT)
            this.buildStartLocation = BuildStartLocation.TOP_LEFT;
        else if(buildStartLocation==BuildStartLocation.TOP_LEFT)
            this.buildStartLocation = BuildStartLocation.TOP_RIGHT;
        else if(buildStartLocation==BuildStartLocation.LEFT)
            this.buildStartLocation = BuildStartLocation.RIGHT;
        else if(buildStartLocation==BuildStartLocation.BUTTOM_RIGHT)
            this.buildStartLocation = BuildStartLocation.BUTTOM_LEFT;
        else if(buildStartLocation==BuildStartLocation.BUTTOM_LEFT)
            this.buildStartLocation = BuildStartLocation.BUTTOM_RIGHT;
    }
    
    /// <summary>
    /// Step n waits (n - 1) * 0.5 seconds, from STEP_1 = 0 up to STEP_12 = 5.5. Any other value
    /// means no delay, so STEP_4 waits 1.5 seconds.
    /// </summary>
    public static float getDelay( BuildStep startStep)
    {
        BuildStep step = startStep;
        if(step==BuildStep.STEP_1)
            return 0;
        else if(step==BuildStep.STEP_2)
            return 0.5f;
        else if(step==BuildStep.STEP_3)
            return 1;
        else if(step==BuildStep.STEP_4)
            return 1.5f;
        else if(step==BuildStep.STEP_5)
            return 2;
        else if(step==BuildStep.STEP_6)
            return 2.5f;
        else if(step==BuildStep.STEP_7)
            return 3;
        else if(step==BuildStep.STEP_8)
            return 3.5f;
        else if(step==BuildStep.STEP_9)
            return 4;
        else if(step==BuildStep.STEP_10)
            return 4.5f;
        else if(step==BuildStep.STEP_11)
            return 5;
        else if(step==BuildStep.STEP_12)
            return 5.5f;
        return 0;
    }
    
    /// <summary>
    /// Step n lasts n * 0.5 seconds, from STEP_1 = 0.5 up to STEP_12 = 6. Any other value falls
    /// back to 0.5, so a build never has zero length.
    /// </summary>
    public static float getDuration( BuildStep duration)
    {
        BuildStep step = duration;
        if(step==BuildStep.STEP_1)
            return 0.5f;
        else if(step==BuildStep.STEP_2)
            return 1;
        else if(step==BuildStep.STEP_3)
            return 1.5f;
        else if(step==BuildStep.STEP_4)
            return 2;
        else if(step==BuildStep.STEP_5)
            return 2.5f;
        else if(step==BuildStep.STEP_6)
            return 3;
        else if(step==BuildStep.STEP_7)
            return 3.5f;
        else if(step==BuildStep.STEP_8)
            return 4;
        else if(step==BuildStep.STEP_9)
            return 4.5f;
        else if(step==BuildStep.STEP_10)
            return 5;
        else if(step==BuildStep.STEP_11)
            return 5.5f;
        else if(step==BuildStep.STEP_12)
            return 6;
        return 0.5f;
    }
}
