/*
 * Tests the static PlayerPrefs wrapper against Unity's PlayerPrefs store. Each test first wipes
 * the store with DeleteAll, so results depend neither on saved data nor on test order. It then
 * calls the wrapper and checks both the returned values and which raw keys exist.
 */
using UnityEngine;
using Xunit;
using static PlayerPrefsWrapper;
using static Xunit.Assert;

namespace Game.Tests;

public class PlayerPrefsWrapperTests
{
    [Fact]
    public void ReadsStoreTheirDefaults()
    {
        PlayerPrefs.DeleteAll();
        Equal(0.6f, GetSFXVolume());
        Equal(0.6f, GetMusicVolume());
        Equal(0f, GetTime());
        False(PromptedForRating());
        False(hasRated());
        // DeleteAll left no keys, so the getters above must have written each default back as they
        // returned it.
        foreach (var key in new[] { "SFX_VOLUME", "MUSIC_VOLUME", "TIME_SINCE_BIRTH", "PROMPTED", "RATED" })
            True(PlayerPrefs.HasKey(key));
        SetSFXVolume(0.2f);
        SetMusicVolume(0.9f);
        SetTime(12.5f);
        Equal(0.2f, GetSFXVolume());
        Equal(0.9f, GetMusicVolume());
        Equal(12.5f, GetTime());
    }

    [Fact]
    public void FlagsAndGameCounter()
    {
        PlayerPrefs.DeleteAll();
        True(isFirstTime());
        False(isFirstTime());
        // A raw stored value of 2 must not read as set, so these flags are not plain nonzero
        // checks.
        PlayerPrefs.SetInt("PROMPTED", 2);
        PlayerPrefs.SetInt("RATED", 2);
        False(PromptedForRating());
        False(hasRated());
        SetPrompted();
        SetRated();
        True(PromptedForRating() && hasRated());
        IncrementGameCounter();
        Equal(1, GetGameCounter());
        IncrementGameCounter();
        Equal(2, GetGameCounter());
        ResetGameCounter();
        Equal(0, GetGameCounter());
    }

    [Fact]
    public void CoinsAndHighestScore()
    {
        PlayerPrefs.DeleteAll();
        False(SpendCurrency(1));
        False(PlayerPrefs.HasKey("TOTAL_COINS"));
        AwardCurrency(5);
        // A negative award lowers the balance: 5 then -1 gives 4. The failed spend of 8 below
        // leaves that balance unchanged.
        AwardCurrency(-1);
        False(SpendCurrency(8));
        Equal(4, GetTotalCoins());
        True(SpendCurrency(4));
        Equal(0, GetTotalCoins());
        True(SetHighestScore(10));
        // A score equal to the stored highest does not count as a new highest score.
        False(SetHighestScore(10));
        Equal(10, GetHighestScore());
    }
}
