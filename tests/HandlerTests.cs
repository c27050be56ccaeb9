/*
 * Tests the event_call handlers for a care scene's paste and shampoo steps, along with the static
 * Config helpers. The handler tests build the named objects through CareHandlers, which steps
 * once, then send messages to the shampoo_hand object and run time forward to see delayed hides
 * and moves. The Config tests make plain objects with GameScenes.Thing, call the helpers with
 * object names, and read back renderers, colliders, animators, sounds, particles and transforms.
 */
using torvatro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HandlerTests : SceneTest
{
    /// <summary>
    /// Forwards to GameScenes.Thing, so each object has a sprite, a disabled animator, an audio
    /// source and particles.
    /// </summary>
    static GameObject Thing(string name, float x = 0, float y = 0, GameObject parent = null, params System.Type[] more) => GameScenes.Thing(name, x, y, parent, more);
    static bool Shown(string name) => Find(name).GetComponent<SpriteRenderer>().enabled;
    static bool Animating(string name) => Find(name).GetComponent<Animator>().enabled;
    static bool Playing(string name) => Find(name).GetComponent<AudioSource>().isPlaying;
    static Vector3 At(string name) => Find(name).transform.position;
    /// <summary>
    /// Reads the bar image that the handlers fill and empty.
    /// </summary>
    static float Fill => Find("loadingBarFront").GetComponent<Image>().fillAmount;

    // The objects that event_call's handlers name, as a care scene of the paste and shampoo steps holds them.
    static GameObject CareHandlers()
    {
        Scenes.Object("Main Camera", 0, 0, typeof(Camera));
        foreach (string name in new[] { "cm1", "cm2", "black-layer", "clock", "needle", "tick (1)", "ss", "taske (1)", "nice (1)", "cirle", "paste_can",
            "arrow", "arrow (1)", "egg (1)", "loadingBarBg", "loadingBarBg (1)", "gt (1)" })
            Thing(name);
        // These objects need one more component than Thing gives: an Image, a collider or a Drag.
        Thing("paste_btn", 0, 0, null, typeof(Image));
        Thing("loadingBarFront", 0, 0, null, typeof(Image));
        Thing("cm3", 0, 0, null, typeof(BoxCollider));
        Thing("t_brush", 0, 0, null, typeof(Drag));
        Thing("shampo_bottle", 0, 0, null, typeof(BoxCollider));
        Thing("hand_shampo", 0, 0, null, typeof(Drag));
        Thing("s1").tag = "s1";
        Thing("s2").tag = "s2";
        // The four step buttons start disabled, each with an _icon and a _tick child.
        foreach (string name in new[] { "tool_btn", "teeth_btn", "soap_btn", "shampo_btn" })
        {
            GameObject button = Thing(name, 0, 0, null, typeof(Button));
            button.GetComponent<Button>().enabled = false;
            Thing(name + "_icon", 0, 0, button);
            Thing(name + "_tick", 0, 0, button);
        }
        // Stepping once after building lets event_call start before a test sends its first
        // message.
        GameObject handlers = Thing("shampoo_hand", 0, 0, null, typeof(event_call));
        Engine.Step();
        return handlers;
    }

    [Fact]
    public void Paste_handlers_show_hide_move_and_play_in_their_order()
    {
        GameObject handlers = CareHandlers();
        Find("paste_can").SetActive(true);

        handlers.SendMessage("Paste_Func");
        Assert.True(Playing("nice (1)") && Animating("cirle") && Shown("cm3") && Shown("arrow (1)"));
        // Find no longer returns paste_can, even though the test had just made it active.
        Assert.False(Find("paste_can"));
        Assert.True(Find("cm3").GetComponent<BoxCollider>().enabled && Find("t_brush").GetComponent<BoxCollider>().enabled && Animating("t_brush"));
        Assert.False(Shown("arrow") || Shown("black-layer"));

        handlers.SendMessage("On_Paste_Full");
        // After the paste is full, the brush has lost its Drag.
        Assert.False(Find("paste_btn").GetComponent<Image>().enabled || Shown("cm2") || Find("t_brush").GetComponent<Drag>());
        Assert.True(Shown("black-layer") && Shown("clock") && Animating("needle") && Animating("cm3") && Playing("tick (1)"));
        // The clock hides between 2.9 and 3.1 seconds after On_Paste_Full, and by then the brush
        // has moved to x 10.
        Engine.Run(2.9f);
        Assert.True(Shown("clock"));
        Engine.Run(0.2f);
        Assert.False(Shown("clock") || Shown("black-layer") || Animating("needle") || Playing("tick (1)"));
        Assert.True(Animating("ss") && Playing("taske (1)"));
        Assert.Equal(10f, At("t_brush").x);

        handlers.SendMessage("On_Paste_Complete");
        Assert.False(Shown("cm1") || Shown("tool_btn_tick"));
        Assert.True(Find("tool_btn").GetComponent<Button>().enabled && Shown("teeth_btn_tick"));

        handlers.SendMessage("Sparking_Sound");
        Assert.True(Playing("gt (1)"));
    }

    [Fact]
    public void Shampoo_takes_two_steps_the_first_half_fills_the_bar_the_second_empties_it_and_brings_the_hand()
    {
        GameObject handlers = CareHandlers();

        // The first and third calls set the bar to 0.5 and make the bottle draggable, and the
        // second call empties the bar.
        handlers.SendMessage("shampoo");
        Assert.Equal(0.5f, Fill);
        Assert.True(Find("shampo_bottle").GetComponent<Drag>() && Find("shampo_bottle").GetComponent<BoxCollider>().enabled);
        Assert.False(Shown("shampoo_hand"));

        handlers.SendMessage("shampoo");
        Assert.Equal(0f, Fill);
        // At 0.4 seconds loadingBarBg is still on its way up, above 200. By 1.6 seconds both bars
        // have settled at 246 and 187.
        Engine.Run(0.4f);
        Assert.True(Find("loadingBarBg").transform.localPosition.y > 200);
        Engine.Run(1.2f);
        Assert.Equal((246f, 187f), (Find("loadingBarBg").transform.localPosition.y, Find("loadingBarBg (1)").transform.localPosition.y));
        Assert.Equal(new Vector3(2.12f, -2.09f, 0), At("hand_shampo"));
        Assert.Equal(10f, At("shampo_bottle").x);

        // A third call starts the cycle again at half fill, and the fourth call has no check after
        // it.
        handlers.SendMessage("shampoo");
        Assert.Equal(0.5f, Fill);
        handlers.SendMessage("shampoo");
    }

    [Fact]
    public void Loading_fill_takes_two_steps_hiding_s1_then_s2_and_ending_the_shampoo_step()
    {
        GameObject handlers = CareHandlers();

        // The first call hides s1 and makes the hand draggable, and the second hides s2 and
        // finishes the shampoo step.
        handlers.SendMessage("loading_fill", 1);
        Assert.False(Shown("s1"));
        Assert.True(Shown("s2") && Find("hand_shampo").GetComponent<Drag>());

        handlers.SendMessage("loading_fill", 1);
        Assert.False(Shown("s2") || Find("hand_shampo").GetComponent<Drag>() || Shown("soap_btn_tick"));
        // Finishing moves the step buttons on: soap_btn is enabled, the shampoo tick shows and the
        // soap tick stays hidden.
        Assert.True(Find("soap_btn").GetComponent<Button>().enabled && Shown("shampo_btn_tick") && Playing("taske (1)"));
        Assert.Equal(0f, Fill);
        // A little over a second later the hand is at x 10 and both bars are at local y 555.
        Engine.Run(1.1f);
        Assert.Equal((10f, 555f, 555f), (At("hand_shampo").x, Find("loadingBarBg").transform.localPosition.y, Find("loadingBarBg (1)").transform.localPosition.y));

        // Showing s1 again checks that the next pair of calls starts over with s1.
        Find("s1").GetComponent<SpriteRenderer>().enabled = true;
        handlers.SendMessage("loading_fill", 1);
        Assert.False(Shown("s1"));
        handlers.SendMessage("loading_fill", 1);
    }

    [Fact]
    public void Config_helpers_act_on_the_named_object()
    {
        Scenes.Object("Main Camera", 0, 0, typeof(Camera));
        GameObject tool = Thing("tool", 1, 1, null, typeof(BoxCollider), typeof(Button));
        Thing("spot", 3, 2).transform.localScale = new Vector3(2, 2, 1);
        // The shelf at (-1, 0) becomes tool's parent further down.
        Thing("shelf", -1, 0);
        GameScenes.Path("route", new Vector3(0, 4, 0), new Vector3(4, 4, 0));

        Config._Sprite_Renderer_Enable("tool", false);
        Config._Box_Collider_Enable("tool", false);
        Config._Button_Enable("tool", false);
        Config._Animation_Enable("tool", true);
        Config.clip_anime("tool", "wave");
        Config._Apacity_Color("tool", 0.5f);
        Config._change_layer("tool", 12);
        Config.Add_Drag("tool");
        Assert.False(tool.GetComponent<SpriteRenderer>().enabled || tool.GetComponent<BoxCollider>().enabled || tool.GetComponent<Button>().enabled);
        Assert.Equal(("wave", true, 0.5f, 12), (tool.GetComponent<Animator>().state, tool.GetComponent<Animator>().enabled, tool.GetComponent<SpriteRenderer>().color.a, tool.GetComponent<SpriteRenderer>().sortingOrder));
        Assert.True(tool.GetComponent<Drag>());
        Config._Destroy_Drag("tool");
        Assert.False(tool.GetComponent<Drag>());

        Config._Parent_Change("tool", "shelf");
        // After the parent change to the shelf at x -1, setting local (2, 0) puts tool at world x
        // 1.
        Config._set_position("tool", 2, 0);
        Assert.Equal(new Vector3(1, 0, 0), tool.transform.position);
        // Scale, rotation and move are each given 0.5 seconds. After 0.6 seconds tool has the
        // spot's position (3, 2), the spot's scale 2 and a z angle of 90.
        Config._Scale("tool", "spot", 0.5f);
        Config.Rotate_To("tool", 90, 0.5f);
        Config._Move("tool", "spot", 0.5f);
        Engine.Run(0.6f);
        Assert.Equal((3f, 2f, 2f, 90f), (At("tool").x, At("tool").y, tool.transform.localScale.x, tool.transform.eulerAngles.z));
        Find("spot").transform.eulerAngles = new Vector3(0, 0, 45);
        // tool turns to match the spot's z angle of 45 degrees.
        Config._Rotation_Z_Angle(tool, "spot", 0.5f);
        Engine.Run(0.6f);
        Assert.Equal(45f, tool.transform.eulerAngles.z);
        // Following route for 1 second ends on its last node, (4, 4, 0).
        Config._Move_Path("tool", "route", 1f);
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(4, 4, 0), At("tool"));
        Config.move_obj_speed("tool", 1, 0, 2);
        // The move back to the origin ends between 2.7 and 2.9 seconds after the call.
        Engine.Run(2.7f);
        Assert.NotEqual(new Vector3(0, 0, 0), At("tool"));
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(0, 0, 0), At("tool"));
    }

    [Theory]
    [InlineData("bounce", 2f, 2f)]
    [InlineData("loop", 0.5f, 1.5f)]
    [InlineData("pingpong", 1.5f, 0.5f)]
    [InlineData("fly", 0f, 0f)]
    public void Config_move_bounces_once_loops_or_pingpongs_as_named_and_else_stays(string how, float quarterPast, float threeQuartersPast)
    {
        Thing("bird");

        // The bird goes from x 0 toward x 2 over 1 second, and the checks at 1.25 and 1.75 seconds
        // fall a quarter and three quarters into the second second. loop restarts from 0, giving
        // 0.5 then 1.5, and pingpong heads back, giving 1.5 then 0.5. bounce stays at 2, and fly
        // never moves.
        Config._Move("bird", 2, 0, 1, how);
        Engine.Run(1.25f);
        Assert.Equal(quarterPast, At("bird").x, 1);
        Engine.Run(0.5f);
        Assert.Equal(threeQuartersPast, At("bird").x, 1);
    }

    [Theory]
    [InlineData(1, true, true)]
    [InlineData(0, false, false)]
    [InlineData(2, false, true)]
    public void Particle_mode_plays_on_one_stops_on_zero_and_else_keeps(int mode, bool fromStopped, bool fromPlaying)
    {
        ParticleSystem stopped = Thing("stopped").GetComponent<ParticleSystem>();
        ParticleSystem playing = Thing("playing").GetComponent<ParticleSystem>();
        playing.Play();

        // One system starts stopped and the other playing, so each mode is seen from both states;
        // mode 2 leaves both as they were.
        Config._Particle_Mode("stopped", mode);
        Config._Particle_Mode("playing", mode);

        Assert.Equal((fromStopped, fromPlaying), (stopped.isPlaying, playing.isPlaying));
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    [InlineData(2, false)]
    public void Play_sound_plays_on_one_and_stops_on_anything_else(int mode, bool playing)
    {
        AudioSource sound = Thing("sound").GetComponent<AudioSource>();
        // Play then Stop leaves the source stopped. For any mode other than 1 it is started again
        // so the call has something to stop.
        sound.Play();
        sound.Stop();
        if (mode != 1) sound.Play();

        Config.play_sound("sound", mode);

        Assert.Equal(playing, sound.isPlaying);
    }

    [Fact]
    public void Hit_plays_its_sound_and_numbered_particles_and_load_scene_always_loads_the_loading_scene()
    {
        foreach (string name in new[] { "TaskSound (1)", "Hit_03", "cc (1)", "Hit_03 (2)" }) Thing(name);

        Config.Hit_();
        Config.Hit_(2);
        // The checks come after both calls, so together the calls must have started both sounds
        // and both particle systems.
        Assert.True(Playing("TaskSound (1)") && Playing("cc (1)"));
        Assert.True(Find("Hit_03").GetComponent<ParticleSystem>().isPlaying && Find("Hit_03 (2)").GetComponent<ParticleSystem>().isPlaying);

        // Scenes.current is read after one step, once the load that Load_Scene asked for has taken
        // effect.
        Config.Load_Scene(7);
        Engine.Step();
        Assert.Equal("LoadingScene", Scenes.current);
    }
}
