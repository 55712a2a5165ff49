// The start: plays the engine's part, with what Controller's scene would hold.
using System;
using UnityEngine;

public static class Program
{
    public static Controller BuildScene()
    {
        // Each ConvertAll maps an array of nulls to fresh objects, so only its length matters: 15
        // page objects, 8 spine objects and 30 materials, all distinct.
        return new Controller
        {
            pageObjs = Array.ConvertAll(new GameObject[15], o => new GameObject()),
            sideObjs = Array.ConvertAll(new GameObject[8], o => new GameObject()),
            mainJoint = new GameObject(),
            mats = Array.ConvertAll(new Material[30], m => new Material()),
            sideMat = new Material()
        };
    }

    static string Name(Material material)
    {
        // The stub names a texture after the URL it came from, so this prints that URL, or none
        // where no texture was set.
        return material.mainTexture == null ? "none" : material.mainTexture.name;
    }

    public static void Main()
    {
        Controller controller = BuildScene();
        controller.SendMessage("Start");
        // FindIndex gives -1 when no spine object is active.
        Console.WriteLine($"sheets: {Array.FindAll(controller.pageObjs, o => o.activeSelf).Length}, spine: {Array.FindIndex(controller.sideObjs, o => o.activeSelf)}, height: {controller.mainJoint.transform.localScale.y}");
        for (int n = 0; n < controller.photos.Length; n++)
        {
            Console.WriteLine($"page {n}: {Name(controller.mats[n])}");
        }
        Console.WriteLine($"spine: {Name(controller.sideMat)}");

        // A frame for each line of input; the line Escape holds Escape down for that frame.
        bool quit = false;
        Application.quitting += () => quit = true;
        string line;
        // quit is checked before each read, so once Escape leads to Application.quitting no
        // further line is consumed; end of input also ends the loop.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Input.keyDown = line == "Escape" ? KeyCode.Escape : KeyCode.None;
            controller.SendMessage("Update");
        }
    }
}
