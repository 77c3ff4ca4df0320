// Stand-in for the managed classes of the C++/CLI runtime (msvcmrt) that Module1's start-up and clean-up code uses.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
    internal enum Progress
    {
        NotStarted, Started, Finished
    }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public Exception NestedException;

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }
    }

    internal sealed class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private readonly List<EventHandler> handlers = new List<EventHandler>();
        private bool ran;

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += RunHandlers;
            AppDomain.CurrentDomain.ProcessExit += RunHandlers;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (handlers)
            {
                handlers.Add(handler);
            }
        }

        internal void RunHandlers(object sender, EventArgs e)
        {
            lock (handlers)
            {
                if (ran)
                {
                    return;
                }
                ran = true;
                for (int i = handlers.Count - 1; i >= 0; i--)
                {
                    handlers[i](sender, e);
                }
            }
        }
    }

    internal sealed class ThisModule
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct LanguageSupport
    {
    }
}
