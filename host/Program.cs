// The start. It plays Unity's part and no more: builds 1_Scene, steps frames and presses play; in
// selection_scene it presses the icon named on the command line (default boy) and ends once that
// game's scene is asked for. Each scene that loads is printed; every other line comes from the
// scripts and the stand-ins.
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string icon = args.Length > 0 ? args[0] : "boy";
        Engine.sceneLoader = Scenes.Build;
        Scenes.Build("1_Scene");
        Engine.Run(1f);
        Press("play");
        if (Scenes.current != "selection_scene") return 1;
        Engine.Run(2.5f);
        GameObject chosen = GameObject.Find(icon);
        if (!chosen) { System.Console.WriteLine("no game icon named " + icon); return 2; }
        Press(icon);
        return Scenes.current == "selection_scene" ? 1 : 0;
    }

    static void Press(string name)
    {
        Vector3 at = GameObject.Find(name).transform.position;
        Engine.Click(at.x, at.y);
        Engine.Run(1f);
    }
}
