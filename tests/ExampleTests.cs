/*
 * Xunit facts that each build the example with Example.Load, then use Example's helpers to check a
 * click mask, a reset press, a follower's last position and a bob's run of offsets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 18 to 21: the parts made for other scenes, as the example joins them.</summary>
public class ExampleTests
{
    [Fact]
    public void TheClickMaskPassesOpaquePixelsOnly()
    {
        Example.Load();
        Assert.True(Example.Click(-25));
        Assert.False(Example.Click(25));
    }

    [Fact]
    public void ForcedResetReloadsTheSceneWhenResetObjectIsPressed()
    {
        Example.Load();
        PlayerLoop.RunFrame();
        Assert.Equal(1, Example.builds);
        Assert.Equal(2, Example.PressReset());
    }

    [Fact]
    public void TheFollowerStandsAtTheTargetPlusItsOffset()
    {
        Example.Load();
        Vector3 seen = Example.Follow(new Vector3(1, 0, 0), new Vector3(4, 3, 2)).Last();
        Assert.Equal((4f, 10.5f, 2f), (seen.x, seen.y, seen.z));
    }

    [Fact]
    public void TheBobRisesToItsAmountAndComesBackToZero()
    {
        Example.Load();
        float[] offsets = Example.Bob(0.2f, 0.1f).ToArray();
        int top = System.Array.IndexOf(offsets, offsets.Max());
        Assert.Equal(0.1f, offsets[top], 3);
        Assert.InRange(top, 8, 11);
        // Take(top) zipped with Skip(1) pairs each offset before the peak with the one after it,
        // so with top 9 the pairs run from (0,1) to (8,9), and each pair must rise strictly.
        Assert.True(offsets.Take(top).Zip(offsets.Skip(1)).All(p => p.First < p.Second));
        // From the offset just after the peak onward, each offset must be no lower than the next.
        Assert.True(offsets.Skip(top + 1).Zip(offsets.Skip(top + 2)).All(p => p.First >= p.Second));
        Assert.Equal(0f, offsets.Last());
    }
}
