using System.Collections.Generic;
using System.Linq;
using Xunit;

[Collection("Module1 statics")]
public class ExitTests
{
    private static readonly List<string> calls = new List<string>();

    private static void First() => calls.Add("first");

    private static void Second() => calls.Add("second");

    private static void Third() => calls.Add("third");

    [Fact]
    public void ProgramEndsWithItsCleanupOnce()
    {
        var run = StartTests.Run();
        Assert.Equal(0, run.ExitCode);
        Assert.Equal("", run.Errors);
        Assert.Equal(new[] { "dialog 102 ended with 2", "dialog 102 destroyed", "app destroyed" }, run.Lines.Where(l => l.StartsWith("dialog 102 e") || l.StartsWith("dialog 102 d") || l.StartsWith("app")));
        Assert.Equal("app destroyed", run.Lines.Last());
    }

    [Fact]
    public unsafe void ExitListGrowsKeepsEveryEntryAndRunsLastFirst()
    {
        calls.Clear();
        Module1._initatexit_m();
        Assert.Equal(-1, Module1._atexit_m(null));
        for (int i = 0; i < 33; i++)
        {
            Assert.Equal(0, Module1._atexit_m(&First));
        }
        Module1._atexit_m(&Second);
        Module1._atexit_m(&Third);
        Assert.True(Module1.__exit_list_size_m > 32u);
        Module1._exit_callback();
        Assert.Equal(new[] { "third", "second" }.Concat(Enumerable.Repeat("first", 33)), calls);
        Assert.False(Module1.IsLockAvailable());
    }

    [Fact]
    public unsafe void DomainUnloadRunsOnceAndTheLockLivesUntilItsLastReference()
    {
        calls.Clear();
        Module1._initatexit_m();
        Module1._atexit_m(&First);
        Module1.AllocateLock();
        Module1.FreeLock();
        Assert.True(Module1.IsLockAvailable());
        Module1.entered = 1;
        Module1.appDomainCount = 1;
        try
        {
            Module1.DomainUnload(null, null);
            Module1.DomainUnload(null, null);
        }
        finally
        {
            Module1.entered = 0;
            Module1.uninitialized = 0;
        }
        Assert.Equal(new[] { "first" }, calls);
        Assert.False(Module1.IsLockAvailable());
    }
}
