/*
 * Keeps one shared Chromium engine for the process and hands out browsers built from it, each
 * wired with popup, download, print, certificate and alert handlers. The static constructor starts
 * building the engine on a background task without waiting for it. CreateBrowser loops until it
 * succeeds, restarting the engine whenever browser creation throws. CreateEngine checks for a live
 * engine before and inside a lock, so a caller that waited on the lock reuses an engine another
 * caller just built. Each engine gets a new random user data directory under the temp path, and
 * the engine's Disposed event deletes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DotNetBrowser;
using DotNetBrowser.Browser;
using DotNetBrowser.Browser.Dialogs.Handlers;
using DotNetBrowser.Browser.Handlers;
using DotNetBrowser.Downloads.Handlers;
using DotNetBrowser.Engine;
using DotNetBrowser.Engine.Events;
using DotNetBrowser.Handlers;
using DotNetBrowser.Net.Handlers;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Controls
{
  /// <summary>
  /// Factory to create browser windows
  /// </summary>
  public class BrowserFactory
  {
    private static readonly IConfiguredLogger _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private static IEngine _engine;
    private static readonly object _lockObject = new object();
    private static uint _debugPort;
    private static string _userDataDirectory;

    static BrowserFactory()
    {
      // The task is not awaited, so an early CreateBrowser call can find _engine still null; the
      // resulting NullReferenceException is caught there and handled by a restart.
      Task.Run(CreateEngine);
    }

    /// <summary>
    /// Optional default parent to be used when popup/download browser is created but
    /// via getparent function return null.Cross app window popup/download attack avoid!
    /// </summary>
    public static Form DefaultParent { get; set; }

    /// <summary>Creates a new instance of the DotNetBrowser</summary>
    public static async Task<IBrowser> CreateBrowser(Func<Form> getParent, Image popUpImage)
    {
      while (true)
      {
        try
        {
          var browser = _engine.CreateBrowser();

          browser.CreatePopupHandler = new Handler<CreatePopupParameters, CreatePopupResponse>(CreatePopupHandler.Create);
          // The parent form is looked up only when a popup opens, so it reflects the current
          // window; a null result falls back to DefaultParent.
          browser.OpenPopupHandler = new OpenPopupHandler(() => { return getParent.Invoke() ?? DefaultParent; }, popUpImage);
          browser.StartDownloadHandler = new DownloadHandler(() => { return getParent.Invoke() ?? DefaultParent; });

          browser.RequestPrintHandler = new Handler<RequestPrintParameters, RequestPrintResponse>(p => RequestPrintResponse.ShowPrintPreview());
          // Client certificate requests are always cancelled, so no certificate is ever offered.
          browser.SelectCertificateHandler = new Handler<SelectCertificateParameters, SelectCertificateResponse>(p  => SelectCertificateResponse.Cancel());

          browser.JsDialogs.AlertHandler = new Handler<AlertParameters>(p =>
          {
            _log.Warn("Javascript alert " + p.Message);
          });

          return browser;
        }
        catch (NullReferenceException)
        {
          // A null engine (not built yet or shut down) is expected here, so it restarts without
          // logging an error.
          await Restart();
        }
        catch (Exception exc)
        {
          _log.ErrorFormat("Browser could not be created: {0}", exc);
          await Restart();
        }
      }
    }

    public static void Shutdown()
    {
      if (_engine == null)
      {
        return;
      }

      _engine.Dispose();
      _engine = null;
    }

    private static async Task Restart()
    {
      // Disposing and clearing first makes CreateEngine's live-engine check fail, forcing a new
      // engine.
      Shutdown();
      await Task.Run(CreateEngine);
    }

    private static async Task CreateEngine()
    {
      while (true)
      {
        try
        {
          if (_engine != null && !_engine.IsDisposed)
          {
            break;
          }

          lock (_lockObject)
          {
            // Repeated inside the lock because another caller may have built the engine while this
            // one waited.
            if (_engine != null && !_engine.IsDisposed)
            {
              break;
            }

            _userDataDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            
            var engineOptionsBuilder = new EngineOptions.Builder
            {
              RenderingMode = RenderingMode.OffScreen,
              UserDataDirectory = _userDataDirectory,
              GoogleTrafficDisabled = true,
              WebSecurityDisabled = true,
            };

            if (_log.IsDebugEnabled)
            {
              // A remote debugging port is requested only when debug logging is on; a result of
              // zero is treated as no free port.
              _debugPort = (uint)Utilities.GetNextAvailableTCPPort();
              if (_debugPort > 0)
              {
                engineOptionsBuilder.RemoteDebuggingPort = _debugPort;
              }
              else
              {
                _log.Warn("Unable to setup browser remote debugging");
              }
            }

            var engine = EngineFactory.Create(engineOptionsBuilder.Build());

            engine.Disposed += EngineDisposedHandler;

            _engine = engine;
            break;
          }
        }
        catch (Exception exc)
        {
          _log.ErrorFormat("Error initializing browser engine: {0}", exc.ToString());
          // Clears any partly built engine, then waits one second and tries again; the loop never
          // gives up.
          Shutdown();
          await Task.Delay(1000);
        }
      }
    }

    private static void EngineDisposedHandler(object sender, EngineDisposedEventArgs args)
    {
      // Deletion runs on every disposal, clean or crashed; only a nonzero exit code is logged as a
      // crash.
      DeleteWithRetry(_userDataDirectory);
      if (args.ExitCode == 0)
      {
        return;
      }

      _log.WarnFormat("Chromium engine crashed with exit code {0}", args.ExitCode);
    }

    /// <summary>
    /// Tries up to retryAttempts deletions, sleeping delayMs after each failure; with the defaults
    /// that is three tries and up to 750 ms of blocking sleep. It stops early once the directory is
    /// gone, and a final failure is only logged.
    /// </summary>
    private static void DeleteWithRetry(string directoryPath, int retryAttempts = 3, int delayMs = 250)
    {
      int curAttempot = 1;
      while (curAttempot <= retryAttempts)
      {
        if (!Directory.Exists(directoryPath))
        {
          return;
        }

        try
        {
          Directory.Delete(directoryPath, true);
          return;
        }
        catch (Exception)
        {
          _log.Warn($"Failed to clean up DotNetBrowser data directory: '{directoryPath}'(attempt {curAttempot})");
          curAttempot++;
          Thread.Sleep(delayMs);
        }
      }
    }
  }
}
