using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("Module1 statics")]
public class ListTests
{
    [Fact]
    public unsafe void ListDrawsItsItemsOnItsBrush()
    {
        string[] lines = Script.RunDialog(dialog => new Func<string>[]
        {
            () =>
            {
                fixed (char* text = "item")
                {
                    Module1.InsertItem((CListCtrl*)((byte*)dialog + 3008), 1u, 0, text, 0u, 0u, 0, 0);
                }
                return "display";
            },
        });
        string[] draws = lines.Where(l => l.StartsWith("customdraw") || l.StartsWith("fill") && l.EndsWith(",70 #2D2D30")).Select(l => Regex.Replace(l, "dc [0-9]+", "dc")).ToArray();
        Assert.Equal(new[]
        {
            "customdraw control 1014 stage 0x1 item 0 result 48 clrTextBk #000000 clrFace #000000",
            "customdraw control 1014 stage 0x1 item 0 result 48 clrTextBk #000000 clrFace #000000",
            "fill dc 0,0 200,70 #2D2D30",
            "customdraw control 1014 stage 0x10001 item 0 result 48 clrTextBk #FFFFFF clrFace #FFFFFF",
            "customdraw control 1014 stage 0x30001 item 0 result 48 clrTextBk #000000 clrFace #000000",
        }, draws);
    }
}
