/*
 * Drives the menu and selection scenes through the SceneTest helpers and checks what the scripts
 * print, which scene is current, and how objects are placed or scaled after simulated time. Each
 * test builds or loads a scene, advances frames with Engine.Step or Engine.Run, and taps objects
 * at their positions. Printed output collects over the whole test, so the ad tests split it into
 * lines and compare the full ordered sequence, and any extra printed call fails them.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void Main_menu_calls_chartboost_and_play_loads_the_selection_keeping_the_music()
    {
        Scenes.Build("1_Scene");
        // One step runs the scene's start-up code, which prints the ad call checked next.
        Engine.Step();
        Assert.Contains("DorbeVan.ShowChartboost", output.ToString());
        GameObject music = Find("bg_sound");

        Tap("play");

        Assert.Equal("selection_scene", Scenes.current);
        // Assert.True on a GameObject uses Unity's implicit bool, which is false once the object
        // is destroyed; Assert.Same then shows the music object lived through the load and was not
        // replaced by a new one.
        Assert.True(music);
        Assert.Same(music, Find("bg_sound"));
        // Find returning nothing for main_scene shows the menu scene's objects are gone after the
        // load.
        Assert.False(Find("main_scene"));
    }

    [Fact]
    public void Store_button_opens_its_link()
    {
        Scenes.Build("1_Scene");
        Engine.Step();

        Tap("more_games");

        Assert.Equal("https://play.google.com/store/apps/details?id=com.examplegames.farmtown", Application.openedURL);
    }

    [Fact]
    public void Ads_take_the_first_true_flag_show_both_interstitials_and_ask_for_the_next_two_seconds_later()
    {
        ShowAdsss ads = new GameObject("ads", typeof(AdmobScript), typeof(ShowAdsss)).GetComponent<ShowAdsss>();
        // With left_bottom, top_center and hide all true, the expected lines hold BottomLeft only,
        // so left_bottom is taken over the other two; unity and android add the two interstitial
        // lines.
        ads.left_bottom = ads.top_center = ads.hide = ads.unity = ads.android = true;

        // 1.9 seconds stops just short of two seconds, so the follow-up request must not be
        // printed yet; the exact array match fails on any extra line.
        Engine.Run(1.9f);

        Assert.Equal(new[] { "TeldetixAli.ShowAddBanner TopLeft", "TeldetixAli.ShowAddBanner BottomLeft", "TeldetixAli.ShowUnityAd", "AdmobScript.showInterstitial" },
            output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        // Another 0.2 seconds crosses two seconds, and the request must be the last line printed.
        Engine.Run(0.2f);
        Assert.EndsWith("AdmobScript.RequestInterstitial" + Environment.NewLine, output.ToString());
    }

    [Theory]
    [InlineData("left_top", "TeldetixAli.ShowAddBanner TopLeft")]
    [InlineData("top_center", "TeldetixAli.ShowAddBanner TopCenter")]
    [InlineData("bottom_center", "TeldetixAli.ShowAddBanner BottomCenter")]
    [InlineData("right_top", "TeldetixAli.ShowAddBanner TopRight")]
    [InlineData("right_bottom", "TeldetixAli.ShowAddBanner BottomRight")]
    [InlineData("hide", "TeldetixAli.HideAddBanner")]
    public void Each_banner_flag_picks_its_position(string flag, string call)
    {
        var o = new GameObject("ads", typeof(AdmobScript), typeof(ShowAdsss));
        // Reflection sets the public field named by flag, so one test covers each position; in
        // every case the TopLeft call is printed before the flag's own call.
        typeof(ShowAdsss).GetField(flag).SetValue(o.GetComponent<ShowAdsss>(), true);

        Engine.Step();

        Assert.Equal(new[] { "TeldetixAli.ShowAddBanner TopLeft", call }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void Selection_background_slides_to_minus_nine_over_two_seconds()
    {
        Scenes.Build("selection_scene");

        Engine.Run(1.05f);
        // At 1.05 seconds x is about -4.5, half of -9, checked to one decimal place; after 2.15
        // seconds in total it must rest at -9 to three places.
        Assert.Equal(-4.5f, Find("move_bg").transform.position.x, 1);
        Engine.Run(1.1f);
        Assert.Equal(-9f, Find("move_bg").transform.position.x, 3);
    }

    [Theory]
    [InlineData("boy", "2_Scene")]
    [InlineData("fields", "3_Scene")]
    [InlineData("hen_eating_scene", "4_Scene")]
    [InlineData("cow_wash_scene", "5_Scene")]
    [InlineData("pig_scene", "5.1_Scene")]
    [InlineData("hen_scene", "6_Scene")]
    [InlineData("farming_scene", "7_Scene")]
    [InlineData("tractor_scene", "8_Scene")]
    [InlineData("fish_scene", "9_Scene")]
    [InlineData("cow_eating_Scene", "wash_5_eating")]
    public void Each_game_icon_plays_its_effect_and_loads_its_scene_half_a_second_later(string icon, string scene)
    {
        Scenes.Build("selection_scene");
        Engine.Step();
        Vector3 at = Find(icon).transform.position;

        // The tap runs only 0.3 seconds, so the scene has not changed yet; the further 0.2 seconds
        // crosses the half-second delay.
        Tap(icon, 0.3f);

        Assert.Equal(at, Find("hit_parts").transform.position);
        Assert.True(Find("hit_parts").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Find("click_sound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("selection_scene", Scenes.current);
        Engine.Run(0.2f);
        Assert.Equal(scene, Scenes.current);
    }

    static float Scale(string name) => Find(name).transform.localScale.x;
    /// <summary>
    /// The settings collider is disabled while the buttons animate, so this shows whether another
    /// tap on settings would be taken.
    /// </summary>
    static bool SettingsOn => Find("settings").GetComponent<BoxCollider>().enabled;

    [Theory]
    [InlineData("selection_scene")]
    [InlineData("2_Scene")]
    [InlineData("cards_gameTwo")]
    [InlineData("2.1_Scene")]
    [InlineData("3_Scene")]
    [InlineData("4_Scene")]
    [InlineData("5_Scene")]
    [InlineData("5.1_Scene")]
    [InlineData("6_Scene")]
    [InlineData("7_Scene")]
    [InlineData("8_Scene")]
    [InlineData("9_Scene")]
    [InlineData("wash_5_eating")]
    public void In_game_menu_opens_and_closes_in_turn_rates_replays_and_goes_home(string scene)
    {
        // A music object kept across loads is made by hand because these scenes load directly;
        // replay must keep it and home must destroy it.
        var music = new GameObject("bg_sound");
        UnityEngine.Object.DontDestroyOnLoad(music);
        GameScenes.Load(scene);
        Engine.Run(0.1f);

        // Opening grows the buttons one after another to 0.75: home by 0.6 seconds, rate by 1.3
        // and replay by 2.0. Settings accepts taps again only once replay is full size.
        Tap("settings", 0.6f);
        Assert.Equal((0.75f, 0f, 0f, false), (Scale("home"), Scale("rate"), Scale("replay"), SettingsOn));
        Engine.Run(0.7f);
        Assert.Equal((0.75f, 0.75f, 0f, false), (Scale("home"), Scale("rate"), Scale("replay"), SettingsOn));
        Engine.Run(0.7f);
        Assert.Equal((0.75f, 0.75f, 0.75f, true), (Scale("home"), Scale("rate"), Scale("replay"), SettingsOn));

        // Closing runs in reverse, with replay shrinking first, and after 2.0 seconds all three
        // are at zero and settings is enabled again.
        Tap("settings", 0.6f);
        Assert.Equal((0.75f, 0.75f, 0f, false), (Scale("home"), Scale("rate"), Scale("replay"), SettingsOn));
        Engine.Run(1.4f);
        Assert.Equal((0f, 0f, 0f, true), (Scale("home"), Scale("rate"), Scale("replay"), SettingsOn));

        // 2.1 seconds lets the opening finish, so rate and replay are full size before they are
        // tapped.
        Tap("settings", 2.1f);
        Tap("rate");
        Assert.Contains("play.google.com/store/search", Application.openedURL);
        Tap("replay");
        Assert.Equal("selection_scene", Scenes.current);
        Assert.Contains("ShowUnityAd", output.ToString());
        Assert.True(music);

        // Loading a blank scene and then the level again brings the same music object along, so
        // tapping home can show that it destroys it.
        SceneManager.LoadScene("blank");
        Engine.Step();
        GameScenes.Load(scene);
        Engine.Run(0.1f);
        Tap("settings", 2.1f);
        Tap("home");
        Assert.Equal("1_Scene", Scenes.current);
        Assert.False(music);
    }
}
