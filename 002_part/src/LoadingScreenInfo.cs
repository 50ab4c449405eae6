/*
 * Widens the loading background horizontally by the camera component's width multiplier, and does
 * nothing if no GameCameraComponent exists; each call multiplies the current scale again.
 */
using UnityEngine;

[System.Serializable]
public class LoadingScreenInfo : MonoBehaviour {

    public Transform background;

    public void stretch() {
        GameCameraComponent cameraComponent = (GameCameraComponent) FindObjectOfType(typeof(GameCameraComponent));
        if (cameraComponent) {
            Vector3 scale = background.localScale;
            scale.x = background.localScale.x * cameraComponent.getWidthMultiplier(26.757812f);
            background.localScale = scale;
        }
    }
}
