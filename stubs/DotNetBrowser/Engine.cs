// Stand-in for DotNetBrowser: a Chromium browser engine; its engine starts no Chromium process and makes blank browsers, and disposing it only raises Disposed with exit code 0.
using System;
using DotNetBrowser.Browser;
using DotNetBrowser.Engine.Events;
using DotNetBrowser.Profile;

namespace DotNetBrowser.Engine
{
    public enum RenderingMode
    {
        HardwareAccelerated,
        OffScreen
    }

    public sealed class EngineOptions
    {
        private EngineOptions(Builder builder)
        {
            RenderingMode = builder.RenderingMode;
            UserDataDirectory = builder.UserDataDirectory;
            GoogleTrafficDisabled = builder.GoogleTrafficDisabled;
            WebSecurityDisabled = builder.WebSecurityDisabled;
            RemoteDebuggingPort = builder.RemoteDebuggingPort;
        }

        public RenderingMode RenderingMode { get; }
        public string UserDataDirectory { get; }
        public bool GoogleTrafficDisabled { get; }
        public bool WebSecurityDisabled { get; }
        public uint? RemoteDebuggingPort { get; }

        public sealed class Builder
        {
            public RenderingMode RenderingMode { get; set; }
            public string UserDataDirectory { get; set; }
            public bool GoogleTrafficDisabled { get; set; }
            public bool WebSecurityDisabled { get; set; }
            public uint? RemoteDebuggingPort { get; set; }

            public EngineOptions Build()
            {
                return new EngineOptions(this);
            }
        }
    }

    public interface IEngine : IDisposable
    {
        IProfiles Profiles { get; }
        bool IsDisposed { get; }

        event EventHandler<EngineDisposedEventArgs> Disposed;

        IBrowser CreateBrowser();
    }

    public static class EngineFactory
    {
        /// <summary>Always succeeds: nothing is started and no folder is created.</summary>
        public static IEngine Create(EngineOptions options)
        {
            return new BlankEngine(options ?? throw new ArgumentNullException(nameof(options)));
        }
    }

    internal sealed class BlankEngine : IEngine, IProfiles, IProfile
    {
        private readonly Cookies.CookieStore _cookieStore = new Cookies.CookieStore();

        internal BlankEngine(EngineOptions options)
        {
        }

        public IProfiles Profiles => this;
        public bool IsDisposed { get; private set; }

        public event EventHandler<EngineDisposedEventArgs> Disposed;

        // IProfiles and IProfile: the engine has one profile, its default.
        public IProfile Default => this;
        public Cookies.ICookieStore CookieStore => _cookieStore;

        public IBrowser CreateBrowser()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(nameof(IEngine));
            }

            return new BlankBrowser(this);
        }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            IsDisposed = true;
            Disposed?.Invoke(this, new EngineDisposedEventArgs(0));
        }
    }
}

namespace DotNetBrowser.Profile
{
    using DotNetBrowser.Cookies;

    public interface IProfiles
    {
        IProfile Default { get; }
    }

    public interface IProfile
    {
        ICookieStore CookieStore { get; }
    }
}
