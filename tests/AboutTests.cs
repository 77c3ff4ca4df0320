using System;
using System.Linq;
using Xunit;

public class AboutTests
{
    [Fact]
    public void SystemMenuOpensTheAboutBox()
    {
        var run = StartTests.Run("syscommand 16", "click 1004", "click 1", "click 1005");
        string[] lines = run.Lines.Where(l => l.StartsWith("menu") || l.StartsWith("dialog") || l.StartsWith("control 1004 dis") || l.StartsWith("control 1005 dis")).ToArray();
        Assert.Matches("^menu [0-9]+ separator$", lines[1]);
        Assert.Matches("^menu [0-9]+ item 16 \"&About windowssestsnevaluationutil...\"$", lines[2]);
        Assert.Equal(new[] { "dialog 102 made", "dialog 102 moved to 0,0 600x400", "dialog 102 shown", "dialog 100 made", "dialog 100 shown",
            "dialog 100 ended with 1", "dialog 100 destroyed", "control 1005 disabled", "dialog 102 ended with 2", "dialog 102 destroyed" }, lines.Where(l => !l.StartsWith("menu")));
    }
}
