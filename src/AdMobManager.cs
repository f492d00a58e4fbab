/*
 * Keeps one persistent instance that, in Start, gets the current Android activity through the
 * UnityPlayer class and asks it to show a banner. ShowInterstitial later calls showVideoAd on that
 * same activity, so it relies on Start having run first.
 */
using UnityEngine;
/// <summary>
/// Triggers various Ad events
/// </summary>
public class AdMobManager : MonoBehaviour
{
    public static AdMobManager instance;
    AndroidJavaClass mAndroidJavaClass;
    AndroidJavaObject mAndroidJavaObject;
    float mPoints = 0.0f;

    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        } else
        {
            // A second copy destroys its own GameObject and returns before DontDestroyOnLoad, so
            // only the first instance persists.
            DestroyImmediate(this.gameObject);
            return;
        }

        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        mAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mAndroidJavaObject = mAndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");

        mAndroidJavaObject.Call("showBannerAd");
    }

    public void ShowInterstitial()
    {
        if (PlayerPrefsWrapper.isFirstTime() && PlayerPrefsWrapper.GetGameCounter() < 2)
        {
            return;
        }

        // We don't show if it's too early
        if (PlayerPrefsWrapper.GetGameCounter() < 2)
        {
            return;
        }
        mAndroidJavaObject.Call("showVideoAd");
    }
}
