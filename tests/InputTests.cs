using System;
using System.Linq;
using Xunit;

public class InputTests
{
    [Fact]
    public void EachButtonBecomesTheSelectedOne()
    {
        var run = StartTests.Run(Enumerable.Range(1004, 10).Select(id => "click " + id).ToArray());
        string[] states = run.Lines.Where(l => l.StartsWith("control 10") && (l.EndsWith(" enabled") || l.EndsWith(" disabled"))).ToArray();
        Assert.Equal(100, states.Length);
        for (int n = 0; n < 10; n++)
        {
            string[] click = states.Skip(10 * n).Take(10).ToArray();
            Assert.Equal($"control {1004 + n} disabled", Assert.Single(click, l => l.EndsWith(" disabled")));
            Assert.Equal(Enumerable.Range(1004, 10).Where(id => id != 1004 + n).Select(id => $"control {id} enabled"),
                click.Where(l => l.EndsWith(" enabled")).OrderBy(l => l));
        }
    }

    [Fact]
    public void HoverPostsTheNoticeAndSetsTheCursor()
    {
        int[] hand = { 1000, 1001, 1002, 1003, 1004, 1013, 1016 };
        int[] arrow = { 1014, 1015, 1018, 0 };
        var run = StartTests.Run(hand.Concat(arrow).Select(id => "hover " + id).ToArray());
        string[] lines = run.Lines.Where(l => l.StartsWith("message") || l.StartsWith("cursor")).ToArray();
        Assert.Equal(hand.Concat(arrow).SelectMany(id => new[] { $"message 1281 posted to dialog 102 with 0, {id}", (id >= 1014 && id != 1016) || id == 0 ? "cursor 32512" : "cursor 32649" }), lines);

        var overCaption = StartTests.Run("move 580 10", "hover 1014", "move 550 10", "hover 0", "up 560 5", "hover 1005");
        Assert.Equal(new[] { "cursor 32649", "cursor 32649", "cursor 32649" }, overCaption.Lines.Where(l => l.StartsWith("cursor")));
        Assert.Equal(2, overCaption.Lines.Count(l => l.StartsWith("message 1281")));
    }

    [Fact]
    public void EnterEscapeAndListDoubleClickLeaveTheDialogOpen()
    {
        var run = StartTests.Run("click 1", "click 2", "dblclick 1014", "click 1004");
        Assert.Single(run.Lines, l => l.StartsWith("dialog 102 ended"));
        Assert.True(Array.IndexOf(run.Lines, "dialog 102 ended with 2") > Array.IndexOf(run.Lines, "control 1004 disabled"));
        Assert.Equal(0, run.ExitCode);
    }
}
