/*
 * Sets up the persistent root of the app. The first instance survives scene loads, checks
 * leaderboard login, sets the constructor SchedulerFactory uses, adds UILoader and
 * MainGameStateController to itself and creates a separate object carrying AdMobManager. Start
 * then initializes audio, and pausing flushes stored preferences.
 */
using SynoRel.scheduler;
using AGUnityEngine.scheduler;
using LeaderboardUtility;
using UnityEngine;

/// <summary>
/// Main consides of various Manager until proper FSM will be introduced
/// </summary>
public class Main : MonoBehaviour {
    public static Main instance;

    void Awake () {

        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        } else
        {
            // A duplicate is destroyed before any setup, so the components are never added twice.
            DestroyImmediate(this.gameObject);
            return;
        }

        LeaderboardGetSet.ShouldILogin ();

		// This is set before the components below are added, because AddComponent on an active
		// object runs their Awake at once.
		SchedulerFactory.setConstructor (() => new AGUnityEngine.scheduler.Scheduler());

        this.gameObject.AddComponent<UILoader>();
        this.gameObject.AddComponent<MainGameStateController>();

        GameObject managers = new GameObject("AdMobMananager");
        managers.AddComponent<AdMobManager>();
	}

    void Start()
    {
        AudioController.instance.Initialize();
    }

    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            Debug.Log("App paused");
            // Preferences are written out when the app goes to the background, which keeps saved
            // values if the process is then ended.
            PlayerPrefsWrapper.Flush();

        }
        else
        {
            Debug.Log("App unpaused");
        }
    }
}
