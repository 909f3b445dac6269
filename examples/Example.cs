// Example: one scene on the engine stand-in holding the parts that no scene of the game uses,
// FollowTarget, LerpControlledBob, ForcedReset and AlphaButtonClickMask, and what each does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Utility;

public static class Example
{
    public static GameObject target;
    public static FollowTarget follower;
    public static int builds;
    public static int clicks;

    public static void Main()
    {
        Load();
        Console.WriteLine("FollowTarget (offset " + follower.offset + "):");
        foreach (Vector3 p in Follow(new Vector3(1, 0, 0), new Vector3(2, 1, 0), new Vector3(4, 3, 0)))
        {
            Console.WriteLine("  follower at " + p);
        }
        Console.WriteLine("LerpControlledBob (BobDuration 0.2, BobAmount 0.1), offset a frame:");
        Console.WriteLine("  " + string.Join(" ", Bob(0.2f, 0.1f).ConvertAll(o => o.ToString("0.000"))));
        Console.WriteLine("ForcedReset: ResetObject pressed, scene built " + PressReset() + " times");
        Console.WriteLine("AlphaButtonClickMask: click on the opaque half " + (Click(-25) ? "passes" : "is refused")
            + ", on the transparent half " + (Click(25) ? "passes" : "is refused"));
    }

    /// <summary>Registers the scene and loads it, as the player does.</summary>
    public static void Load()
    {
        PlayerLoop.Reset();
        builds = 0;
        SceneManager.builders["Example"] = Build;
        SceneManager.LoadScene("Example");
        PlayerLoop.RunFrame();
        PlayerLoop.RunFrame();
    }

    static void Build()
    {
        builds++;
        new GameObject("ScriptHolder").AddComponent<EventSystemChecker>();
        target = new GameObject("target");
        follower = new GameObject("follower").AddComponent<FollowTarget>();
        follower.target = target.transform;
        GameObject reset = new GameObject("reset");
        reset.AddComponent<GUITexture>();
        reset.AddComponent<ForcedReset>();

        // A 100 x 100 button whose sprite is opaque on its left half and transparent on its right.
        var texture = new Texture2D(8, 8);
        for (int x = 4; x < 8; x++)
        {
            for (int y = 0; y < 8; y++) texture.SetPixel(x, y, new Color(1, 1, 1, 0));
        }
        GameObject button = new GameObject("maskedButton");
        button.transform.position = new Vector3(170, 300);
        ((RectTransform)button.transform).sizeDelta = new Vector2(100, 100);
        button.AddComponent<Image>().sprite = Sprite.Create(texture, new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
        button.AddComponent<Button>().onClick.AddListener(() => clicks++);
        button.AddComponent<AlphaButtonClickMask>();
    }

    /// <summary>Moves the target, a frame a position, and gives where the follower stands after each.</summary>
    public static List<Vector3> Follow(params Vector3[] targetPositions)
    {
        var seen = new List<Vector3>();
        foreach (Vector3 p in targetPositions)
        {
            target.transform.position = p;
            PlayerLoop.RunFrame();
            seen.Add(follower.transform.position);
        }
        return seen;
    }

    /// <summary>Runs one bob cycle as a coroutine and gives the offset after each frame.</summary>
    public static List<float> Bob(float duration, float amount)
    {
        var bob = new LerpControlledBob { BobDuration = duration, BobAmount = amount };
        var offsets = new List<float>();
        follower.StartCoroutine(bob.DoBobCycle());
        for (int frame = 0; frame < 2 * duration / Time.deltaTime + 2; frame++)
        {
            PlayerLoop.RunFrame();
            offsets.Add(bob.Offset());
        }
        return offsets;
    }

    /// <summary>Presses the ResetObject button for a frame and gives how often the scene was built.</summary>
    public static int PressReset()
    {
        CrossPlatformInputManager.SetButtonDown("ResetObject");
        PlayerLoop.RunFrame();
        PlayerLoop.RunFrame();
        return builds;
    }

    /// <summary>Clicks the masked button at x from its centre; true where its listener ran.</summary>
    public static bool Click(float x)
    {
        int before = clicks;
        Input.SetMouse(new Vector3(170 + x, 300), true);
        PlayerLoop.RunFrame();
        Input.SetMouse(new Vector3(170 + x, 300), false);
        PlayerLoop.RunFrame();
        return clicks > before;
    }
}
