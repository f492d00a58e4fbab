/*
 * Debug screen singleton, reached from the main menu's test button, holding five interstitial ad
 * buttons and a back button. Each button is attached under a key matching its field name and then
 * given a click handler. The show button calls AdMobManager.instance.ShowInterstitial directly,
 * the same call ResultUI makes before continuing, so the ad can be checked without finishing a
 * run. The back button leaves through the state machine rather than a controller helper.
 */
using UnityEngine;
using SynoRel.concurrent;
using SynoRel.observable;
using AGUnityEngine.UI;

public class TestScreen : UIPanelElement
{
	private static TestScreen _instance;

    private ButtonElement renewInterstitial = new ButtonElement();
    private ButtonElement loadInterstitial = new ButtonElement();
    private ButtonElement requestInterstitial = new ButtonElement();
    private ButtonElement showInterstitial = new ButtonElement();
    private ButtonElement isInterstitialReady = new ButtonElement();

    private ButtonElement backButton = new ButtonElement();

    private TestScreen() 
	{
        Observable.attachSubMap(this, renewInterstitial, "renewInterstitial");
        renewInterstitial.setLeftClick(() => 
            {
                
            });

        Observable.attachSubMap(this, loadInterstitial, "loadInterstitial");
        loadInterstitial.setLeftClick(() => 
            {
                
            });

        Observable.attachSubMap(this, requestInterstitial, "requestInterstitial");
        requestInterstitial.setLeftClick(() => 
            {
                
            });

        Observable.attachSubMap(this, showInterstitial, "showInterstitial");
        showInterstitial.setLeftClick(() => 
            {
                AdMobManager.instance.ShowInterstitial();
            });

        Observable.attachSubMap(this, isInterstitialReady, "isInterstitialReady");
        isInterstitialReady.setLeftClick(() => 
            {
                
            });

        Observable.attachSubMap(this, backButton, "backButton");
        backButton.setLeftClick(() => 
            {
                // Changes state to MainMenu directly with no parameter, mirroring how MainMenuUI
                // enters Testing.
                MainGameStateController.instance.stateMachine.changeState(MainGameState.MainMenu, null);
            });
	}

	public static TestScreen instance
	{
		get { return _instance ?? (_instance = new TestScreen()); }
	}
}
