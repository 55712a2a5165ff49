/*
 * Checks Controller end to end over the stub engine. Open lays out a fake phone storage in a temp
 * directory and points EXTERNAL_STORAGE at it, so the AndroidJavaClass stub returns it as the
 * storage path; Open then runs Start by name. Assertions read active objects, the joint's scale
 * and texture names, which the stub sets to the request URL. Update is driven by setting
 * Input.keyDown first and watching Application.quitting.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ControllerTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own storage directory.
    /// </summary>
    readonly string storage = Directory.CreateTempSubdirectory().FullName;

    // Opens an album of two photos, a.jpg missing and b.jpg there.
    Controller Open(int pages, int back)
    {
        Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", storage);
        Directory.CreateDirectory(storage + "/Alboom/albm7");
        File.WriteAllText(storage + "/alboom.alb", "7");
        File.WriteAllText(storage + "/b.jpg", "");
        File.WriteAllText(storage + "/Alboom/albm7/info.alb", $$"""{"pages":[{"thumb":"{{storage}}/a.jpg"},{"thumb":"{{storage}}\\/b.jpg"}],"side":"{{storage}}/b.jpg","back":{{back}},"aspectheight":1.5,"pagecount":{{pages}}}""");
        Controller controller = Program.BuildScene();
        controller.SendMessage("Start");
        return controller;
    }

    [Fact]
    public void OpensAlbumAndLoadsPhotos()
    {
        // A pagecount of 17 yields 8 active sheets, and 7 yields 3 in the next test; a.jpg does
        // not exist, so mats[0] keeps no texture.
        Controller controller = Open(17, 1);
        Assert.Equal(8, Array.FindAll(controller.pageObjs, o => o.activeSelf).Length);
        Assert.Equal(0, Array.FindIndex(controller.sideObjs, o => o.activeSelf));
        Assert.Equal(1.5f, controller.mainJoint.transform.localScale.y);
        Assert.Null(controller.mats[0].mainTexture);
        Assert.Equal("file://" + storage + "/b.jpg", controller.mats[1].mainTexture.name);
        Assert.Equal("file://" + storage + "/b.jpg", controller.sideMat.mainTexture.name);
    }

    [Fact]
    public void FewSheetsGetNoSpineAndBackZeroSkipsSpinePhoto()
    {
        Controller controller = Open(7, 0);
        Assert.Equal(3, Array.FindAll(controller.pageObjs, o => o.activeSelf).Length);
        Assert.DoesNotContain(controller.sideObjs, o => o.activeSelf);
        Assert.Null(controller.sideMat.mainTexture);
    }

    [Fact]
    public void BackButtonQuits()
    {
        Controller controller = Program.BuildScene();
        bool quit = false;
        Application.quitting += () => quit = true;
        Input.keyDown = KeyCode.None;
        controller.SendMessage("Update");
        Assert.False(quit);
        Input.keyDown = KeyCode.Escape;
        controller.SendMessage("Update");
        Assert.True(quit);
    }

    [Fact]
    public void StoragePathIsEmptyOffThePhone()
    {
        Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", null);
        // With the variable unset the stub throws, yet an empty path is expected rather than an
        // exception.
        Assert.Equal("", Program.BuildScene().GetAndroidExternalStoragePath());
    }
}
