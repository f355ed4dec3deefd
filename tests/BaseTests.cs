/*
 * Drives the Base scene through Game's text commands and checks the first-run city picker, the
 * Start, Back and Main scene changes, the saved music settings and the daily power and key
 * display. Each test calls Game.Reset first, so no saved value carries over between them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BaseTests
{
    [Fact]
    public void City_choice_is_shown_first_run_saved_on_click_and_named()
    {
        Game.Reset();
        Game.Do("load Base", "wait 0.1");
        // With nothing saved, loading Base by itself leaves CITY at 1 and shows the picker.
        Assert.Equal(1, PlayerPrefs.GetInt("CITY"));
        Assert.NotNull(GameObject.Find("CityPanel"));
        Assert.Equal(1f, Game.Find<Image>("00").color.r);
        // Button names count from 00 while the saved city counts from 1, so clicking 05 stores 6.
        // The old choice 00 then drops to a red of 150/255 while 05 is drawn at full red.
        Game.Do("click 05", "wait 0.5");
        Assert.Equal(6, PlayerPrefs.GetInt("CITY"));
        Assert.Equal("济南市", Game.Text("CityName"));
        Assert.Equal((150 / 255f, 1f), (Game.Find<Image>("00").color.r, Game.Find<Image>("05").color.r));
        // A second load finds CITY already saved and skips the picker.
        Game.Do("load Base", "wait 0.1");
        Assert.Null(GameObject.Find("CityPanel"));
    }

    [Fact]
    public void Level_start_loads_the_saved_city_and_the_named_scenes()
    {
        Game.Reset();
        PlayerPrefs.SetInt("CITY", 12);
        Game.Do("load Base", "wait 0.1", "click Start");
        Assert.Equal("xian", Game.Scene);
        Game.Do("load chengji", "click Back");
        Assert.Equal("Base", Game.Scene);
        // Main passes on to Base by itself within 0.2 seconds.
        Game.Do("load Main", "wait 0.2");
        Assert.Equal("Base", Game.Scene);
    }

    [Fact]
    public void Settings_restore_and_save_the_music()
    {
        Game.Reset();
        PlayerPrefs.SetFloat("AudioMax", 0.3f);
        PlayerPrefs.SetInt("AudioOpen", 1);
        Game.Do("load Base", "wait 0.1");
        var music = Game.Find<AudioSource>("ADS");
        Assert.Equal((0.3f, false, 0.3f), (music.volume, music.isPlaying, Game.Find<Slider>("Volume").value));
        Assert.True(Game.Find<AdsManager>("ADS").bannerShown);
        // With AudioOpen 1 the music starts silent, and it plays once Sound sets AudioOpen to 0.
        // The slider value is written both to AudioMax and to the source's volume.
        Game.Do("click Sound", "slide Volume 0.8");
        Assert.Equal((0, true, "audioOpen"), (PlayerPrefs.GetInt("AudioOpen"), music.isPlaying, Game.Find<Image>("Sound").sprite.name));
        Assert.Equal((0.8f, 0.8f), (PlayerPrefs.GetFloat("AudioMax"), music.volume));
    }

    [Fact]
    public void Daily_power_popup_and_keys_show()
    {
        Game.Reset();
        // An old saved Powertime lets the daily grant set Power to 1000 within 1.1 seconds.
        PlayerPrefs.SetString("Powertime", "2000-01-01");
        PlayerPrefs.SetInt("Key0", 2);
        Game.Do("load Base", "wait 1.1");
        Assert.Equal(1000, PlayerPrefs.GetInt("Power"));
        // A Key0 of 2 shows exactly Key1 and Key2 out of the four key objects.
        Assert.Equal(new[] { "Key1", "Key2" }, Enumerable.Range(1, 4).Select(i => "Key" + i).Where(k => GameObject.Find(k) != null));
        Assert.Null(GameObject.Find("PowerImage"));
        Game.Do("click Power");
        Assert.NotNull(GameObject.Find("PowerImage"));
        // The popup opened by Power is gone again six seconds later.
        Game.Do("wait 6");
        Assert.Null(GameObject.Find("PowerImage"));
    }
}
