// The host's part of Unity for the menus: scenes are not files here, so this builds the objects that
// a scene's scripts look up by name or by field when the engine stand-in asks for that scene.
using System;
using UnityEngine;

public static class Scenes
{
    public static string current;

    /// <summary>The ten game icons of selection_scene and the launcher each one's button sends.</summary>
    public static readonly string[,] icons =
    {
        { "boy", "cards_game" }, { "fields", "fields_game" }, { "hen_eating_scene", "hen_feeding_game" },
        { "cow_wash_scene", "cow_washing_game" }, { "pig_scene", "pig_washing_game" }, { "hen_scene", "egg_collecting_game" },
        { "farming_scene", "farming_game" }, { "tractor_scene", "tractor_game" }, { "fish_scene", "fishing_game" },
        { "cow_eating_Scene", "cow_eating_game" },
    };

    public static void Build(string scene)
    {
        current = scene;
        Console.WriteLine("scene " + scene);
        if (scene == "1_Scene") MainMenu();
        if (scene == "selection_scene") Selection();
    }

    public static GameObject Object(string name, float x, float y, params Type[] components)
    {
        var o = new GameObject(name, components);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>A tk2dButton with a box collider that sends action to target when pressed.</summary>
    public static GameObject Button(string name, float x, float y, GameObject target, string action)
    {
        GameObject o = Object(name, x, y, typeof(BoxCollider), typeof(tk2dButton));
        o.GetComponent<tk2dButton>().targetObject = target;
        o.GetComponent<tk2dButton>().ActionDown = action;
        return o;
    }

    /// <summary>The in-game menu every scene controller carries: settings opens home, rate and replay.</summary>
    public static void Menu(GameObject controller)
    {
        Button("settings", 7, 4, controller, "settings");
        Button("home", 7, 3, controller, "home").transform.localScale = Vector3.zero;
        Button("rate", 7, 2, controller, "rate_us").transform.localScale = Vector3.zero;
        Button("replay", 7, 1, controller, "replay").transform.localScale = Vector3.zero;
    }

    static void MainMenu()
    {
        Object("Main Camera", 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        GameObject main = Object("main_scene", 0, 0, typeof(Main_Scene));
        if (!GameObject.Find("bg_sound")) Object("bg_sound", 0, 0, typeof(AudioSource), typeof(BgSoundScript)).GetComponent<AudioSource>().Play();
        Button("play", 0, -1, main, "play").AddComponent<PlayButtonTween>();
        Object("more_games", 5, -3, typeof(BoxCollider), typeof(NextBack_Buttons2));
        Object("ads", 0, 5, typeof(AdmobScript), typeof(ShowAdsss)).GetComponent<ShowAdsss>().android = true;
    }

    static void Selection()
    {
        Object("Main Camera", 0, 0, typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        GameObject move_bg = Object("move_bg", 0, 0, typeof(SpriteRenderer));
        GameObject controller = Object("scene_selection", 0, 0, typeof(secen_selections));
        controller.GetComponent<secen_selections>().move_bg = move_bg;
        Object("hit_parts", 0, 0, typeof(ParticleSystem));
        Object("click_sound", 0, 0, typeof(AudioSource));
        for (int i = 0; i < icons.GetLength(0); i++)
            Button(icons[i, 0], -6 + 3 * (i % 5), i < 5 ? 1 : -2, controller, icons[i, 1]);
        Menu(controller);
    }
}
