/*
 * Plays each outdoor mini-game through pointer input and checks what it shows: sprites shown or
 * hidden, positions, audio and particle playback, and the static drop counters. Tests press, move
 * and release the pointer with Engine and advance time with Engine.Run, so each wait is sized to
 * cross one of the scene's timed steps. Several games end with the stars and gudjob cheer, and the
 * tests stop the stars by hand to check they are not started again. The last theory checks the
 * staggered bird flights in each scene that has them.
 */
using UnityEngine;
using Xunit;

public class OutdoorTests : SceneTest
{
    static Vector3 At(string name) => Find(name).transform.position;
    /// <summary>
    /// Objects passed here need an AudioSource; the ParticleSystem is read only when that source is
    /// silent.
    /// </summary>
    static bool Playing(string name) => Find(name).GetComponent<AudioSource>().isPlaying || Find(name).GetComponent<ParticleSystem>().isPlaying;
    static bool Shown(string name) => Find(name).GetComponent<SpriteRenderer>().enabled;

    [Fact]
    public void Grass_cutting_cuts_each_piece_and_the_thirtieth_ends_the_round()
    {
        GameScenes.Load("3_Scene");
        Engine.Step();
        // Pressing at (-6, -4) and stepping once starts the drag before any grass is touched.
        Engine.Press(-6, -4);
        Engine.Step();

        Engine.MovePointer(At("grass_0").x, At("grass_0").y);
        Engine.Step();
        Assert.True(Playing("cutter_parts") && Playing("hit_parts") && Playing("coming"));
        Assert.Equal(At("grass_0"), At("hit_parts"));
        // Moving off grass_0 and back, then waiting half a second, leaves it cut: its sprite is
        // hidden and cut_grass_0 is shown.
        Engine.MovePointer(-6, -4);
        Engine.Step();
        Engine.MovePointer(At("grass_0").x, At("grass_0").y);
        Engine.Run(0.5f);
        Assert.False(Shown("grass_0"));
        Assert.True(Shown("cut_grass_0"));
        for (int i = 1; i < 30; i++)
        {
            // The stars must not play before the thirtieth piece, so the round ends only on the
            // last one.
            if (i == 29)
            {
                Engine.Run(0.6f);
                Assert.False(Playing("stars"));
            }
            Engine.MovePointer(At("grass_" + i).x, At("grass_" + i).y);
            Engine.Run(0.1f);
        }
        Engine.Release();
        Engine.Run(0.6f);
        Assert.True(Playing("stars") && Playing("gudjob"));
        // Stopping the stars by hand and waiting 1.5 seconds checks the cheer is not played again.
        Find("stars").GetComponent<ParticleSystem>().Stop();
        Engine.Run(1.5f);

        Assert.False(Playing("stars"));
        // Once the round ends, the cutter has lost its Drag component and has moved to x = 8.
        Assert.False(Find("cutter").GetComponent<Drag>());
        Assert.Equal(8f, At("cutter").x, 3);
        Assert.True(Shown("cut_grass_29"));
    }

    [Fact]
    public void Egg_collecting_counts_each_egg_in_the_basket_and_five_cheer_once()
    {
        GameScenes.Load("6_Scene");
        Engine.Step();

        // Each egg dropped on the basket raises the static Drag_Latest.counter_objects, which the
        // base class sets to zero before each test; the first egg sits on basket_slot.
        for (int i = 0; i < 4; i++) DragTo(At("egg_" + i), At("basket"));
        Assert.Equal(4, Drag_Latest.counter_objects);
        Assert.Equal(At("basket_slot"), At("egg_0"));
        DragTo(At("egg_4"), At("basket"));
        // The fifth egg sets the counter back to zero, and the cheer follows within a second.
        Assert.Equal(0, Drag_Latest.counter_objects);
        Engine.Run(1f);
        Assert.True(Playing("stars") && Playing("gudjob"));
        Find("stars").GetComponent<ParticleSystem>().Stop();
        Engine.Run(1.5f);
        Assert.False(Playing("stars"));
    }

    [Fact]
    public void Farming_plants_waters_grows_and_collects_the_tomatoes()
    {
        GameScenes.Load("7_Scene");
        foreach (GameObject soil in new[] { Find("soil_1"), Find("soil_2"), Find("soil_3"), Find("soil_4"), Find("soil_5") })
            soil.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        Engine.Step();

        for (int i = 1; i <= 5; i++)
        {
            // Each bucket is dropped on its soil in turn. After 1.1 seconds its plant sits under
            // drag_plants, the used bucket is at bucket_off, and the next bucket, or water_catle
            // after the fifth, is at bucket_pos.
            DragTo(At("bucket_pos"), At("soil_" + i));
            Engine.Run(1.1f);
            Assert.Same(Find("drag_plants").transform, Find("drag_plant" + i).transform.parent);
            Assert.Equal(At("bucket_off"), At("bucket_" + i));
            Assert.Equal(At("bucket_pos"), At(i < 5 ? "bucket_" + (i + 1) : "water_catle"));
        }
        Assert.True(Playing("water_sound"));

        Engine.Press(-6, -3);
        Engine.Step();
        // Soil 1 is watered twice and soil 5 not at all, so 2.5 seconds later the calander must
        // still be hidden: a repeat does not count toward finishing.
        foreach (int i in new[] { 1, 2, 3, 4, 1 })
        {
            Engine.MovePointer(At("soil_" + i).x, At("soil_" + i).y);
            Engine.Run(0.1f);
            Engine.MovePointer(-6, -3);
            Engine.Run(0.1f);
        }
        Engine.Run(2.5f);
        Assert.False(Shown("calander"));
        // Holding over soil_5 for 1.1 seconds grows drag_plant5 to scale 1 and starts
        // water_plant5's Animator. A tenth of a second later water_catle has lost Drag_Latest and
        // water_sound has stopped.
        Engine.MovePointer(At("soil_5").x, At("soil_5").y);
        Engine.Run(1.1f);
        Engine.Release();
        Assert.Equal(1f, Find("drag_plant5").transform.localScale.x, 2);
        Assert.True(Find("water_plant5").GetComponent<Animator>().enabled);
        Engine.Run(0.1f);
        Assert.False(Find("water_catle").GetComponent<Drag_Latest>());
        Assert.False(Playing("water_sound"));
        Engine.Run(1f);
        // A second later the calander shows day_0. Ten seconds on, the plants animate, drag_plant3
        // can no longer be dragged and the calander is gone, and the tomatoes appear 1.1 seconds
        // after that.
        Assert.True(Shown("calander") && Shown("day_0"));
        Engine.Run(10f);
        Assert.True(Find("drag_plant3").GetComponent<Animator>().enabled && Find("final_plant_0").GetComponent<Animator>().enabled);
        Assert.False(Find("drag_plant3").GetComponent<BoxCollider2D>().enabled || Shown("water_plant3") || Shown("calander"));
        Engine.Run(1.1f);
        Assert.True(Shown("tomato_8") && Shown("indication_final"));
        Engine.Run(1f);
        Assert.Equal(At("bucket_pos"), At("tomato_bucket"));

        // All nine tomatoes, tomato_0 to tomato_8, must be dropped before the cheer.
        for (int i = 0; i < 9; i++) DragTo(At("tomato_" + i), At("tomato_bucket"));
        Assert.True(Playing("stars") && Playing("gudjob"));
    }

    [Fact]
    public void Tractor_ride_moves_the_background_and_five_hits_stop_it()
    {
        GameScenes.Load("8_Scene");
        Engine.Step();

        // Holding the pointer drives the ride: within half a second the background has scrolled
        // left past -0.5 and tire1 has turned.
        Engine.Press(-2, -1);
        Engine.Run(0.5f);
        Assert.True(At("move_bg").x < -0.5f);
        Assert.True(Find("tire1").transform.eulerAngles.z < -50);
        Engine.Run(1f);
        // At 1.5 seconds the first hit lands: hit_parts is near x = -1.5, hitsound plays and
        // tractpr_scene is shifted. Half a second later it is back at the origin and life_1 is
        // shown while life_0 and life_2 are not.
        Assert.InRange(At("hit_parts").x, -1.75f, -1.25f);
        Assert.True(Playing("hitsound"));
        Assert.NotEqual(Vector3.zero, At("tractpr_scene"));
        Engine.Run(0.5f);
        Assert.Equal(Vector3.zero, At("tractpr_scene"));
        Assert.Equal((0f, 1f, 0f), (Find("life_0").transform.localScale.x, Find("life_1").transform.localScale.x, Find("life_2").transform.localScale.x));

        // Six more seconds reach life_5. By then the tractor and tire have lost their Drag and
        // Rotation_scriptOne components and the engine sound has stopped, so another second
        // changes neither the background x nor the tire angle.
        Engine.Run(6f);
        Assert.Equal(1f, Find("life_5").transform.localScale.x);
        Assert.False(Find("tractor (1)").GetComponent<Drag>() || Find("tire1").GetComponent<Rotation_scriptOne>());
        Assert.False(Playing("tracttor_sound"));
        float x = At("move_bg").x, z = Find("tire1").transform.eulerAngles.z;
        Engine.Run(1f);
        Assert.Equal((x, z), (At("move_bg").x, Find("tire1").transform.eulerAngles.z));
    }

    [Fact]
    public void Fishing_rolls_the_line_and_five_fish_in_the_bucket_cheer()
    {
        GameScenes.Load("9_Scene");
        Engine.Step();

        // Clicking the roller disables its collider and starts the string Animator. After two
        // seconds it has turned to 130 degrees and takes clicks again, and a second click plays
        // reverse_string and turns it back to 0; roller_reverse follows the same pattern.
        Engine.Click(5, -1);
        Assert.False(Find("roller").GetComponent<BoxCollider>().enabled);
        Assert.True(Find("string").GetComponent<Animator>().enabled);
        Engine.Run(2f);
        Assert.Equal(130f, Find("roller").transform.eulerAngles.z, 2);
        Assert.True(Find("roller").GetComponent<BoxCollider>().enabled);
        Engine.Click(5, -1);
        Assert.Equal("reverse_string", Find("string").GetComponent<Animator>().state);
        Engine.Run(2f);
        Assert.Equal(0f, Find("roller").transform.eulerAngles.z, 2);
        Engine.Click(5, -2.5f);
        Assert.False(Find("roller_reverse").GetComponent<BoxCollider>().enabled);
        Engine.Run(2f);
        Engine.Click(5, -2.5f);
        Assert.True(Find("string").GetComponent<Animator>().enabled);
        Engine.Run(2f);

        for (int i = 0; i < 5; i++)
        {
            // Each fish is dragged from picker. After 1.1 seconds over a fish, its sprite is on
            // the hook and the fish is hidden; releasing near (-3.95, -3.5) and waiting 1.6
            // seconds puts that sprite in the next bucket slot and clears the hook.
            Engine.Press(At("picker").x, At("picker").y);
            Engine.Step();
            Engine.MovePointer(At("fish_" + i).x, At("fish_" + i).y);
            Engine.Run(1.1f);
            Assert.Equal("fish_" + i, Find("hook").GetComponent<SpriteRenderer>().sprite.name);
            Assert.False(Shown("fish_" + i));
            Engine.MovePointer(-3.95f, -3.5f);
            Engine.Step();
            Engine.Release();
            Engine.Run(1.6f);
            Assert.Equal("fish_" + i, Find("bucket_slot_" + (i + 1)).GetComponent<SpriteRenderer>().sprite.name);
            Assert.Null(Find("hook").GetComponent<SpriteRenderer>().sprite);
        }
        Assert.True(Playing("gudjob") && Playing("stars"));
    }

    [Theory]
    [InlineData("3_Scene")]
    [InlineData("6_Scene")]
    [InlineData("8_Scene")]
    [InlineData("9_Scene")]
    [InlineData("wash_5_eating")]
    public void Birds_fly_their_paths_a_second_apart(string scene)
    {
        GameScenes.Load(scene);
        // At 1.9 seconds the first two birds are under way while brown_bird_3 still sits at x =
        // -9; it moves within the next second.
        Engine.Run(1.9f);
        Assert.True(At("brown_bird").x > -8 && At("brown_bird_2").x > -9);
        Assert.Equal(-9f, At("brown_bird_3").x);
        Engine.Run(1f);
        Assert.True(At("brown_bird_3").x > -9);
        if (scene == "6_Scene") Assert.True(At("duck (1)").x > 0);
    }
}
