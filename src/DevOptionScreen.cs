/*
 * Builds a singleton panel of tuning controls, created on first access. Five sliders feed mapped
 * multipliers into DifficultyModifiers.instance and MathFap.climbSpeedModifier, two toggles set
 * GameStandard's death flags, and a back button closes the panel. Each control is bound to the
 * panel with Observable.attachSubMap under a string key and then given its callback. GameUI's
 * option button pauses the game manager before opening this panel, and the back button here clears
 * that pause, so the two must stay paired.
 */
using UnityEngine;

using SynoRel.observable;
using SynoRel.concurrent;
using AGUnityEngine.UI;
using UnityEngine.SceneManagement;

public class DevOptionScreen : UIPanelElement
{
	/// <summary>
	/// Backing field for instance; it stays null until the first access to instance.
	/// </summary>
	private static DevOptionScreen _instance;

    private SliderElement climaxSlider = new SliderElement();
    /// <summary>
    /// Key in each slider's map that receives the mapped value, so the label shows the multiplier
    /// actually applied rather than the raw slider position.
    /// </summary>
    private const string sliderValueText = "valueText";

    private SliderElement climaxDecaySlider = new SliderElement();
    private SliderElement coinPerSecond = new SliderElement();
    private SliderElement scorePerSecond = new SliderElement();
    private SliderElement diffModifier = new SliderElement();
    private ToggleElement deathOnClimax = new ToggleElement();
    private ToggleElement deathOnTurnOff = new ToggleElement();
    private ButtonElement backButton = new ButtonElement();

	/// <summary>
	/// Private so that instance is the only way to get the panel; all binding and callbacks are
	/// wired once, here.
	/// </summary>
	private DevOptionScreen() 
	{
        Observable.attachSubMap(this, climaxSlider, "climaxPerSecond");
        climaxSlider.setSliderValue(DifficultyModifiers.defaultModifier);
        climaxSlider.onSliderChanged = 
            val => 
            {
                // Raw values below 1 pass through and values from 1 up are squared: 0.5 stays 0.5
                // and 2 becomes 4, while 1 maps to 1 from both branches, so the curve has no jump.
                // The same mapping is repeated in the four sliders below, so change them together
                // to keep the controls consistent.
                float actualVal = val < 1 ? val : Mathf.Pow(val, 2);
                DifficultyModifiers.instance.ModifyStaminaCost(actualVal);
                climaxSlider[sliderValueText] = actualVal;
            };

        Observable.attachSubMap(this, climaxDecaySlider, "climaxDecay");
        climaxDecaySlider.setSliderValue(DifficultyModifiers.defaultModifier);
        climaxDecaySlider.onSliderChanged = 
            val => 
            {
                float actualVal = val < 1 ? val : Mathf.Pow(val, 2);
                DifficultyModifiers.instance.ModifyStaminaRegen(actualVal);
                climaxDecaySlider[sliderValueText] = actualVal;
            };

        Observable.attachSubMap(this, coinPerSecond, "coinPerSecond");
        coinPerSecond.setSliderValue(DifficultyModifiers.defaultModifier);
        coinPerSecond.onSliderChanged = 
            val => 
            {
                float actualVal = val < 1 ? val : Mathf.Pow(val, 2);
                DifficultyModifiers.instance.ModifyCoinPerSecond(actualVal);
                coinPerSecond[sliderValueText] = actualVal;
            };

        Observable.attachSubMap(this, scorePerSecond, "scorePerSecond");
        scorePerSecond.setSliderValue(DifficultyModifiers.defaultModifier);
        scorePerSecond.onSliderChanged = 
            val => 
            {
                float actualVal = val < 1 ? val : Mathf.Pow(val, 2);
                DifficultyModifiers.instance.ModifyScorePerSecond(actualVal);
                scorePerSecond[sliderValueText] = actualVal;
            };

        Observable.attachSubMap(this, diffModifier, "diffModifier");
        diffModifier.setSliderValue(DifficultyModifiers.defaultModifier);
        diffModifier.onSliderChanged = 
            val => 
            {
                float actualVal = val < 1 ? val : Mathf.Pow(val, 2);
                // Unlike the other sliders, this one writes a static field directly instead of
                // calling a DifficultyModifiers method.
                MathFap.climbSpeedModifier = actualVal;
                diffModifier[sliderValueText] = actualVal;
            };

        Observable.attachSubMap(this, deathOnClimax, "deathOnClimax");
        deathOnClimax.onToggle =
            b => 
            {
                Debug.Log("deathOnClimax: "+b);
                // The flag is static and global, and nothing in this panel resets it on close, so
                // it stays in effect for later runs until toggled again.
                GameStandard.deathOnClimax = b;
            };

        Observable.attachSubMap(this, deathOnTurnOff, "deathOnTurnOff");
        deathOnTurnOff.onToggle =
            b =>
            {
                Debug.Log("deathOnTurnOff: " + b);
                GameStandard.deathOnTurnOff= b;
            };

        Observable.attachSubMap(this, backButton, "backButton");
        // Reaches the manager through DungeonGameState.instance.gameMain, which is set only after
        // the Game scene finishes loading and is cleared again in onExit.
        backButton.setLeftClick(() => {
            hidePanel();
            DungeonGameState.instance.gameMain.manager.paused = false;
        });
	}

	public static DevOptionScreen instance
	{
		get { return _instance ?? (_instance = new DevOptionScreen()); }
	}

	private void Init() 
	{
        
	}
}
