/*
 * Runs the end-story screen. reset moves the shared game camera back to z -300 and sets its
 * background to (15, 0, 25) out of 255. It also hides every listed object, places the continue
 * button, and plays the audio when music is on. Update advances a timer and switches each object
 * on once its startTime is reached, so the objects appear in sequence. Input index 0 or the back
 * button ends the story through worldEndAnimation(4), and clean returns the camera to z -150 with
 * a black background.
 */
using System;
using UnityEngine;
[Serializable]
public class EndStoryController : StartMenuInfo
{
	public ESActivateObject[] activateObjects;
	public UnityEngine.Transform continueButton;
	public ControlPosition continueButtonPosition;
	/// <summary>
	/// Seconds since the last reset, compared against each object's startTime.
	/// </summary>
	private float time;
	public override void reset(InfoComponent original)
	{
        base.reset(original);
		GameCameraComponent gameCameraComponent = startMenuController.getGameCameraComponent();
		Vector3 position = gameCameraComponent.camera.transform.position;
		position.z = -300f;
		gameCameraComponent.camera.transform.position = position;
		UnityEngine.Color backgroundColor = gameCameraComponent.camera.backgroundColor;
		backgroundColor.r = 15 / 255.0f;
		gameCameraComponent.camera.backgroundColor = backgroundColor;
		UnityEngine.Color backgroundColor2 = gameCameraComponent.camera.backgroundColor;
		backgroundColor2.g = 0;
		gameCameraComponent.camera.backgroundColor = backgroundColor2;
		UnityEngine.Color backgroundColor3 = gameCameraComponent.camera.backgroundColor;
		backgroundColor3.b = 25 / 255.0f;
		gameCameraComponent.camera.backgroundColor = backgroundColor3;
		this.time = 0;
		// Puts the button at its configured control position while keeping its current z.
		continueButton.transform.position = this.startMenuController.getGameCameraComponent().getControlPositionVector(this.continueButtonPosition, continueButton.transform.position.z);
		for (int i = 0; i < this.activateObjects.Length; i++)
		{
			// Hidden here so Update can reveal them by time; a startTime of 0 or less shows on the
			// first Update.
			this.activateObjects[i].@object.SetActive(false);
		}
		if (this.appController.isMusicOn())
		{
			this.audio.Play();
		}
	}

    public override void clean()
	{
		GameCameraComponent gameCameraComponent = this.startMenuController.getGameCameraComponent();
		Vector3 position = gameCameraComponent.camera.transform.position;
		position.z = -150f;
		gameCameraComponent.camera.transform.position = position;
		gameCameraComponent.camera.backgroundColor = Color.black;
	}
	public override void processInput(int index)
	{
		if (index == 0)
		{
			this.mainMenu();
		}
	}
	public override void Update()
	{
		base.Update();
		this.time += Time.deltaTime;
		for (int i = 0; i < this.activateObjects.Length; i++)
		{
			// Already active objects are skipped. One is shown once time reaches startTime: a
			// startTime of 2.5 appears on the first frame at or after 2.5 seconds.
			if (!activateObjects[i].@object.activeInHierarchy && !(time < activateObjects[i].startTime))
			{
				this.activateObjects[i].@object.SetActive(true);
			}
		}
	}
	public virtual void mainMenu()
	{
		this.audio.Stop();
		this.startMenuController.worldEndAnimation (4);
	}
	public override void backButtonAction()
	{
		this.mainMenu();
    }
}
