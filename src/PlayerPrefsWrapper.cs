using UnityEngine;


/*
 * Saves and flushes player preferences. Wrapper to avoid
 * potential errors that may occur*/

public class PlayerPrefsWrapper
{
    // Volume Levels, Default = 0.6
    private const float defaultVolume = 0.6f;
    private const string SFX_VOL = "SFX_VOLUME";
    private const string MUSIC_VOL = "MUSIC_VOLUME";

    // Game Counter
    private const string FIRSTTIMEFLAG = "FIRSTTIME";
    private const string TIME = "TIME_SINCE_BIRTH";
    private const string GAME_COUNTER = "GAME_COUNTER";
    private const string PROMPTED = "PROMPTED";
    private const string RATED = "RATED";

    // Total Coins
    private const string TOTAL_COINS = "TOTAL_COINS";

    // Highest Score
    private const string HIGHEST_SCORE = "HIGHEST_SCORE";
    

    /// <summary>
    /// Set SFX volume to the passed in value
    /// </summary>
    public static void SetSFXVolume(float val)
    {
        PlayerPrefs.SetFloat(SFX_VOL, val);
    }

    /// <summary>
    /// Return the SFX volume right now. If it hasn't been set,
    /// we want to set it to a default value and return that
    /// </summary>
    public static float GetSFXVolume()
    {
        // Reading writes the 0.6 default when the key is missing, so a later read sees it as set.
        if (!PlayerPrefs.HasKey(SFX_VOL))
        {
            PlayerPrefs.SetFloat(SFX_VOL, defaultVolume);
        }
        
        return PlayerPrefs.GetFloat(SFX_VOL);
    }

    /// <summary>
    /// Set the BGM volume to passed in value
    /// </summary>
    public static void SetMusicVolume(float val)
    {
        PlayerPrefs.SetFloat(MUSIC_VOL, val);
    }

    /// <summary>
    /// Return current Music/BGM volume. If it hasn't been set,
    /// we want to set it to a default value and return that.
    /// </summary>
    public static float GetMusicVolume()
    {
        if (!PlayerPrefs.HasKey(MUSIC_VOL))
        {
            PlayerPrefs.SetFloat(MUSIC_VOL, defaultVolume);
        }
        
        return PlayerPrefs.GetFloat(MUSIC_VOL);
    }

    /// <summary>
    /// Check whether is the player has played the game
    /// before or not.
    /// </summary>
    public static bool isFirstTime()
    {
        // The first call stores the flag and returns true; every later call returns false, so only
        // one caller ever sees true.
        if (PlayerPrefs.HasKey(FIRSTTIMEFLAG))
            return false;

        PlayerPrefs.SetInt(FIRSTTIMEFLAG, 1);
        return true;
    }

    /*
     * Epoch Time
     */
    public static void SetTime(float time)
    {
        PlayerPrefs.SetFloat(TIME, time);
    }

    public static float GetTime()
    {
        // Check if time has been written before. If it hasn't
        // set it to 0 as default and return that instead of
        // return invalid time down the road
        if (PlayerPrefs.HasKey(TIME))
            return PlayerPrefs.GetFloat(TIME);

        // Recursion ends after one step because the key now exists.
        PlayerPrefs.SetFloat(TIME, 0);
        return GetTime();
    }

    /*
     * Game Counter
     */ 
    public static void IncrementGameCounter()
    {
        // A missing counter starts at 0, so the first increment stores 1.
        int gameCounter = GetGameCounter();
        ++gameCounter;
        PlayerPrefs.SetInt(GAME_COUNTER, gameCounter);
    }

    public static int GetGameCounter()
    {
        if (!PlayerPrefs.HasKey(GAME_COUNTER))
        {
            PlayerPrefs.SetInt(GAME_COUNTER, 0);
        }

        return PlayerPrefs.GetInt(GAME_COUNTER);
    }

    /// <summary>
    /// Only for debugging purposes
    /// </summary>
    public static void ResetGameCounter()
    {
        PlayerPrefs.SetInt(GAME_COUNTER, 0);
    }


    /*
     * Game Rating
     */ 
    public static bool PromptedForRating()
    {
        // Only the value 1 counts as prompted; a missing key is stored as 0.
        if (!PlayerPrefs.HasKey(PROMPTED))
        {
            PlayerPrefs.SetInt(PROMPTED, 0);
        }

        return PlayerPrefs.GetInt(PROMPTED) == 1;
    }

    public static void SetPrompted()
    {
        PlayerPrefs.SetInt(PROMPTED, 1);
    }

    public static bool hasRated()
    {
        // Only the value 1 counts as rated; a missing key is stored as 0.
        if (!PlayerPrefs.HasKey(RATED))
        {
            PlayerPrefs.SetInt(RATED, 0);
        }

        return PlayerPrefs.GetInt(RATED) == 1;
    }

    public static void SetRated()
    {
        PlayerPrefs.SetInt(RATED, 1);
    }


    /*
     * Virtual Coins
     */
    public static void AwardCurrency(int coin)
    {
        int totalCoins = GetTotalCoins();
        // The sum is not range-checked, so a negative argument reduces the total.
        totalCoins += coin;                             // level up or daily reward bonus
        PlayerPrefs.SetInt(TOTAL_COINS, totalCoins);
    }

    public static bool SpendCurrency(int toSpend)
    {
        // With no stored total the spend is refused without creating the key.
        if (!PlayerPrefs.HasKey(TOTAL_COINS))
            return false;

        int totalCoins = PlayerPrefs.GetInt(TOTAL_COINS);
        totalCoins -= toSpend;                          // used to purchase power up

        // A spend larger than the balance is refused and the total stays unchanged; with 5 coins
        // spending 8 returns false.
        if (totalCoins < 0)
            return false;

        PlayerPrefs.SetInt(TOTAL_COINS, totalCoins);
        return true;
    }

    public static int GetTotalCoins()
    {
        if (!PlayerPrefs.HasKey(TOTAL_COINS))
        {
            PlayerPrefs.SetInt(TOTAL_COINS, 0);
        }

        return PlayerPrefs.GetInt(TOTAL_COINS);
    }

    /*
     * Highscore
     */
    public static bool SetHighestScore(int score)
    {
        if (score <= GetHighestScore())
            return false;

        PlayerPrefs.SetInt(HIGHEST_SCORE, score);
        return true;
    }

    /// <summary>
    /// Get the highest score stored so far.
    /// </summary>
    public static int GetHighestScore()
    {
        if (!PlayerPrefs.HasKey(HIGHEST_SCORE))
        {
            PlayerPrefs.SetInt(HIGHEST_SCORE, 0);
        }

        return PlayerPrefs.GetInt(HIGHEST_SCORE);
    }

    public static void Flush()
    {
        // Setters here only change values in memory; call this to write them to disk.
        PlayerPrefs.Save();
    }
}
