/*
 * Drives the card-matching boards through taps and simulated time, then checks the shared
 * GameManager counters, which covers are locked and how far they are scaled, the stars and gudjob
 * effects, and which scene is loaded. The two-pair board of drums and goats moves on to 2.1_Scene
 * after both pairs. 2.1_Scene and cards_gameTwo hold rat, grapes and berry pairs; they differ in
 * whether the last pair sets off the finish and in how long the part_1 shuffle takes to loop. A
 * mismatch is checked to clear the counters about a second after its second card and to bring the
 * covers back to full scale.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CardsTests : SceneTest
{
    static GameManager Counters => GameManager.Instance;
    static float Scale(string name) => Find(name).transform.localScale.x;
    /// <summary>
    /// A card counts as locked when its tk2dButton is disabled, since the button's OnMouseDown then
    /// sends nothing.
    /// </summary>
    static bool Locked(string name) => !Find(name).GetComponent<tk2dButton>().enabled;

    [Fact]
    public void Two_pair_board_keeps_a_found_pair_and_both_pairs_load_the_next_board()
    {
        GameScenes.Load("2_Scene");
        Engine.Step();

        Tap("hide_drum1");
        Assert.Equal(1, Counters.counter_drum);
        // The hit effect is expected to jump onto the card just tapped.
        Assert.Equal(Find("hide_drum1").transform.position, Find("hit_parts").transform.position);
        Assert.True(Find("coming").GetComponent<AudioSource>().isPlaying);
        Tap("hide_drum2");
        Tap("hide_goat1", 1.5f);
        // After the drum pair both drums stay locked and drum2 keeps an x scale near 0, while
        // goat1, tapped 1.5 s before, is back near 1.
        Assert.True(Locked("hide_drum1") && Locked("hide_drum2"));
        Assert.Equal(0f, Scale("hide_drum2"), 1);
        Assert.Equal(1f, Scale("hide_goat1"), 1);

        Tap("hide_goat2", 0.5f);
        Assert.True(Find("stars").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Find("gudjob").GetComponent<AudioSource>().isPlaying);
        // On this board both counters return to zero once the second pair is found; the three-pair
        // boards keep theirs at 2.
        Assert.Equal((0, 0), (Counters.counter_drum, Counters.counter_goat));
        // The stars are stopped by hand, so the next check shows that nothing starts them again
        // within a second.
        Find("stars").GetComponent<ParticleSystem>().Stop();
        Engine.Run(1f);
        Assert.False(Find("stars").GetComponent<ParticleSystem>().isPlaying);
        // Counting from the last tap, 0.5 + 1 + 2.8 = 4.3 s still shows 2_Scene and 4.6 s shows
        // 2.1_Scene, so the next board loads between the two.
        Engine.Run(2.8f);
        Assert.Equal("2_Scene", Scenes.current);
        Engine.Run(0.3f);
        Assert.Equal("2.1_Scene", Scenes.current);
    }

    [Fact]
    public void Two_pair_board_after_a_rat_on_the_three_pair_board_goat_pair_locks_the_goats()
    {
        GameScenes.Load("2.1_Scene");
        Engine.Step();
        // The rat is tapped on the three-pair board before 2_Scene is loaded over it, so this
        // board starts after that tap.
        Tap("hide_rat1");
        SceneManager.LoadScene("2_Scene");
        Engine.Run(0.1f);

        Tap("hide_goat1");
        Tap("hide_goat2");
        Tap("hide_drum1", 1.5f);
        // Only the matched goats are locked; the drum pair is still in play.
        Assert.True(Locked("hide_goat1") && Locked("hide_goat2"));
        Assert.False(Locked("hide_drum2"));
        Assert.Equal(1f, Scale("hide_drum1"), 1);
        // A tap on a locked goat sends nothing, so counter_goat still holds the 2 from its pair.
        Tap("hide_goat1");
        Assert.Equal(2, Counters.counter_goat);
    }

    [Fact]
    public void Two_pair_board_mismatch_clears_the_counters_once_after_a_second_and_covers_all_four()
    {
        GameScenes.Load("2_Scene");
        Engine.Step();

        // A second tap on the same card must not count again: 0.7 s after goat1 the counters read
        // (1, 1).
        Tap("hide_drum1");
        Tap("hide_drum1");
        Tap("hide_goat1", 0.7f);
        Assert.Equal((1, 1), (Counters.counter_drum, Counters.counter_goat));
        // At 0.7 + 0.3 = 1 s after the mismatching tap, the counters are cleared.
        Engine.Run(0.3f);
        Assert.Equal((0, 0), (Counters.counter_drum, Counters.counter_goat));
        Engine.Run(2f);
        foreach (string cover in new[] { "hide_drum1", "hide_drum2", "hide_goat1", "hide_goat2" }) Assert.Equal(1f, Scale(cover), 2);
        // Exactly one output line reads wrong, so the double tap on drum1 did not raise a second
        // mismatch.
        Assert.Single(output.ToString().Split('\n'), line => line.Trim() == "wrong");
        Tap("hide_drum1");
        Assert.Equal(1, Counters.counter_drum);
    }

    /// <summary>
    /// Taps listed in pair order, so every two taps complete a pair.
    /// </summary>
    static readonly string[] perfect = { "hide_rat1", "hide_rat2", "hide_grapes1", "hide_grapes2", "hide_berry1", "hide_berry2" };

    [Fact]
    public void Three_pair_board_finishes_on_the_last_card()
    {
        GameScenes.Load("2.1_Scene");
        Engine.Step();

        // Five taps leave the berry pair one card short, and 0.6 s later the finish has still not
        // started.
        for (int i = 0; i < 5; i++) Tap(perfect[i]);
        Engine.Run(0.6f);
        Assert.False(Find("stars").GetComponent<ParticleSystem>().isPlaying);

        Tap(perfect[5], 0.5f);
        // Unlike the two-pair board, each counter stays at 2 after the finish.
        Assert.Equal((2, 2, 2), (Counters.counter_rat, Counters.counter_grapes, Counters.counter_berry));
        Assert.True(Find("stars").GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Find("gudjob").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Two_of_the_three_pair_boards_has_no_finish()
    {
        GameScenes.Load("cards_gameTwo");
        Engine.Step();

        foreach (string card in perfect) Tap(card);
        Engine.Run(1f);

        Assert.False(Find("stars").GetComponent<ParticleSystem>().isPlaying);
    }

    [Theory]
    [InlineData("2.1_Scene")]
    [InlineData("cards_gameTwo")]
    public void Three_pair_board_locks_a_pair_at_two_while_a_rat_and_a_berry_are_wrong_and_plays_on(string board)
    {
        GameScenes.Load(board);
        Engine.Step();

        foreach (string card in new[] { "hide_grapes1", "hide_grapes2", "hide_rat1", "hide_berry1" }) Tap(card);
        // A found pair is taken out of play: both its collider and its sprite renderer are off.
        foreach (string card in new[] { "hide_grapes1", "hide_grapes2" })
            Assert.False(Find(card).GetComponent<BoxCollider>().enabled || Find(card).GetComponent<SpriteRenderer>().enabled);
        Engine.Run(1f);
        // The rat and berry mismatch clears only those two counters; grapes keeps its 2.
        Assert.Equal((0, 2, 0), (Counters.counter_rat, Counters.counter_grapes, Counters.counter_berry));
        Assert.True(Find("hide_rat1").GetComponent<BoxCollider>().enabled && Find("hide_berry1").GetComponent<BoxCollider>().enabled);

        foreach (string card in new[] { "hide_rat1", "hide_rat2", "hide_berry1", "hide_berry2" }) Tap(card);
        Engine.Run(0.5f);
        // The same full set of pairs sets off the stars only on 2.1_Scene.
        Assert.Equal(board == "2.1_Scene", Find("stars").GetComponent<ParticleSystem>().isPlaying);
    }

    [Theory]
    [InlineData("2.1_Scene", "hide_rat1", "hide_grapes1")]
    [InlineData("2.1_Scene", "hide_grapes1", "hide_berry1")]
    [InlineData("2.1_Scene", "hide_berry1", "hide_rat1")]
    [InlineData("cards_gameTwo", "hide_rat1", "hide_grapes1")]
    [InlineData("cards_gameTwo", "hide_grapes1", "hide_berry1")]
    [InlineData("cards_gameTwo", "hide_berry1", "hide_rat1")]
    public void Three_pair_board_covers_every_card_again_a_second_after_a_mismatch(string board, string first, string second)
    {
        GameScenes.Load(board);
        Engine.Step();

        Tap(first);
        Tap(first);
        Tap(second, 0.7f);
        // Each card has been counted only once, so the sum of the counters is 2.
        Assert.True(Scale(second) < 0.3f);
        Assert.Equal(2, Counters.counter_rat + Counters.counter_grapes + Counters.counter_berry);
        Engine.Run(0.3f);
        Assert.Equal((0, 0, 0), (Counters.counter_rat, Counters.counter_grapes, Counters.counter_berry));
        // By 0.7 + 0.3 + 1.1 = 2.1 s both cards are back at full scale and their colliders are on
        // again.
        Engine.Run(1.1f);
        foreach (string card in new[] { first, second }) Assert.True(Scale(card) > 0.99f && Find(card).GetComponent<BoxCollider>().enabled);
    }

    [Theory]
    [InlineData("2.1_Scene", 10f)]
    [InlineData("cards_gameTwo", 13f)]
    public void Three_pair_board_shuffle_keeps_looping(string board, float again)
    {
        GameScenes.Load(board);
        // With again = 10 for 2.1_Scene, part_1 is at y -2.23 at 4.5 s, at 0 at 9.9 s and at -2.23
        // again at 11.1 s; on cards_gameTwo the return to 0 comes three seconds later.
        Engine.Run(4.5f);
        Assert.Equal(-2.23f, Find("part_1").transform.position.y, 2);
        Engine.Run(again - 4.6f);
        Assert.Equal(0f, Find("part_1").transform.position.y, 2);
        Engine.Run(1.2f);
        Assert.Equal(-2.23f, Find("part_1").transform.position.y, 2);
    }
}
