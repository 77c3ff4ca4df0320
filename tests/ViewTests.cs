using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// Input lines made by the test as the dialog asks for them, so that a step can look at Module1's state in between.
internal sealed class Script : TextReader
{
    private readonly Queue<Func<string>> steps;

    public Script(params Func<string>[] steps)
    {
        this.steps = new Queue<Func<string>>(steps);
    }

    /// <summary>
    /// Each step runs only when the dialog asks for a line, so it sees Module1's state at that
    /// moment. Null reports end of input once the steps run out.
    /// </summary>
    public override string ReadLine() => (steps.Count == 0) ? null : steps.Dequeue()();

    // Runs the main dialog in this process on the steps and returns what it printed.
    internal static unsafe string[] RunDialog(Func<IntPtr, Func<string>[]> steps)
    {
        byte* dialog = stackalloc byte[sizeof(CwindowssestsnevaluationutilDlg)];
        StringWriter output = new StringWriter();
        Native.Output = output;
        // The steps get the dialog's address before it is constructed, so a step can read its
        // fields later.
        Native.Input = new Script(steps((IntPtr)dialog));
        try
        {
            Module1.ConstructDialog((CwindowssestsnevaluationutilDlg*)dialog, null);
            Module1.DoModal((CDialog*)dialog);
            Module1.DestroyDialog((CwindowssestsnevaluationutilDlg*)dialog);
        }
        finally
        {
            // Cleared even on failure so a later run does not print into this writer or read these
            // steps.
            Native.Output = null;
            Native.Input = null;
        }
        return output.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }
}

/// <summary>
/// Tests in this collection change Module1's static fields, so xUnit runs them one at a time.
/// </summary>
[Collection("Module1 statics")]
public class ViewTests
{
    [Fact]
    public void ToggleAndZoomTheCompactView()
    {
        var run = StartTests.Run("wheel 120", "up 560 5", "wheel 120", "wheel 120", "wheel -120", "up 260 5");
        string[] moves = run.Lines.Where(l => l.StartsWith("dialog 102 moved")).ToArray();
        // Each wheel notch grows the compact size from 300x80 by about 2.5%: 308x82 after one
        // notch, 315x84 after two.
        Assert.Equal(new[] { "0,0 600x400", "0,0 300x80", "0,0 308x82", "0,0 315x84", "0,0 308x82", "0,0 600x400" }, moves.Select(l => l.Substring(20)));
        Assert.Equal(18, run.Lines.Count(l => l.EndsWith(" hidden")));
        Assert.Equal(18, run.Lines.Count(l => l.EndsWith(" shown") && l.StartsWith("control")));
        List<string[]> paints = PaintTests.Paints(run.Lines);
        Assert.Equal(new[] { "fill dc 240,0 270,30 #E6E6E6", "moveto dc 246,6", "lineto dc 264,6 pen 3 #646464", "lineto dc 264,24 pen 3 #646464", "lineto dc 246,24 pen 3 #646464", "lineto dc 246,6 pen 3 #646464" }, paints[1].Skip(5));
        Assert.Contains("fill dc 253,0 284,31 #E6E6E6", paints[3]);
        Assert.Equal("fill dc 0,0 600,400 #2D2D30", paints.Last()[0]);
        Assert.Equal(3, paints.Last().Count(l => l.StartsWith("lineto") && l.EndsWith("#FFFFFF")));
        Assert.DoesNotContain(paints.Last(), l => l.Contains("#E6E6E6"));
    }

    [Fact]
    public unsafe void WheelStopsAtTheLargestScaleAndAtOne()
    {
        double[] seen = new double[4];
        Module1.dlgScaleFactor_g = 1.0;
        Script.RunDialog(dialog => new Func<string>[]
        {
            () => "up 560 5",
            () => { Module1.dlgScaleFactor_g = 6.39; return "wheel 120"; },
            () => { seen[0] = Module1.dlgScaleFactor_g; return "wheel 120"; },
            () => { seen[1] = Module1.dlgScaleFactor_g; Module1.dlgScaleFactor_g = 1.01; return "wheel -120"; },
            () => { seen[2] = Module1.dlgScaleFactor_g; return "wheel -120"; },
            () => { seen[3] = Module1.dlgScaleFactor_g; return "up 260 5"; },
        });
        Assert.Equal(6.4, Module1.dlgMaxScaleFactor_g);
        Assert.Equal(new[] { 6.4, 6.4, 1.0, 1.0 }, seen);
        // A stored scale above the largest one is brought back to 6.4 when the dialog shows.
        Module1.dlgScaleFactor_g = 7.0;
        Script.RunDialog(dialog => new Func<string>[] { () => "display" });
        Assert.Equal(6.4, Module1.dlgScaleFactor_g);
        Module1.dlgScaleFactor_g = 1.0;
    }

    [Fact]
    public unsafe void ToggleIsDeferredWhileBusy()
    {
        byte* dialog = stackalloc byte[sizeof(CwindowssestsnevaluationutilDlg)];
        // Stackalloc memory is not guaranteed to be zero, and the tuple checks depend on byte 246
        // starting at 0.
        for (int i = 0; i < sizeof(CwindowssestsnevaluationutilDlg); i++)
        {
            dialog[i] = 0;
        }
        Module1.sg = true;
        Module1.sd = Module1.sc = Module1.se = false;
        try
        {
            Module1.OnToggleView((CwindowssestsnevaluationutilDlg*)dialog);
            Assert.Equal((0, true, false, false), (dialog[246], Module1.sd, Module1.sc, Module1.se));
            dialog[246] = 1;
            Module1.sd = false;
            Module1.OnToggleView((CwindowssestsnevaluationutilDlg*)dialog);
            Assert.Equal((1, true, true, true), (dialog[246], Module1.sd, Module1.sc, Module1.se));
        }
        finally
        {
            // Reset so other tests in the collection do not start with sg set.
            Module1.sg = false;
        }
    }
}
