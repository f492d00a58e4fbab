/*
 * Unity component whose Awake loads the UI root from resources. It then loads each panel by path
 * and attaches it to the UI object's singleton, so the game states can show and hide those panels
 * later.
 */
using UnityEngine;

public class UILoader : MonoBehaviour {
	
	void Awake () {
        AGUnityEngine.UIController.instance.loadRoot("UI/UI Parent");

        // Each panel is loaded before attachUI is called. The name passed to attachUI is the last
        // segment of the loaded path, so renaming a panel means changing both strings.
        AGUnityEngine.UIController.instance.loadPanel("UI/MainMenuUI");
        AGUnityEngine.UIController.instance.attachUI("MainMenuUI", MainMenuUI.instance);

        AGUnityEngine.UIController.instance.loadPanel("UI/TutorialUI");
        AGUnityEngine.UIController.instance.attachUI("TutorialUI", TutorialUI.instance);
        
        AGUnityEngine.UIController.instance.loadPanel("UI/GameUI");
        AGUnityEngine.UIController.instance.attachUI("GameUI", GameUI.instance);

        AGUnityEngine.UIController.instance.loadPanel("UI/ResultUI");
        AGUnityEngine.UIController.instance.attachUI("ResultUI", ResultUI.instance);

        AGUnityEngine.UIController.instance.loadPanel("UI/HighscoreScreen");
        AGUnityEngine.UIController.instance.attachUI("HighscoreScreen", HighscoreScreen.instance);

        AGUnityEngine.UIController.instance.loadPanel("UI/DevOptionScreen");
        AGUnityEngine.UIController.instance.attachUI("DevOptionScreen", DevOptionScreen.instance);

        AGUnityEngine.UIController.instance.loadPanel("UI/TestScreen");
        AGUnityEngine.UIController.instance.attachUI("TestScreen", TestScreen.instance);
    }
}
