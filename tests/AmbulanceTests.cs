/*
 * Runs the scene loaded as ambulance through timed wait steps and checks its scripted motion: the
 * two backgrounds taking turns, a cloud starting over, a looping road, and what survives a scene
 * change or a reload. The constructor issues the load step, and each test adds its own waits or
 * clicks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class AmbulanceTests : WorldTest
{
    public AmbulanceTests()
    {
        Play("load ambulance");
    }

    [Fact]
    public void AppControllerHandsOnItsInspectorFieldsBeforeStart()
    {
        Play("wait 0.1");
        Assert.Equal("example-sdk-key", Lovin.sdkKey);
        Assert.Equal("unlock_all", MyIAPManager.purchaseIDController[3].purchaseID);
    }

    [Fact]
    public void BackgroundsTakeTurnsCrossing()
    {
        // After 1.5 s Bg1 is mid-crossing between 5 and 7.5 while Bg2 waits at 13.9, to 3
        // decimals; each further 3 s the two swap roles.
        Play("wait 1.5");
        Assert.InRange(Find("Bg1").transform.position.x, 5f, 7.5f);
        Assert.Equal(13.9f, Find("Bg2").transform.position.x, 3);

        Play("wait 3");
        Assert.InRange(Find("Bg2").transform.position.x, 5f, 7.5f);
        Assert.Equal(13.9f, Find("Bg1").transform.position.x, 3);

        Play("wait 3");
        Assert.InRange(Find("Bg1").transform.position.x, 5f, 7.5f);
        Assert.Equal(13.9f, Find("Bg2").transform.position.x, 3);
    }

    [Fact]
    public void CloudStartsOverOnceItHasDrifted()
    {
        Transform cloud = Find("Cloud1").transform;
        Play("wait 0.1");
        float last = cloud.position.x;
        // At most 1200 steps of 0.1 s, 120 s in all, until x first drops, which is the cloud
        // starting over; it must then be back between -15 and -2.9.
        for (int step = 0; step < 1200 && cloud.position.x >= last; step++)
        {
            last = cloud.position.x;
            Play("wait 0.1");
        }
        Assert.True(cloud.position.x < last);
        Assert.InRange(cloud.position.x, -15f, -2.9f);
    }

    [Fact]
    public void LoopingLayerMovesItsLeftPieceToTheRightEnd()
    {
        Play("wait 3");
        Transform[] pieces = { Find("Road1").transform, Find("Road2").transform, Find("Road3").transform };
        Assert.Equal(pieces[0], pieces.OrderBy(p => p.position.x).Last());
        // Road1 has gone from the left end to the right end, 8 units past Road3.
        Assert.Equal(pieces[2].position.x + 8f, pieces[0].position.x, 3);
    }

    [Fact]
    public void NextKeepsOnlyThePersistentObjects()
    {
        Play("wait 0.1", "click Main onNextClick", "wait 0.1");
        Assert.Equal("SurgerySelection", SceneManager.GetActiveScene().name);
        foreach (string kept in new[] { "Data", "AppController", "MyIAPManager", "Lovin", "MusicController" })
            Assert.NotNull(Find(kept));
        foreach (string gone in new[] { "Main", "Bg1", "Cloud1", "Road", "Canvas", "Main Camera" })
            Assert.Null(Find(gone));
    }

    [Fact]
    public void ReloadingLeavesTheNewestMusicController()
    {
        Play("wait 0.1");
        GameObject first = Find("MusicController");
        Play("load ambulance", "wait 0.1");
        // The stub's == counts a destroyed object as null; Assert.Null would check only the
        // reference.
        Assert.True(first == null);
        // allObjects includes inactive objects, so a hidden second copy would still be counted.
        Assert.Single(PlayerLoop.allObjects, o => o.name == "MusicController");
    }
}
