/*
 * Tutorial panel singleton shown before a run. Selecting the backPanel element starts the game
 * through MainGameStateController.gotoGame.
 */
using UnityEngine;
using SynoRel.observable;
using SynoRel.concurrent;
using AGUnityEngine.UI;

public class TutorialUI : UIPanelElement
{
	private static TutorialUI _instance;

    private SelectableElement backPanel = new SelectableElement();
   
    private TutorialUI() 
	{
        Observable.attachSubMap(this, backPanel, "backPanel");

        // This is the panel's only way forward; it has no back button.
        backPanel.setSelectCallback(() => 
            {
                // play
                MainGameStateController.instance.gotoGame();
            });
	}

	public static TutorialUI instance
	{
		get { return _instance ?? (_instance = new TutorialUI()); }
	}
}
