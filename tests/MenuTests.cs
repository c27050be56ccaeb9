using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void Main_menu_calls_chartboost_and_play_loads_the_selection_keeping_the_music()
    {
        Scenes.Build("1_Scene");
        Engine.Step();
        Assert.Contains("DorbeVan.ShowChartboost", output.ToString());
        GameObject music = Find("bg_sound");

        Tap("play");

        Assert.Equal("selection_scene", Scenes.current);
        Assert.True(music);
        Assert.Same(music, Find("bg_sound"));
        Assert.False(Find("main_scene"));
    }
}
