// Stand-in for DotNetBrowser: a Chromium browser engine; these are the event arguments of its browser and engine, which the stand-in never raises except for the engine's disposal.
using System;
using DotNetBrowser.Browser;

namespace DotNetBrowser.Browser.Events
{
    public enum ConsoleMessageLevel
    {
        Verbose,
        Info,
        Warning,
        Error
    }

    public enum TerminationStatus
    {
        NormalTermination,
        AbnormalTermination,
        ProcessKilled,
        ProcessCrashed,
        OutOfMemory
    }

    public sealed class TitleChangedEventArgs : EventArgs
    {
        public TitleChangedEventArgs(IBrowser browser, string title)
        {
            Browser = browser;
            Title = title;
        }

        public IBrowser Browser { get; }
        public string Title { get; }
    }

    public sealed class ConsoleMessageReceivedEventArgs : EventArgs
    {
        public ConsoleMessageReceivedEventArgs(ConsoleMessageLevel level, string message, string source, int lineNumber)
        {
            Level = level;
            Message = message;
            Source = source;
            LineNumber = lineNumber;
        }

        public ConsoleMessageLevel Level { get; }
        public string Message { get; }
        public string Source { get; }
        public int LineNumber { get; }
    }

    public sealed class RenderProcessTerminatedEventArgs : EventArgs
    {
        public RenderProcessTerminatedEventArgs(IBrowser browser, TerminationStatus terminationStatus, int exitCode)
        {
            Browser = browser;
            TerminationStatus = terminationStatus;
            ExitCode = exitCode;
        }

        public IBrowser Browser { get; }
        public TerminationStatus TerminationStatus { get; }
        public int ExitCode { get; }
    }
}

namespace DotNetBrowser.Navigation.Events
{
    public sealed class LoadStartedEventArgs : EventArgs
    {
        public LoadStartedEventArgs(IBrowser browser)
        {
            Browser = browser;
        }

        public IBrowser Browser { get; }
    }

    public sealed class LoadFinishedEventArgs : EventArgs
    {
        public LoadFinishedEventArgs(IBrowser browser)
        {
            Browser = browser;
        }

        public IBrowser Browser { get; }
    }
}

namespace DotNetBrowser.Engine.Events
{
    public sealed class EngineDisposedEventArgs : EventArgs
    {
        public EngineDisposedEventArgs(int exitCode)
        {
            ExitCode = exitCode;
        }

        /// <summary>0 when the engine was closed on purpose, as the stand-in's always is.</summary>
        public int ExitCode { get; }
    }
}
