using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("Module1 statics")]
public class PaintTests
{
    // The drawing lines of each paint, ended by its bitblt or drawicon, without the DC numbers.
    internal static List<string[]> Paints(string[] lines)
    {
        List<string[]> paints = new List<string[]>();
        List<string> paint = new List<string>();
        foreach (string line in lines.Select(l => Regex.Replace(l, "dc [0-9]+", "dc")))
        {
            if (line.StartsWith("bitblt") || line.StartsWith("drawicon"))
            {
                paints.Add(paint.ToArray());
                paint.Clear();
            }
            else if (line.StartsWith("fill") || line.StartsWith("moveto") || line.StartsWith("lineto"))
            {
                paint.Add(line);
            }
        }
        return paints;
    }

    [Fact]
    public void PaintsBackgroundGlyphsHoverAndIcon()
    {
        var run = StartTests.Run("move 580 10", "move 550 10", "move 10 200", "syscommand 61472", "syscommand 61728");
        string[] glyphs = { "moveto dc 576,6", "lineto dc 594,24 pen 3 #FFFFFF", "moveto dc 576,24", "lineto dc 594,6 pen 3 #FFFFFF" };
        string[] minimize = { "moveto dc 546,24", "lineto dc 564,24 pen 3 #FFFFFF" };
        string[] background = { "fill dc 0,0 600,400 #2D2D30" };
        List<string[]> paints = Paints(run.Lines);
        Assert.Equal(background.Concat(glyphs).Concat(minimize), paints[0]);
        Assert.Equal(background.Concat(new[] { "fill dc 570,0 600,30 #E81123" }).Concat(glyphs).Concat(minimize), paints[1]);
        Assert.Equal(background.Concat(glyphs).Concat(new[] { "fill dc 540,0 570,30 #3E3E40" }).Concat(minimize), paints[2]);
        Assert.Equal(paints[0], paints[3]);
        Assert.Empty(paints[4]);
        Assert.Single(run.Lines, l => Regex.IsMatch(l, "^drawicon dc [0-9]+ 284,184 icon 3$"));
        Assert.Equal(paints[0], paints[5]);
        Assert.Equal(6, paints.Count);
    }

    [Fact]
    public void CaptionButtonsCloseAndToggle()
    {
        var closed = StartTests.Run("up 590 5", "click 1004");
        Assert.Equal(0, closed.ExitCode);
        Assert.DoesNotContain("control 1004 disabled", closed.Lines);
        Assert.Equal(new[] { "dialog 102 ended with 2", "app destroyed" }, closed.Lines.Where(l => l.Contains("ended") || l.StartsWith("app")));

        var toggled = StartTests.Run("up 560 5");
        Assert.Contains("dialog 102 moved to 0,0 300x80", toggled.Lines);
        Assert.Equal(18, toggled.Lines.Count(l => l.EndsWith(" hidden")));
    }

    [Fact]
    public unsafe void CaptionGlyphsPutBackTheDcPen()
    {
        byte* dialog = stackalloc byte[sizeof(CwindowssestsnevaluationutilDlg)];
        for (int i = 0; i < sizeof(CwindowssestsnevaluationutilDlg); i++)
        {
            dialog[i] = 0;
        }
        HDC__* dc = Module1.CreateCompatibleDC(null);
        HPEN__* pen = Module1.CreatePen(0, 1, 0u);
        Module1.SelectObject(dc, pen);
        Module1.DrawCloseButton((CwindowssestsnevaluationutilDlg*)dialog, dc);
        Assert.Equal((IntPtr)pen, (IntPtr)Module1.SelectObject(dc, pen));
        Module1.DrawMinimizeButton((CwindowssestsnevaluationutilDlg*)dialog, dc);
        Assert.Equal((IntPtr)pen, (IntPtr)Module1.SelectObject(dc, pen));
        dialog[246] = 1;
        Module1.DrawMinimizeButton((CwindowssestsnevaluationutilDlg*)dialog, dc);
        Assert.Equal((IntPtr)pen, (IntPtr)Module1.SelectObject(dc, pen));
    }
}
