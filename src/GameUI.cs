/*
 * In-game HUD singleton. It shows score, coin and difficulty text and a stamina slider, and it has
 * a back button to the main menu and an option button that pauses the game manager and opens
 * DevOptionScreen. The setters write into the panel's keyed values, and DungeonGameState calls
 * ResetUI on each entry to restore the starting readouts.
 */
using UnityEngine;

using SynoRel.observable;
using SynoRel.concurrent;
using AGUnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameUI : UIPanelElement
{
    private static GameUI _instance;

    private ButtonElement backButton = new ButtonElement();

    private const string scoreText = "scoreText";

    private const string coinText = "coinText";
    private const string diffText = "diffText";

    private SliderElement staminaSlider = new SliderElement();

    private ButtonElement optionButton = new ButtonElement();

    private GameUI() 
    {
        Observable.attachSubMap(this, backButton, "backButton");
        backButton.setLeftClick(() => 
        {
            MainGameStateController.instance.gotoMainMenu();
        });

        // The option button is bound under "testButton" and the stamina slider under
        // "climaxSlider"; those keys, not the field names, decide the binding.
        Observable.attachSubMap(this, optionButton,  "testButton");
        optionButton.setLeftClick(() => 
        {
            Debug.Log("Option");
            // Pauses before showing the options, because DevOptionScreen's back button is what
            // sets paused back to false.
            DungeonGameState.instance.gameMain.manager.paused = true;
            DevOptionScreen.instance.showPanel();
        });

        Observable.attachSubMap(this, staminaSlider,  "climaxSlider");
        // Starts the slider at 1, the same value ResetUI restores.
        SetStamina(1);
	}

    public static GameUI instance
    {
        get { return _instance ?? (_instance = new GameUI ()); }
    }

    public void SetScore(int score)
    {
        // Score and coin are stored as strings, while SetDiff stores the float itself.
        this[scoreText] = score.ToString ();
    }

    public void SetCoin(int coin)
    {
        this[coinText] = coin.ToString ();
    }

    public void SetStamina(float val)
    {
        staminaSlider.setSliderValue(val);
    }

    public void ResetUI()
    {
        SetCoin(0);
        SetScore(0);
        SetStamina(1);
    }

    public void SetDiff(float val)
    {
        this[diffText] = val;
    }
}
