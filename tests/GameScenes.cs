/*
 * Builds the game scenes for the tests in code. Load first runs Scenes.Build for the name and then
 * adds that game's objects for the twelve game names it knows; any other name gets only what
 * Scenes.Build makes. Each builder starts with Common for the camera and shared effect objects,
 * creates named objects through Thing, Add and Tool, and sets the game scripts' public fields
 * directly. Each one ends by passing the object that holds its main script to Scenes.Menu. The
 * positions, tags, parents and enabled flags set here are the start state the tests assert
 * against.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game scenes the tests play. The Unity scenes are not in the repo, so each builder makes the
/// objects that its scripts look up by name or by field, placed so that the pointer and the triggers
/// reach them. Load is the tests' scene loader: the host builds the menus, this the games.
/// </summary>
public static class GameScenes
{
    /// <summary>
    /// The checks are separate ifs rather than else-ifs, but the names differ, so at most one
    /// builder runs. Build comes first, so the builder adds to the scene it has just made. The card
    /// and care builders are shared and take script types; for example, 5.1_Scene gets the pig
    /// versions of the wash, picker and injury scripts.
    /// </summary>
    public static void Load(string scene)
    {
        Scenes.Build(scene);
        if (scene == "2_Scene") Cards();
        if (scene == "2.1_Scene") ThreeCards(typeof(cards_gameThree));
        if (scene == "cards_gameTwo") ThreeCards(typeof(cards_gameTwo));
        if (scene == "3_Scene") Fields();
        if (scene == "4_Scene") Hen();
        if (scene == "5_Scene") Care(typeof(cow_wash), typeof(picker_collider), typeof(injury_collider));
        if (scene == "5.1_Scene") Care(typeof(pig_wash), typeof(picker_colliderPig), typeof(injury_colliderPig));
        if (scene == "6_Scene") Eggs();
        if (scene == "7_Scene") Farming();
        if (scene == "8_Scene") Tractor();
        if (scene == "9_Scene") Fishing();
        if (scene == "wash_5_eating") CowEating();
    }

    /// <summary>An object with a sprite, an animator (off), an audio source and particles.</summary>
    public static GameObject Thing(string name, float x = 0, float y = 0, GameObject parent = null, params Type[] more)
    {
        // The Animator starts disabled so tests can tell when a script turns an animation on.
        GameObject o = Scenes.Object(name, x, y, typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource), typeof(ParticleSystem));
        o.GetComponent<Animator>().enabled = false;
        foreach (Type t in more) o.AddComponent(t);
        // Setting transform.parent keeps the world position, so x and y stay world coordinates for
        // children too.
        if (parent) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>
    /// Adds T through Thing and returns it. scale sets x and y only, and a scale of 0, as used for
    /// the tractor lives, shrinks the object to nothing.
    /// </summary>
    static T Add<T>(string name, float x, float y, GameObject parent = null, float scale = 1) where T : Component
    {
        GameObject o = Thing(name, x, y, parent, typeof(T));
        o.transform.localScale = new Vector3(scale, scale, 1);
        return o.GetComponent<T>();
    }

    static void Common()
    {
        // The camera sits at z -10, behind the scene objects at z 0 and the tools at z -1.
        Scenes.Object("Main Camera", 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        foreach (string name in new[] { "hit_parts", "coming", "stars", "gudjob" }) Thing(name);
    }

    /// <summary>
    /// Three birds start at x -9 on rows y 4, 3 and 2. Each has a path, New Path 1 to 3, that runs
    /// from x 9 to x -9 on the same row.
    /// </summary>
    static void Birds()
    {
        string[] birds = { "brown_bird", "brown_bird_2", "brown_bird_3" };
        for (int i = 0; i < 3; i++)
        {
            Thing(birds[i], -9, 4 - i);
            Path("New Path " + (i + 1), new Vector3(9, 4 - i, 0), new Vector3(-9, 4 - i, 0));
        }
    }

    /// <summary>
    /// The object's name doubles as the iTween path name, and nodes are added in the given order.
    /// </summary>
    public static void Path(string name, params Vector3[] nodes)
    {
        var path = new GameObject(name).AddComponent<iTweenPath>();
        path.pathName = name;
        path.nodes.AddRange(nodes);
    }

    /// <summary>
    /// Moving the tool to z -1 puts it one unit nearer the camera than the scene objects at z 0.
    /// </summary>
    static GameObject Tool<T>(string name, float x, float y) where T : Component
    {
        GameObject o = Add<T>(name, x, y).gameObject;
        o.transform.position = new Vector3(x, y, -1);
        return o;
    }

    static void Cards()
    {
        Common();
        GameObject board = Scenes.Object("cards", 0, 0, typeof(cards_game));
        Thing("part_1", -6, 0);
        Thing("part_2", 6, 0);
        string[] covers = { "hide_drum1", "hide_goat1", "hide_drum2", "hide_goat2" };
        // Covers sit at x -3, -1, 1 and 3, and each button sends the board a message named after
        // itself.
        for (int i = 0; i < covers.Length; i++) Scenes.Button(covers[i], -3 + 2 * i, 0, board, covers[i]);
        Scenes.Menu(board);
    }

    public static void ThreeCards(Type kind)
    {
        Common();
        GameObject board = Scenes.Object("cards", 0, 0, kind);
        Thing("part_1", -6, 0);
        Thing("part_2", 6, 0);
        string[] covers = { "hide_rat1", "hide_grapes1", "hide_berry1", "hide_rat2", "hide_grapes2", "hide_berry2" };
        // Six covers sit at x -5 to 5 in steps of 2, and each also gets a SpriteRenderer.
        for (int i = 0; i < covers.Length; i++) Scenes.Button(covers[i], -5 + 2 * i, 0, board, covers[i]).AddComponent<SpriteRenderer>();
        Scenes.Menu(board);
    }

    static void Fields()
    {
        Common();
        Birds();
        Thing("cutter_parts");
        GameObject cutter = Tool<Drag>("cutter", -6, -4);
        // The Fields_scene collider is a half-scale child of the draggable cutter, so it moves
        // with the cutter.
        GameObject collider = Add<Fields_scene>("collider", -6, -4, cutter, 0.5f).gameObject;
        collider.AddComponent<BoxCollider>();
        // The 30 pieces form a 6 by 5 grid from (-4, -3) in steps of 1.5; for example, piece 7
        // lands at (-2.5, -1.5). Each has a hidden cut_grass child at the same spot.
        for (int i = 0; i < 30; i++)
        {
            GameObject piece = Add<BoxCollider>("grass_" + i, -4 + 1.5f * (i % 6), -3 + 1.5f * (i / 6)).gameObject;
            piece.tag = "cutting_tag";
            Thing("cut_grass_" + i, piece.transform.position.x, piece.transform.position.y, piece).GetComponent<SpriteRenderer>().enabled = false;
        }
        Scenes.Menu(collider);
    }

    static void Hen()
    {
        Common();
        GameObject hen = Thing("hen", 0, 2);
        // The hen's children nest as hen_slot_i, bubble_i and wanted_i, the chain the tests walk
        // with GetChild(hen_wated).GetChild(0).GetChild(0).
        for (int i = 0; i < 3; i++)
        {
            GameObject bubble = Thing("bubble_" + i, i, 3, Thing("hen_slot_" + i, i, 3, hen));
            Thing("wanted_" + i, i, 3, bubble);
        }
        henFeeding feeding = Add<henFeeding>("hen_feeding", 0, 0);
        feeding.Hen_Object = hen;
        // The sprite order grass, dry_grass, grain gives each food number its sprite.
        feeding.eat_things = new[] { new Sprite { name = "grass" }, new Sprite { name = "dry_grass" }, new Sprite { name = "grain" } };
        foreach (string name in new[] { "source_object", "grassPower_bar", "dryGrasspower_bar", "grain_bar", "grass_Power", "dry_grassPower", "grain_power", "sitta" })
            Thing(name);
        // Both marks of each food start hidden, so a test can see which one a tap turns on.
        foreach (string food in new[] { "grass", "drygrass", "grain", "insect" })
        {
            Thing("correct_catch_" + food).GetComponent<SpriteRenderer>().enabled = false;
            Thing("wrong_catch_" + food).GetComponent<SpriteRenderer>().enabled = false;
        }
        // Each food button sends its own handler message to the henFeeding object.
        Scenes.Button("grass", -3, -4, feeding.gameObject, "grass_func");
        Scenes.Button("dry_grass", -1, -4, feeding.gameObject, "dry_grassFunc");
        Scenes.Button("grains", 1, -4, feeding.gameObject, "grains_func");
        Scenes.Button("insect", 3, -4, feeding.gameObject, "insect_func");
        Scenes.Menu(feeding.gameObject);
    }

    /// <summary>Cow or pig care: soap, shower, towel, picker and tube, each brought in by its button.</summary>
    static void Care(Type wash, Type picker, Type injury)
    {
        Common();
        foreach (string name in new[] { "soap_parts", "soap_sound", "water_partss", "water_sound" }) Thing(name);
        Thing("off_scene", 12, 0);
        GameObject soap = Tool<Drag>("soap", -8, 2.5f);
        // The controller that holds the wash script is a half-scale child of the soap, and the
        // step buttons and Scenes.Menu send to it.
        GameObject controller = Add<BoxCollider>("collider", -8, 2.5f, soap, 0.5f).gameObject;
        controller.AddComponent(wash);
        Add<BoxCollider>("washing_collider", -8, 1.39f, Tool<Drag>("washing_gun", -8, 1.39f), 0.5f).gameObject.AddComponent(wash);
        Tool<Drag>("towel", -8, 0).AddComponent(wash);
        GameObject picker_tone = Tool<Drag>("picker_tone", -8, -2);
        picker_tone.AddComponent(wash);
        Add<BoxCollider>("picker_tip", -8, -2, picker_tone, 0.3f).tag = "picker";
        GameObject tube = Tool<Drag>("tube_obj", -8, -3.5f);
        Thing("tube_anim", -8, -3.5f, tube);
        Thing("paste_anim", -8, -3.5f, tube);
        Add<BoxCollider>("collider_past", -8, -3.5f, tube, 0.3f);
        // Each row pairs a button name with the message it sends to the controller.
        string[,] buttons = { { "soap_btn", "soap" }, { "picker_btn", "picker" }, { "shower_btn", "shower" }, { "towel_btn", "towel" }, { "tube", "itch_guard" } };
        for (int i = 0; i < 5; i++)
        {
            // The five buttons sit at y 4.5 from x -6 in steps of 1.5 and start at zero scale.
            // Only the first, soap_btn, has its collider enabled.
            GameObject button = Scenes.Button(buttons[i, 0], -6 + 1.5f * i, 4.5f, controller, buttons[i, 1]);
            button.AddComponent<Animator>();
            button.transform.localScale = Vector3.zero;
            button.GetComponent<BoxCollider>().enabled = i == 0;
        }
        GameObject bubbles = Thing("bubbles", 0, 1);
        // The 341 tagged bubbles share the spot (0, 1) and start fully transparent.
        for (int i = 0; i < 341; i++)
        {
            GameObject bubble = Add<BoxCollider>("bubble", 0, 1, bubbles).gameObject;
            bubble.tag = "bubble";
            bubble.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }
        GameObject drops = Thing("water_dropes");
        // Twenty hidden drops tagged akela_drope sit together at (3, -0.5).
        for (int i = 0; i < 20; i++)
        {
            GameObject drop = Add<BoxCollider>("drop", 3, -0.5f, drops).gameObject;
            drop.tag = "akela_drope";
            drop.GetComponent<SpriteRenderer>().enabled = false;
        }
        GameObject sticks = Thing("sticks_obj");
        GameObject wounds = Thing("injury_obj");
        // Sticks and wounds are numbered 1 to 4 and placed at x -1, 1, 3 and 5, with sticks at y 3
        // and wounds at y -3. Both start inactive.
        for (int i = 1; i <= 4; i++)
        {
            GameObject stick = Add<BoxCollider>("stick_" + i, -3 + 2 * i, 3, sticks).gameObject;
            stick.tag = "stick";
            // In Unity, trigger events need a Rigidbody on one of the two colliders. Gravity is
            // off so the sticks stay where they are placed.
            stick.AddComponent<Rigidbody>().useGravity = false;
            stick.AddComponent(picker);
            Thing("stick_end_" + i, -3 + 2 * i, 2.6f, stick);
            stick.SetActive(false);
            GameObject wound = Add<BoxCollider>("injury_" + i, -3 + 2 * i, -3, wounds).gameObject;
            wound.tag = "injury_tag";
            wound.AddComponent(injury);
            Thing("injury_spot_" + i, -3 + 2 * i, -3, wound);
            Thing("past_" + i, -3 + 2 * i, -3, wound).GetComponent<SpriteRenderer>().enabled = false;
            wound.SetActive(false);
        }
        Scenes.Menu(controller);
    }

    static void Eggs()
    {
        Common();
        Birds();
        Thing("duck (1)", 0, -4);
        Path("New Path 8", new Vector3(4, -4, 0), new Vector3(-4, -4, 0));
        GameObject controller = Scenes.Object("egg_scene", 0, 0, typeof(egg_collecting));
        GameObject basket = Thing("basket", 4, -2);
        basket.transform.localScale = new Vector3(2, 2, 1);
        GameObject nest = Thing("basket_slot", 4, -2);
        for (int i = 0; i < 5; i++)
        {
            // Five eggs sit at y 2 from x -4 in steps of 1.5. Each has the double-size basket in
            // Rects and the basket_slot as fixed_position.
            Drag_Latest egg = Add<Drag_Latest>("egg_" + i, -4 + 1.5f * i, 2);
            egg.Rects = new[] { basket };
            egg.fixed_position = nest;
        }
        Scenes.Menu(controller);
    }

    static void Farming()
    {
        Common();
        GameObject controller = Scenes.Object("farming", 0, 0, typeof(farming_scene));
        Thing("water_sound");
        Thing("bucket_pos", -6, -3);
        Thing("bucket_off", -12, -3);
        Thing("drag_plants");
        GameObject watering = Thing("water_plantObj");
        string[] messages = { "bucket_two", "bucket_three", "bucket_four", "bucket_five", "water_catle" };
        // Only bucket_1 starts at bucket_pos (x -6), and buckets 2 to 5 wait at bucket_off (x
        // -12). Soil i lies at x -3 + 2i, so from x -1 to 7.
        for (int i = 1; i <= 5; i++)
        {
            GameObject bucket = Thing("bucket_" + i, i == 1 ? -6 : -12, -3);
            GameObject soil = Thing("soil_" + i, -3 + 2 * i, -1);
            Drag_Latest plant = Add<Drag_Latest>("drag_plant" + i, bucket.transform.position.x, -3, bucket);
            plant.Rects = new[] { soil };
            plant.fixed_position = soil;
            plant.sendMssage_object = controller;
            // Plant i gets messages[i - 1], so drag_plant1 sends bucket_two and drag_plant5 sends
            // water_catle to the controller.
            plant.sendmessagne_name = messages[i - 1];
            Add<BoxCollider>("water_plant" + i, -3 + 2 * i, -1, watering);
        }
        Drag_Latest can = Add<Drag_Latest>("water_catle", -12, -3);
        // The can is given an empty Rects array.
        can.Rects = new GameObject[0];
        // The can's half-scale collider child carries a second farming_scene.
        Add<BoxCollider>("collider", -12, -3, can.gameObject, 0.5f).gameObject.AddComponent<farming_scene>();
        Thing("calander").GetComponent<SpriteRenderer>().enabled = false;
        GameObject days = Thing("calander_obj");
        // Ten hidden day sprites, day_0 to day_9, sit under calander_obj.
        for (int i = 0; i < 10; i++) Thing("day_" + i, 0, 0, days).GetComponent<SpriteRenderer>().enabled = false;
        GameObject grown = Thing("final_plantObj");
        for (int i = 0; i < 5; i++) Thing("final_plant_" + i, 0, 0, grown);
        GameObject tomato_bucket = Thing("tomato_bucket", -12, -3);
        tomato_bucket.transform.localScale = new Vector3(2, 2, 1);
        GameObject slot = Thing("tomato_slot", -12, -3, tomato_bucket);
        GameObject tomatoes = Thing("tomato_obj");
        // Nine tomatoes from x -4 to 4 at y 2 start hidden with their 2D colliders off. Each
        // points at the tomato bucket and its slot.
        for (int i = 0; i < 9; i++)
        {
            Drag_Latest tomato = Add<Drag_Latest>("tomato_" + i, -4 + i, 2, tomatoes);
            tomato.Rects = new[] { tomato_bucket };
            tomato.fixed_position = slot;
            tomato.GetComponent<SpriteRenderer>().enabled = false;
            tomato.GetComponent<BoxCollider2D>().enabled = false;
        }
        Thing("indication_final").GetComponent<SpriteRenderer>().enabled = false;
        Scenes.Menu(controller);
    }

    static void Tractor()
    {
        Common();
        Birds();
        foreach (string name in new[] { "hitsound", "tractpr_scene", "tire1", "tire2" }) Thing(name);
        // The tractor sound is already playing when the scene starts.
        Thing("tracttor_sound").GetComponent<AudioSource>().Play();
        GameObject background = Thing("move_bg");
        // Five stones tagged shake_object ride on move_bg at x 1, 4, 7, 10 and 13.
        for (int i = 0; i < 5; i++) Add<BoxCollider>("stone_" + i, 1 + 3 * i, -1, background).gameObject.tag = "shake_object";
        GameObject lives = Thing("life_line", 0, 4);
        // Six life sprites, life_0 to life_5, all start at zero scale.
        for (int i = 0; i <= 5; i++) Add<SpriteRenderer>("life_" + i, i, 4, lives, 0);
        GameObject tractor = Tool<Drag>("tractor (1)", -2, -1);
        Drag drag = tractor.GetComponent<Drag>();
        drag.move_bg = background;
        // GameObject.Find finds the tires because tire1 and tire2 were created a few lines above.
        drag.stop_itween_tire1 = GameObject.Find("tire1");
        drag.stop_itween_tire2 = GameObject.Find("tire2");
        drag.tractor_moving_rect = Thing("tractor_rect");
        // The tractor_collider script sits on a half-scale child of the draggable tractor, and
        // that child is the Menu target.
        GameObject collider = Add<BoxCollider>("collider_tire", -2, -1, tractor, 0.5f).gameObject;
        collider.AddComponent<tractor_collider>();
        Scenes.Menu(collider);
    }

    static void Fishing()
    {
        Common();
        Birds();
        GameObject controller = Scenes.Object("fishing", 0, 0, typeof(fishing_scene));
        // The two roller buttons send string_roll and string_reverse to the fishing controller.
        Scenes.Button("roller", 5, -1, controller, "string_roll");
        Scenes.Button("roller_reverse", 5, -2.5f, controller, "string_reverse");
        Thing("string");
        GameObject picker = Tool<Drag>("picker", 0, 2);
        picker.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        Thing("hook", 0, 2, picker);
        // The picker's bucket collider starts disabled.
        Add<BoxCollider>("bucket_collider", 0, 2, picker).enabled = false;
        for (int i = 0; i < 5; i++)
        {
            // Five fish sit at y -2 from x -2 in steps of 1.5. They are tagged fish_catch, and
            // each has a sprite named after it.
            GameObject fish = Add<fishing_scene>("fish_" + i, -2 + 1.5f * i, -2).gameObject;
            fish.AddComponent<BoxCollider>();
            fish.tag = "fish_catch";
            fish.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "fish_" + i };
        }
        GameObject bucket = Add<fishing_scene>("bucket_fish", -7, -3.5f).gameObject;
        bucket.AddComponent<BoxCollider>();
        // Six hidden slots, bucket_slot_0 to bucket_slot_5, all sit at the bucket.
        for (int i = 0; i <= 5; i++) Thing("bucket_slot_" + i, -7, -3.5f, bucket).GetComponent<SpriteRenderer>().enabled = false;
        Scenes.Menu(controller);
    }

    /// <summary>
    /// Indexed by food number. Entry 2 is empty because food 2 has no basket, and the array is
    /// public so the feeding tests can find each basket.
    /// </summary>
    public static readonly string[] foods = { "basket1", "basket2", "", "b3", "b2", "b1" };

    static void CowEating()
    {
        Common();
        Birds();
        wash_5 cow = Scenes.Object("GameObject", 0, 0, typeof(wash_5)).GetComponent<wash_5>();
        cow.eats = new Sprite[6];
        // Sprites named eat_0 to eat_5 let a test read back which food the cow shows.
        for (int i = 0; i < 6; i++) cow.eats[i] = new Sprite { name = "eat_" + i };
        foreach (string name in new[] { "think", "think (1)", "think2", "eat2", "apple1 (1)", "open", "girl_smile (1)", "drink_anime", "front_layer",
            "drink_sound", "s_apple", "s_nashpati", "s_orange", "s_flower_1", "s_flower_2", "eating_anime", "bunny_eat (1)" })
            Thing(name);
        Thing("cow", 2, 0, null, typeof(event_call));
        // The bar starts empty.
        Add<Image>("loadingBarFront", 0, 4).fillAmount = 0;
        Add<Button>("next_button", 8, -4);
        Add<Button>("back_button", -8, -4);
        // spots runs parallel to foods and likewise has no entry for index 2.
        string[] spots = { "pos", "pos2", "", "pos6", "pos5", "pos4" };
        for (int i = 0; i < 6; i++)
        {
            // Index 2 is skipped, so the baskets sit at x -7, -5, -1, 1 and 3.
            if (i == 2) continue;
            GameObject basket = Thing(foods[i], -7 + 2 * i, -3);
            Thing(spots[i], -7 + 2 * i, -3);
            Thing(foods[i] + "_back", -7 + 2 * i, -3, basket);
            // The draggable food is each basket's second child, after the _back sprite. It is
            // tagged eat_2 and starts with its collider off.
            GameObject food = Add<Drag>("eat" + i, -7 + 2 * i, -3, basket).gameObject;
            food.tag = "eat_2";
            food.GetComponent<BoxCollider>().enabled = false;
        }
        Add<BoxCollider>("eating_collider2", 2, 1.5f).gameObject.AddComponent<eating_trigger2>();
        GameObject bowl = Tool<Drag>("water_bowl", -7, 0);
        // Both the bowl and the pony collider start with their colliders off.
        bowl.GetComponent<BoxCollider>().enabled = false;
        Thing("water_bowl_pos", 2, -1.5f);
        BoxCollider pony = Add<BoxCollider>("pony_collider", 2, -1.5f);
        pony.enabled = false;
        pony.gameObject.AddComponent<pony_eat_trigger>();
        Scenes.Menu(cow.gameObject);
    }
}
