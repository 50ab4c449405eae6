/*
 * Routes exit-menu choices: index 0 resumes play through controller, index 1 calls
 * appController.exit, and any other index is ignored.
 */
using UnityEngine;

[System.Serializable]
public class ExitMenu : LevelMenuInfo {

    public override void processInput(int index) {
        switch (index) {
            case 0:
                continuePlaying();
                break;
            case 1:
                exit();
                break;
        }
    }

    public virtual void continuePlaying() {
        controller.continuePlaying();
    }

    public virtual void exit() {
        appController.exit();
    }

    /// <summary>
    /// The back button acts the same as choice 0.
    /// </summary>
    public override void backButtonAction() {
        continuePlaying();
    }
}
