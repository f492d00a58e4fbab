/*
 * Main menu singleton. Play leads to the tutorial, highscore leads to the leaderboard screen, and
 * the test button goes straight to the Testing state; the menu also shows the application version.
 */
using UnityEngine;
using SynoRel.observable;
using SynoRel.concurrent;
using AGUnityEngine.UI;

public class MainMenuUI : UIPanelElement
{
	private static MainMenuUI _instance;


    private ButtonElement playButton = new ButtonElement();
    private ButtonElement highscoreButton = new ButtonElement();
    private ButtonElement testButton = new ButtonElement();

    private const string verText = "verText";

    private MainMenuUI() 
	{
		Observable.attachSubMap(this, playButton, "playButton");
        Observable.attachSubMap(this, highscoreButton, "highscoreButton");

        playButton.setLeftClick(play);
        highscoreButton.setLeftClick(highscore);

        Observable.attachSubMap(this, testButton, "testButton");
        testButton.setLeftClick(() => 
        {
            // Unlike the other buttons, which use MainGameStateController helpers, this changes
            // state directly and passes no parameter.
            MainGameStateController.instance.stateMachine.changeState(MainGameState.Testing, null);
        });

        // Written once, in the constructor, since the singleton is built only once.
        this[verText] = Application.version;
	}

	public static MainMenuUI instance
	{
		get { return _instance ?? (_instance = new MainMenuUI()); }
	}


    private void play()
    {
        Debug.Log("Play");
        MainGameStateController.instance.gotoTutorial();
    }

    private void highscore()
    {
        Debug.Log("Highscore");
        MainGameStateController.instance.gotoHighscores();
    }
}
