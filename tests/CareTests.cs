/*
 * Walks the wound-care scenes 5_Scene and 5.1_Scene through their tools in order: soap, shower,
 * towel, splinter picker and paste tube. Each tool is called in with its button and then rubbed or
 * dragged over its spot. The checks follow the alpha of the bubbles and water drops, which button
 * comes on next, how the picker and tube are replaced by numbered clones, and each tool ending at
 * off_scene. A button counts as on only when both its collider and its Animator are enabled. The
 * last test sends on_animComplete to an onanimComplete object built by hand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CareTests : SceneTest
{
    static Vector3 At(string name) => Find(name).transform.position;
    static bool On(string button) => Find(button).GetComponent<BoxCollider>().enabled && Find(button).GetComponent<Animator>().enabled;
    static float Alpha(GameObject o) => o.GetComponent<SpriteRenderer>().color.a;
    static GameObject Bubble(int i) => Find("bubbles").transform.GetChild(i).gameObject;
    static GameObject Drop(int i) => Find("water_dropes").transform.GetChild(i).gameObject;

    /// <summary>Holds the tool and rubs it over the spot, away and back, the given number of times.</summary>
    static void Rub(string tool, Vector3 spot, int touches)
    {
        // The press lands on the tool itself. Each touch is one frame at the spot and one back at
        // home, so a touch reaches the spot once.
        Vector3 home = At(tool);
        Engine.Press(home.x, home.y);
        Engine.Step();
        for (int i = 0; i < touches; i++)
        {
            Engine.MovePointer(spot.x, spot.y);
            Engine.Step();
            Engine.MovePointer(home.x, home.y);
            Engine.Step();
        }
        Engine.Release();
        Engine.Step();
    }

    /// <summary>Drags the tool onto the spot and lets go, then lets the frames run.</summary>
    static void Touch(string tool, string spot, float seconds)
    {
        DragTo(At(tool), At(spot));
        Engine.Run(seconds);
    }

    /// <summary>Taps a tool's button: the tool comes in to its spot and the button switches off.</summary>
    static void Bring(string button, string tool, float x, float y)
    {
        Tap(button, 0.6f);
        // Rounded to three decimals, the tool must sit at (x, y, -1) after 0.6 s.
        Assert.Equal(0f, Vector3.Distance(new Vector3(x, y, -1), At(tool)), 3);
        Assert.False(Find(button).GetComponent<BoxCollider>().enabled || Find(button).GetComponent<Animator>().enabled);
    }

    [Theory]
    [InlineData("5_Scene", 1f)]
    [InlineData("5.1_Scene", 2f)]
    public void Care_goes_from_soap_to_healed_wounds(string scene, float heal)
    {
        GameScenes.Load(scene);
        Engine.Run(2f);
        Assert.Equal(1f, Find("tube").transform.localScale.x, 2);

        Bring("soap_btn", "soap", -2.45f, 2.5f);
        Rub("soap", new Vector3(0, 1), 1);
        // One rub takes bubble 0 to half alpha and a second takes it to full; only then does the
        // shower button come on.
        Assert.Equal(0.5f, Alpha(Bubble(0)));
        Assert.False(On("shower_btn"));
        Rub("soap", new Vector3(0, 1), 1);
        Assert.Equal(1f, Alpha(Bubble(0)));
        Assert.True(On("shower_btn"));
        // The spent soap loses its Drag component and is at off_scene 1.1 s later.
        Assert.False(Find("soap").GetComponent<Drag>());
        Engine.Run(1.1f);
        Assert.Equal(At("off_scene"), At("soap"));
        // Water drops appear from the first child onward, while the twentieth stays hidden.
        Assert.True(Drop(0).GetComponent<SpriteRenderer>().enabled);
        Assert.False(Drop(19).GetComponent<SpriteRenderer>().enabled);

        Bring("shower_btn", "washing_gun", -2.45f, 1.39f);
        Assert.True(Find("water_sound").GetComponent<AudioSource>().isPlaying);
        Rub("washing_gun", new Vector3(0, 1), 1);
        // The shower brings bubble 0 back to half alpha on the first rub. The second rub switches
        // off its collider and the water sound, and the towel button waits a further 0.6 s.
        Assert.Equal(0.5f, Alpha(Bubble(0)));
        Assert.True(Bubble(0).GetComponent<BoxCollider>().enabled);
        Rub("washing_gun", new Vector3(0, 1), 1);
        Assert.False(Bubble(0).GetComponent<BoxCollider>().enabled);
        Assert.False(Find("water_sound").GetComponent<AudioSource>().isPlaying);
        Assert.False(On("towel_btn"));
        Engine.Run(0.6f);
        Assert.True(On("towel_btn"));

        Bring("towel_btn", "towel", -2.45f, 2.5f);
        Rub("towel", new Vector3(3, -0.5f), 1);
        Assert.Equal(0.5f, Alpha(Drop(0)));
        Rub("towel", new Vector3(3, -0.5f), 1);
        Assert.True(On("picker_btn"));
        // The first child of sticks_obj is still inactive right after the towel, and stick_4
        // exists 1.1 s later.
        Assert.False(Find("sticks_obj").transform.GetChild(0).gameObject.activeSelf);
        Engine.Run(1.1f);
        Assert.True(Find("stick_4"));

        Bring("picker_btn", "picker_tone", -2.45f, -2);
        string picker = "picker_tone";
        // Each stick is treated by a fresh picker. The used picker is destroyed and a copy named
        // with one more (Clone) takes over, so the fourth stick gets
        // picker_tone(Clone)(Clone)(Clone) and the copy left after the loop has four.
        for (int i = 1; i <= 4; i++)
        {
            Touch(picker, "stick_" + i, 0.5f);
            // 0.5 s after the drop the picker rests on stick_end_i, and one second later the stick
            // falls under gravity.
            Assert.Equal(At("stick_end_" + i), At(picker));
            Engine.Run(1f);
            Assert.True(Find("stick_" + i).GetComponent<Rigidbody>().useGravity);
            Assert.False(Find(picker));
            picker += "(Clone)";
            Assert.True(Find(picker).GetComponent<Drag>());
        }
        Engine.Run(1.2f);
        Assert.Equal(At("off_scene"), At(picker));
        Assert.True(On("tube") && Find("injury_4"));

        Bring("tube", "tube_obj", -3.75f, 0.74f);
        string tube = "tube_obj";
        // The tube follows the same clone chain: paste_anim is at injury_spot_i 0.1 s after each
        // drop, and past_i is shown 2 s later.
        for (int i = 1; i <= 4; i++)
        {
            Touch(tube, "injury_" + i, 0.1f);
            Assert.Equal(At("injury_spot_" + i), At("paste_anim"));
            Engine.Run(2f);
            Assert.True(Find("past_" + i).GetComponent<SpriteRenderer>().enabled);
            tube += "(Clone)";
            Assert.True(Find(tube).GetComponent<Drag>());
        }
        // Counted from the end of the loop, with heal = 1 injury_1 is not animating at 0.7 s but
        // the stars play at 1.1 s; 5.1_Scene gives 1.7 s and 2.1 s.
        Engine.Run(heal - 0.3f);
        Assert.False(Find("injury_1").GetComponent<Animator>().enabled);
        Engine.Run(0.4f);
        Assert.True(Find("stars").GetComponent<ParticleSystem>().isPlaying);
        for (int i = 1; i <= 4; i++)
            Assert.True(Find("injury_" + i).GetComponent<Animator>().enabled && !Find("past_" + i).GetComponent<SpriteRenderer>().enabled);
        Engine.Run(1f);
        Assert.Equal(At("off_scene"), At(tube));
    }

    [Theory]
    [InlineData("5_Scene")]
    [InlineData("5.1_Scene")]
    public void Splinters_and_wounds_treated_before_leaving_count_nothing_on_the_next_visit(string scene)
    {
        GameScenes.Load(scene);
        // There are two visits. The first treats two sticks and two wounds and reloads the scene,
        // and the second treats all four, each visit starting again from picker_tone and tube_obj.
        for (int visit = 0; visit < 2; visit++)
        {
            Engine.Step();
            for (int i = 0; i < 4; i++)
            {
                // All four sticks and injuries are switched on by hand on each visit, so every
                // spot exists.
                Find("sticks_obj").transform.GetChild(i).gameObject.SetActive(true);
                Find("injury_obj").transform.GetChild(i).gameObject.SetActive(true);
            }
            Engine.Step();
            string picker = "picker_tone", tube = "tube_obj";
            for (int i = 1; i <= (visit == 0 ? 2 : 4); i++, picker += "(Clone)", tube += "(Clone)")
            {
                Touch(picker, "stick_" + i, 1.5f);
                Touch(tube, "injury_" + i, 2.1f);
            }
            if (visit == 0) SceneManager.LoadScene(scene);
        }
        Engine.Run(2.5f);

        // The fourth copies from the second visit are at off_scene 2.5 s after its last treatment.
        Assert.Equal(At("off_scene"), At("picker_tone(Clone)(Clone)(Clone)(Clone)"));
        Assert.Equal(At("off_scene"), At("tube_obj(Clone)(Clone)(Clone)(Clone)"));
    }

    [Theory]
    [InlineData("5_Scene")]
    [InlineData("5.1_Scene")]
    public void A_full_bubble_counts_once_and_the_three_hundred_and_fortieth_unlocks_the_shower(string scene)
    {
        GameScenes.Load(scene);
        Engine.Run(1.5f);
        // With bubbles 0 and 1 inactive, three rubs do not unlock the shower. Once bubble 0 is
        // back it needs two rubs, and only the second, which fills it, unlocks the shower.
        Bubble(0).SetActive(false);
        Bubble(1).SetActive(false);
        Tap("soap_btn", 0.6f);

        Rub("soap", new Vector3(0, 1), 3);
        Assert.False(On("shower_btn"));
        Bubble(0).SetActive(true);
        Rub("soap", new Vector3(0, 1), 1);
        Assert.False(On("shower_btn"));
        Rub("soap", new Vector3(0, 1), 1);
        Assert.True(On("shower_btn"));
    }

    [Fact]
    public void Animation_end_hides_child_one_drops_child_three_and_turns_the_colliders_on()
    {
        GameObject o = Scenes.Object("animal", 0, 0, typeof(BoxCollider), typeof(onanimComplete));
        for (int i = 0; i < 4; i++) GameScenes.Thing("part_" + i, 0, 0, o, typeof(BoxCollider)).GetComponent<BoxCollider>().enabled = false;
        // The colliders start disabled, so the message can be seen to turn them on.
        o.GetComponent<BoxCollider>().enabled = false;

        // The handler is expected to hide part_1's sprite, give part_3 a Rigidbody and switch on
        // the colliders of the object and of part_2.
        o.SendMessage("on_animComplete");

        Assert.False(Find("part_1").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find("part_3").GetComponent<Rigidbody>());
        Assert.True(o.GetComponent<BoxCollider>().enabled && Find("part_2").GetComponent<BoxCollider>().enabled);
    }
}
