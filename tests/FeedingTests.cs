/*
 * Tests the hen-feeding scene and the cow-eating scene that GameScenes.Load builds. Each test
 * loads a scene and steps once so the scene scripts have started. It then taps buttons, drags
 * objects or sends messages, and reads back sprite visibility, animators, sounds, bar scales and
 * positions. The hen tests read and overwrite public henFeeding fields to choose what counts as
 * wanted, while the cow tests read GameManager.Instance for the wanted food and the fill amount.
 * Time moves only through Engine.Run, so each assertion sees the scene at a fixed time after the
 * action before it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FeedingTests : SceneTest
{
    /// <summary>
    /// The three arrays are parallel and indexed by food number 0 to 2, the same index as
    /// henFeeding.food_wanted and the eat_things sprites. The mark spellings differ from the button
    /// names and must match the correct_catch_ and wrong_catch_ objects that GameScenes.Hen
    /// creates.
    /// </summary>
    static readonly string[] buttons = { "grass", "dry_grass", "grains" };
    static readonly string[] marks = { "grass", "drygrass", "grain" };
    static readonly string[] bars = { "grassPower_bar", "dryGrasspower_bar", "grain_bar" };
    /// <summary>
    /// Reads the SpriteRenderer's enabled flag, which every object made by GameScenes.Thing has.
    /// </summary>
    static bool Shown(string name) => Find(name).GetComponent<SpriteRenderer>().enabled;
    static Vector3 At(string name) => Find(name).transform.position;

    /// <summary>
    /// Loading and then stepping one frame lets henFeeding pick its first wanted food before a test
    /// reads hen_wated or food_wanted.
    /// </summary>
    static henFeeding Hen()
    {
        GameScenes.Load("4_Scene");
        Engine.Step();
        return Find("hen_feeding").GetComponent<henFeeding>();
    }

    [Fact]
    public void Hen_asks_for_foods_and_four_of_each_fill_the_bars_and_play_stars()
    {
        // With this seed the hen asks again for foods whose bars are already full.
        UnityEngine.Random.InitState(2);
        henFeeding hen = Hen();
        // GameScenes.Hen nests slot, bubble and wanted sprite, so the first child of the hen's
        // child at hen_wated is the bubble of the slot that is asking.
        Transform bubble = hen.Hen_Object.transform.GetChild(hen.hen_wated).GetChild(0);
        Assert.True(bubble.GetComponent<Animator>().enabled);
        Assert.Same(hen.eat_things[hen.food_wanted], bubble.GetChild(0).GetComponent<SpriteRenderer>().sprite);
        // Three seconds after loading, source_object must be at x -6 to one decimal place.
        Engine.Run(3f);
        Assert.Equal(-6f, At("source_object").x, 1);

        // Each pass taps the button of whatever food the hen wants at that moment. The cap of 100
        // turns a scene that never plays the stars into a failed assertion rather than an endless
        // loop.
        int fed = 0;
        for (; fed < 100 && !Find("stars").GetComponent<ParticleSystem>().isPlaying; fed++)
            Tap(buttons[hen.food_wanted], 4.2f);

        Assert.True(Find("stars").GetComponent<ParticleSystem>().isPlaying);
        // Four taps for each of three foods make 12, the fewest that could fill every bar, so with
        // this seed the count must go past that.
        Assert.True(fed > 12);
        // Comparing tuples checks each bar's final x scale and height in one assertion.
        foreach (string bar in bars) Assert.Equal((1.35f, 5f), (Find(bar).transform.localScale.x, At(bar).y));
        Assert.Equal(5f, At("grass_Power").y);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void Wanted_food_counts_into_its_bar_shows_its_correct_mark_and_locks_its_button(int food)
    {
        // After loading, only the flag for the food under test is set, so that food alone counts
        // as wanted.
        henFeeding hen = Hen();
        (hen.grass, hen.dry_grass, hen.grain) = (food == 0, food == 1, food == 2);

        Tap(buttons[food], 0.1f);
        Tap(buttons[food], 0.5f);
        Assert.True(Shown("correct_catch_" + marks[food]));
        Assert.False(Shown("wrong_catch_" + marks[food]));
        Assert.Equal(0.25f, Find(bars[food]).transform.localScale.x);
        // Half a second after the taps the button is locked and a bubble animates again, and three
        // seconds later the button is enabled once more.
        Engine.Run(0.5f);
        Assert.False(Find(buttons[food]).GetComponent<tk2dButton>().enabled);
        Assert.True(hen.Hen_Object.transform.GetChild(hen.hen_wated).GetChild(0).GetComponent<Animator>().enabled);
        Engine.Run(3f);
        Assert.True(Find(buttons[food]).GetComponent<tk2dButton>().enabled);
    }

    [Theory]
    [InlineData("grass", "grass")]
    [InlineData("dry_grass", "drygrass")]
    [InlineData("grains", "grain")]
    [InlineData("insect", "insect")]
    public void Another_food_shows_its_wrong_mark_and_counts_nothing(string button, string mark)
    {
        // With all three flags false, any tap is wrong, including insect, which has no flag and no
        // bar.
        henFeeding hen = Hen();
        (hen.grass, hen.dry_grass, hen.grain) = (false, false, false);

        Tap(button, 0.6f);

        Assert.True(Shown("wrong_catch_" + mark));
        Assert.False(Shown("correct_catch_" + mark));
        // Each bar keeps the scale of 1 it was built with, so a wrong food counts into none of
        // them.
        foreach (string bar in bars) Assert.Equal(1f, Find(bar).transform.localScale.x);
        Engine.Run(0.5f);
        // Exactly one of the three slots' bubbles may animate, so a wrong tap still leads to a
        // single new request.
        Assert.Single(Enumerable.Range(0, 3), i => hen.Hen_Object.transform.GetChild(i).GetChild(0).GetComponent<Animator>().enabled);
    }

    /// <summary>
    /// Read fresh on every use, since each feeding changes what the cow wants.
    /// </summary>
    static int Wanted => GameManager.Instance.fruit_wanted;

    static void Feed()
    {
        Vector3 from, to;
        // Index 2 has no basket (its foods entry is empty), so the water bowl is dragged to
        // pony_collider. For any other index the basket's second child, the draggable eat object
        // after the _back sprite, is dragged to eating_collider2.
        if (Wanted == 2) (from, to) = (At("water_bowl"), At("pony_collider"));
        else (from, to) = (Find(GameScenes.foods[Wanted]).transform.GetChild(1).position, At("eating_collider2"));
        DragTo(from, to);
    }

    [Fact]
    public void Cow_eats_what_it_asks_for_until_the_bar_is_full_and_the_next_and_back_buttons_come()
    {
        GameScenes.Load("wash_5_eating");
        Engine.Step();
        Assert.Equal(1.5f, Camera.main.aspect);
        // At the start only the wanted basket's food may have its collider on. Index 2 is skipped
        // because it has no basket.
        for (int i = 0; i < 6; i++)
            if (i != 2) Assert.Equal(i == Wanted, Find(GameScenes.foods[i]).transform.GetChild(1).GetComponent<BoxCollider>().enabled);
        Assert.Equal("eat_" + Wanted, Find("eat2").GetComponent<SpriteRenderer>().sprite.name);

        bool water = false, food = false;
        // The loop ends once next_button reaches local x 387. At 0.1 per feeding, about ten
        // feedings fill the bar, and 15 bounds the loop if the button never moves.
        for (int n = 0; n < 15 && Find("next_button").transform.localPosition.x != 387; n++)
        {
            // Both values are taken before Feed, because feeding changes the wanted food and the
            // fill amount.
            int want = Wanted;
            float fill = GameManager.Instance.fill_amount;
            Feed();
            Assert.False(Shown("think"));
            // Below full, each feeding adds exactly 0.1 to the bar; for example, 0.3 before gives
            // 0.4 after.
            if (fill < 1) Assert.Equal(fill + 0.1f, Find("loadingBarFront").GetComponent<Image>().fillAmount);
            if (want == 2)
            {
                Engine.Run(0.6f);
                Assert.True(Find("drink_anime").GetComponent<Animator>().enabled);
                Engine.Run(3.5f);
                // After drinking, the bowl must be back at (-0.11, 0.48), with three decimal
                // places of tolerance on the distance.
                Assert.Equal(0f, Vector3.Distance(new Vector3(-0.11f, 0.48f, 0), At("water_bowl")), 3);
                water = true;
            }
            else
            {
                // A basket food starts the open animation at once, before any time passes.
                Assert.True(Find("open").GetComponent<Animator>().enabled);
                Engine.Run(3.3f);
                // After eating, the basket's second child is an object whose name ends in _clone.
                Assert.EndsWith("_clone", Find(GameScenes.foods[want]).transform.GetChild(1).name);
                food = true;
            }
            Assert.True(Find("think").GetComponent<Animator>().enabled);
        }

        // Requiring both flags makes the run feed water and a basket food at least once each.
        Assert.True(water && food);
        Assert.Equal((387f, -123f), (Find("next_button").transform.localPosition.x, Find("next_button").transform.localPosition.y));
        Assert.Equal(-263f, Find("back_button").transform.localPosition.x);
    }

    [Theory]
    [InlineData("Next", 0, "LoadingScene")]
    [InlineData("Back", 0, "LoadingScene")]
    [InlineData("button", 2, "decoration_scene")]
    [InlineData("button", 1, "wash_4")]
    public void Next_back_and_the_scene_buttons_empty_the_bar_and_load_their_scene(string handler, int arg, string scene)
    {
        GameScenes.Load("wash_5_eating");
        Engine.Step();
        // A nonzero fill makes the reset to 0 observable.
        GameManager.Instance.fill_amount = 0.5f;

        // Only the button handler takes an argument, and its number picks the scene: 2 for
        // decoration_scene, 1 for wash_4.
        if (handler == "button") Find("GameObject").SendMessage(handler, arg);
        else Find("GameObject").SendMessage(handler);
        Engine.Step();

        Assert.Equal(0f, GameManager.Instance.fill_amount);
        Assert.Equal(scene, Scenes.current);
    }

    [Fact]
    public void Cow_eating_on_its_own_plays_one_eating_animation()
    {
        GameScenes.Load("wash_5_eating");
        Engine.Step();

        Find("GameObject").SendMessage("Cow_Self_Eating");

        string[] eating = { "s_apple", "s_nashpati", "s_orange", "s_flower_1", "s_flower_2" };
        // Comparing with a one-element array checks both that a single eating animator runs and
        // that it is the one indexed by self_fruit_wanted.
        Assert.Equal(new[] { eating[GameManager.Instance.self_fruit_wanted] }, eating.Where(e => Find(e).GetComponent<Animator>().enabled));
    }

    [Fact]
    public void Eating_animation_events_swap_and_play_what_they_name()
    {
        GameScenes.Load("wash_5_eating");
        Engine.Step();
        GameObject cow = Find("cow");

        // eating_anime hides the cow sprite and shows the eating animation with its sound, then
        // swaps back within 2.3 seconds.
        cow.SendMessage("eating_anime");
        Assert.False(Shown("cow"));
        Assert.True(Shown("eating_anime") && Find("eating_anime").GetComponent<Animator>().enabled);
        Assert.True(Find("bunny_eat (1)").GetComponent<AudioSource>().isPlaying);
        Engine.Run(2.3f);
        Assert.True(Shown("cow"));
        Assert.False(Shown("eating_anime") || Find("eating_anime").GetComponent<Animator>().enabled);

        // drink_sound and front_layer take 1 to switch on and 0 to switch off.
        cow.SendMessage("drink_sound", 1);
        Assert.True(Find("drink_sound").GetComponent<AudioSource>().isPlaying);
        cow.SendMessage("drink_sound", 0);
        Assert.False(Find("drink_sound").GetComponent<AudioSource>().isPlaying);
        cow.SendMessage("front_layer", 0);
        Assert.False(Shown("front_layer"));
        cow.SendMessage("front_layer", 1);
        Assert.True(Shown("front_layer"));
    }
}
