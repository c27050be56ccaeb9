/*
 * Checks the pointer-driven tool scripts in small hand-built scenes with a camera at the origin.
 * Drag_Latest and Drag_Latest1 share one setup, made through dynamic so the same field names can
 * be set on either type. They are run through snapping into a target slot, the fix sound, eating
 * scenes, release outside the target and the main-menu slide. Drag, Drag1 and on_Mouse_Down get
 * their own cases for following the pointer, clamping, snapping back and raising events. The last
 * theory runs each looping effect to a measured change, through a full period and into the next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Stands for the object a snapped tool sends its message to, and notes what it got.</summary>
public class Receiver : MonoBehaviour
{
    /// <summary>
    /// fed() notes "fed" and fed(string) notes the string it gets, so Got shows which form of the
    /// message the tool sent.
    /// </summary>
    public List<string> got = new List<string>();
    void fed() { got.Add("fed"); }
    void fed(string tool) { got.Add(tool); }
}

public class DragTests : SceneTest
{
    static GameObject Thing(string name, float x = 0, float y = 0) => GameScenes.Thing(name, x, y);

    // A tool at (-4, 0) with every reference set; its target is a 2×2 box at (4, 0).
    static MonoBehaviour Tool(Type type, bool eating = false)
    {
        Scenes.Object("Main Camera", 0, 0, typeof(Camera));
        GameObject target = Thing("target", 4, 0);
        target.transform.localScale = new Vector3(2, 2, 1);
        // The slot's scale of 0.5, its 30° turn and its sorting order 7 are what a snapped tool is
        // expected to take on.
        GameObject slot = Thing("slot", 4.5f, 0.5f);
        slot.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        slot.transform.eulerAngles = new Vector3(0, 0, 30);
        slot.GetComponent<SpriteRenderer>().sortingOrder = 7;
        dynamic drag = Thing("tool", -4).AddComponent(type);
        drag.Rects = new[] { target };
        drag.fixed_position = slot;
        drag.fixed_object_parent = Thing("holder");
        drag.sprite_off = Thing("off");
        drag.sprite_on = Thing("on");
        drag.tool_working_sound = Thing("working").GetComponent<AudioSource>();
        drag.shower_particles = Thing("shower").GetComponent<ParticleSystem>();
        // The arrow starts at its home (-4, 1) and is expected to move to arrow_next at (4, 1.5)
        // while the tool is held.
        drag.Arrow = Thing("arrow", -4, 1);
        drag.arrowSelf_position = Thing("arrow_home", -4, 1).transform;
        drag.arrowNext_position = Thing("arrow_next", 4, 1.5f).transform;
        drag.sendMssage_object = new GameObject("receiver", typeof(Receiver));
        drag.sendmessagne_name = "fed";
        drag.Eating_Scene = eating;
        Engine.Step();
        return drag;
    }

    static GameObject Tool() => Find("tool");
    static List<string> Got => Find("receiver").GetComponent<Receiver>().got;

    [Theory]
    [InlineData(typeof(Drag_Latest))]
    [InlineData(typeof(Drag_Latest1))]
    public void Tool_follows_the_pointer_and_snaps_once_into_its_target(Type type)
    {
        dynamic drag = Tool(type);
        drag.temp = Thing("hand");
        drag.already_parent = Thing("shelf");
        // A BoxCollider2D on a child of the shelf lets the test see the shelf's other pieces
        // switched off while the tool is held.
        GameScenes.Thing("other", 2, 2, Find("shelf"), typeof(BoxCollider2D));
        GameObject area = drag.Where_To_Tool_Work = Thing("work_area");

        Engine.Press(-4, 0);
        Engine.Step();
        Assert.False(Find("off").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find("on").GetComponent<SpriteRenderer>().enabled);
        // While held, the tool draws at sorting order 100, and its working sound and shower
        // particles play.
        Assert.Equal(100, Tool().GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(Find("working").GetComponent<AudioSource>().isPlaying && Find("shower").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new Vector3(4, 1.5f, 0), Find("arrow").transform.position);
        Engine.MovePointer(0, 2);
        Engine.Step();
        Assert.Equal(new Vector3(0, 2, 0), Tool().transform.position);

        Assert.False(Find("other").GetComponent<BoxCollider2D>().enabled);
        Assert.True(area.activeSelf);

        // The tool stays 0.2 s inside the target before the pointer leaves, yet it counts and
        // sends only once.
        Engine.MovePointer(4, 0);
        Engine.Run(0.2f);
        Engine.MovePointer(-4, 0);
        Engine.Step();
        Engine.Release();
        Engine.Step();

        // Although released away from the target, the tool is still at the slot, and the disabled
        // component no longer follows the pointer.
        Assert.Equal(new Vector3(4.5f, 0.5f, 0), Tool().transform.position);
        Assert.Equal((0.5f, 30f, 7), (Tool().transform.localScale.x, Tool().transform.eulerAngles.z, Tool().GetComponent<SpriteRenderer>().sortingOrder));
        Assert.Same(Find("holder").transform, Tool().transform.parent);
        // counter_objects is static on each type, so the check reads whichever type the theory
        // built.
        Assert.Equal(1, type == typeof(Drag_Latest) ? Drag_Latest.counter_objects : Drag_Latest1.counter_objects);
        Assert.Equal(new[] { "fed" }, Got);
        Assert.False(drag.enabled);
        Assert.True(Find("working").GetComponent<AudioSource>().isPlaying);

        // Two seconds later the tool sits under the shelf, the shelf piece is clickable again, and
        // the working sound and the work area are off.
        Engine.Run(2f);
        Assert.Same(Find("shelf").transform, Tool().transform.parent);
        Assert.True(Find("other").GetComponent<BoxCollider2D>().enabled);
        Assert.False(Find("working").GetComponent<AudioSource>().isPlaying || area.activeSelf);
    }

    [Theory]
    [InlineData(typeof(Drag_Latest))]
    [InlineData(typeof(Drag_Latest1))]
    public void A_tool_without_a_slot_plays_its_fix_sound_once_each_time_it_enters_the_target(Type type)
    {
        dynamic drag = Tool(type);
        // With no slot set, the tool can leave the target and enter it again.
        drag.fixed_position = null;
        drag.tool_fix_sound = new AudioClip();
        AudioSource sound = Tool().GetComponent<AudioSource>();

        Engine.Press(-4, 0);
        Engine.Step();
        Engine.MovePointer(4, 0);
        Engine.Step();
        Assert.True(sound.isPlaying);
        // Stopping the sound by hand shows that staying inside for 0.5 s does not start it again;
        // only a new entry does.
        sound.Stop();
        Engine.Run(0.5f);
        Assert.False(sound.isPlaying);
        Engine.MovePointer(0, -2);
        Engine.Step();
        Engine.MovePointer(4, 0);
        Engine.Step();
        Assert.True(sound.isPlaying);
    }

    [Theory]
    [InlineData(typeof(Drag_Latest))]
    [InlineData(typeof(Drag_Latest1))]
    public void In_an_eating_scene_the_tool_sends_its_own_name(Type type)
    {
        Tool(type, true);

        Engine.Press(-4, 0);
        Engine.Step();
        Engine.MovePointer(4, 0);
        Engine.Step();

        // In an eating scene the message carries the tool's own name, so fed(string) gets "tool".
        Assert.Equal(new[] { "tool" }, Got);
    }

    [Theory]
    [InlineData(typeof(Drag_Latest), -4f)]
    [InlineData(typeof(Drag_Latest1), 0f)]
    public void Released_elsewhere_only_Drag_Latest_goes_back_and_the_arrow_returns(Type type, float x)
    {
        Tool(type);

        Engine.Press(-4, 0);
        Engine.Step();
        Engine.MovePointer(0, -2);
        Engine.Step();
        Engine.Release();
        Engine.Step();

        // Drag_Latest returns to (-4, 0), while Drag_Latest1 stays where it was let go at (0, -2).
        // Either way the arrow goes home, the off sprite shows, the sound stops and nothing is
        // sent.
        Assert.Equal(new Vector3(x, x == 0 ? -2 : 0, 0), Tool().transform.position);
        Assert.Equal(new Vector3(-4, 1, 0), Find("arrow").transform.position);
        Assert.True(Find("off").GetComponent<SpriteRenderer>().enabled);
        Assert.False(Find("working").GetComponent<AudioSource>().isPlaying);
        Assert.Empty(Got);
    }

    [Theory]
    [InlineData(typeof(Drag_Latest))]
    [InlineData(typeof(Drag_Latest1))]
    public void On_the_main_menu_the_tool_only_slides_between_minus_nine_and_zero(Type type)
    {
        dynamic drag = Tool(type);
        drag.main_menu = Find("holder");
        drag.Rects = new GameObject[0];

        Engine.Press(-4, 0);
        Engine.Step();
        Engine.MovePointer(5, 3);
        Engine.Step();
        // Pointer (5, 3) gives (0, 0.001), holding x at 0 and y at 0.001; pointer (-20, -3) gives
        // (-9, 0).
        Assert.Equal(new Vector3(0, 0.001f, 0), Tool().transform.position);
        Engine.MovePointer(-20, -3);
        Engine.Step();
        Assert.Equal(new Vector3(-9, 0, 0), Tool().transform.position);
    }

    [Fact]
    public void Drag_moves_with_the_pointer_and_runs_the_background_and_tyres_while_held()
    {
        Scenes.Object("Main Camera", 0, 0, typeof(Camera));
        Drag drag = GameScenes.Thing("tractor", -2, -1, null, typeof(Drag)).GetComponent<Drag>();
        drag.move_bg = Thing("move_bg");
        drag.stop_itween_tire1 = Thing("tire1");
        drag.stop_itween_tire2 = Thing("tire2");
        drag.destroy = Thing("hint");
        drag.sprite_off_on = Thing("glow");
        Engine.Step();

        // The press is 0.5 to the right of the tractor at (-2, -1). Moving the pointer to (0.5, 1)
        // puts the tractor at (0, 1), which keeps that offset.
        Engine.Press(-1.5f, -1);
        Engine.Run(1f);
        Engine.MovePointer(0.5f, 1);
        Engine.Step();
        Assert.Equal(new Vector3(0, 1, 0), drag.transform.position);
        // After about a second of holding, move_bg is at x -2 and each tyre has a
        // Rotation_scriptOne that has turned it below -100° in z.
        Assert.Equal(-2f, Find("move_bg").transform.position.x, 1);
        Assert.True(Find("tire1").GetComponent<Rotation_scriptOne>() && Find("tire2").GetComponent<Rotation_scriptOne>());
        Assert.True(Find("tire1").transform.eulerAngles.z < -100);
        // The press destroys the hint and hides the glow.
        Assert.False(Find("hint"));
        Assert.False(Find("glow").GetComponent<SpriteRenderer>().enabled);

        Engine.Release();
        Engine.Step();
        Assert.True(Find("glow").GetComponent<SpriteRenderer>().enabled);
        // Once released, move_bg and tyre 1 stop, and their values are unchanged a second later.
        float x = Find("move_bg").transform.position.x, z = Find("tire1").transform.eulerAngles.z;
        Engine.Run(1f);
        Assert.Equal((x, z), (Find("move_bg").transform.position.x, Find("tire1").transform.eulerAngles.z));

        Engine.Press(0, 1);
        Engine.Run(1f);
        // Holding again moves the background more than 1.5 further left and turns the tyre more
        // than 100° further within a second.
        Assert.True(Find("move_bg").transform.position.x < x - 1.5f);
        Assert.True(Find("tire1").transform.eulerAngles.z < z - 100);
    }

    [Theory]
    [InlineData(true, false, -1.9f, -0.14f)]
    [InlineData(false, true, 0f, 0.001f)]
    [InlineData(true, true, -1.9f, 0f)]
    public void Drag_clamps_to_the_tractor_lane_or_the_menu_slide(bool lane, bool menu, float x, float y)
    {
        Scenes.Object("Main Camera", 0, 0, typeof(Camera));
        Drag drag = GameScenes.Thing("tractor", -2, -1, null, typeof(Drag)).GetComponent<Drag>();
        if (lane) drag.tractor_moving_rect = Thing("lane");
        if (menu) drag.main_menu = Thing("menu");
        Engine.Step();

        // From a press on the tractor at (-2, -1), the pointer goes to (5, 3). The lane alone
        // gives (-1.9, -0.14), the menu alone (0, 0.001), and both together (-1.9, 0).
        Engine.Press(-2, -1);
        Engine.Step();
        Engine.MovePointer(5, 3);
        Engine.Step();

        Assert.Equal(new Vector3(x, y, 0), drag.transform.position);
    }

    [Fact]
    public void Drag1_snaps_back_on_release_and_draws_on_top_while_held()
    {
        Scenes.Object("Main Camera", 0, 0, typeof(Camera));
        Drag1 drag = GameScenes.Thing("piece", 1, 1, null, typeof(Drag1)).GetComponent<Drag1>();
        Engine.Step();

        Engine.Press(1, 1);
        Engine.Step();
        Engine.MovePointer(3, -2);
        Engine.Step();
        Assert.Equal(new Vector3(3, -2, 0), drag.transform.position);
        Assert.Equal(100, drag.GetComponent<SpriteRenderer>().sortingOrder);
        // The press stores the start point in GameManager.is_old_position, and the release returns
        // the piece there with sorting order 6.
        Assert.Equal(new Vector3(1, 1, 0), GameManager.Instance.is_old_position);

        Engine.Release();
        Engine.Step();
        Assert.Equal(new Vector3(1, 1, 0), drag.transform.position);
        Assert.Equal(6, drag.GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void On_mouse_down_raises_its_events_and_hides_the_cursor_while_pressed()
    {
        Scenes.Object("Main Camera", 0, 0, typeof(Camera));
        on_Mouse_Down button = Scenes.Object("button", 0, 0, typeof(on_Mouse_Down)).GetComponent<on_Mouse_Down>();
        var events = new List<string>();
        button.ActionDownEvent += () => events.Add("down");
        button.ActionUpEvent += () => events.Add("up");

        Engine.Press(0, 0);
        Engine.Step();
        // The cursor is hidden only while the button is held, and the events fire as down, then
        // up.
        Assert.False(Cursor.visible);
        Engine.Release();
        Engine.Step();

        Assert.True(Cursor.visible);
        Assert.Equal(new[] { "down", "up" }, events);
    }

    [Theory]
    [InlineData(typeof(DownArrowEffect), "y", 0.5f, -0.2f)]
    [InlineData(typeof(LeftArrowEffect), "x", 0.5f, 0.2f)]
    [InlineData(typeof(JallyEffect), "squash", 3f, -0.15f)]
    [InlineData(typeof(PlayButtonTween), "scale", 0.5f, 0.06f)]
    [InlineData(typeof(Rotation_script), "turn", 1f, 226.72f)]
    [InlineData(typeof(Rotation_scriptOne), "turn", 1f, -226.72f)]
    public void Each_effect_moves_its_object_and_loops(Type effect, string measure, float at, float change)
    {
        GameObject o = Thing("effect");
        // read picks the value each case changes: the y or x position, the x scale for the squash,
        // the y scale for the button tween, or the z angle for the turns.
        Func<float> read = () => measure == "y" ? o.transform.position.y : measure == "x" ? o.transform.position.x
            : measure == "squash" ? o.transform.localScale.x : measure == "scale" ? o.transform.localScale.y : o.transform.eulerAngles.z;
        float start = read();
        // JallyEffect gets a z swing of 10 and a start angle of 30, so by 3 s its angle is
        // expected at 40, along with a y scale of 1.2.
        if (o.AddComponent(effect) is JallyEffect jally)
        {
            jally.RotateEffectZ = 10;
            o.transform.eulerAngles = new Vector3(0, 0, 30);
        }
        Engine.Step();

        // For DownArrowEffect, y drops by 0.2 after 0.5 s, is back at the start after one period
        // of 2 × 0.5 = 1 s, and is down again 0.5 s later.
        Engine.Run(at);
        Assert.Equal(start + change, read(), 1);
        if (effect == typeof(JallyEffect))
        {
            Assert.Equal(1.2f, o.transform.localScale.y, 1);
            Assert.Equal(40f, o.transform.eulerAngles.z, 1);
        }
        // A turn is checked again after 500 s; each other effect is checked after twice its time
        // to the change.
        float loop = measure == "turn" ? 500 : 2 * at;
        Engine.Run(loop - at, 0.25f);
        Assert.Equal(start, read(), 1);
        Engine.Run(at);
        Assert.Equal(start + change, read(), 1);
    }
}
