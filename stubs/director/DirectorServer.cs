// Stand-in for the Director (the home's controller): listens on 127.0.0.1, answers c4soap requests (PROTOCOL.md) from one project file and pushes each change to every client.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Quasario.DirectorStub
{
  /// <summary>
  /// The listener. Requests of all clients are handled one at a time under one lock, so a reply
  /// and the events it causes reach every client in the order the changes were made.
  /// </summary>
  internal sealed class DirectorServer
  {
    private const int DEFAULT_PORT = 5020;
    /// <summary>The controller's system manager (Sysman.cs): plain port 5800.</summary>
    private const int DEFAULT_SYSMAN_PORT = 5800;

    private readonly object _gate = new object();
    private readonly List<ClientSession> _sessions = new List<ClientSession>();
    private readonly Dispatcher _dispatcher;
    private readonly Project _project;

    private DirectorServer(Project project)
    {
      _project = project;
      _dispatcher = new Dispatcher(project);
    }

    private static int Main(string[] args)
    {
      int port = DEFAULT_PORT;
      string setting = ConfigurationManager.AppSettings["DirectorPort"];
      if (!string.IsNullOrEmpty(setting) && !int.TryParse(setting, out port))
      {
        return Usage("bad DirectorPort setting: " + setting);
      }
      int sysmanPort = DEFAULT_SYSMAN_PORT;
      setting = ConfigurationManager.AppSettings["SysmanPort"];
      if (!string.IsNullOrEmpty(setting) && !int.TryParse(setting, out sysmanPort))
      {
        return Usage("bad SysmanPort setting: " + setting);
      }
      string projectPath = null;
      for (int i = 0; i < args.Length; i++)
      {
        if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port))
        {
          i++;
        }
        else if (args[i] == "--sysman-port" && i + 1 < args.Length && int.TryParse(args[i + 1], out sysmanPort))
        {
          i++;
        }
        else if (args[i] == "--project" && i + 1 < args.Length)
        {
          projectPath = args[++i];
        }
        else
        {
          return Usage("unknown argument: " + args[i]);
        }
      }

      // Without --project the shipped project next to the exe is served and changes stay in memory.
      Project project;
      try
      {
        project = projectPath == null
          ? Project.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "project.xml"), false)
          : Project.Load(projectPath, true);
      }
      catch (Exception ex)
      {
        return Usage("cannot load the project: " + ex.Message);
      }

      var listener = new TcpListener(IPAddress.Loopback, port);
      listener.Start();
      port = ((IPEndPoint)listener.LocalEndpoint).Port;
      Console.WriteLine("Director stand-in listening on 127.0.0.1:" + port);
      Console.Out.Flush();

      var server = new DirectorServer(project);
      SysmanServer.Start(server, sysmanPort);
      while (true)
      {
        var session = new ClientSession(listener.AcceptTcpClient(), server);
        lock (server._sessions)
        {
          server._sessions.Add(session);
        }
        session.Start();
      }
    }

    private static int Usage(string problem)
    {
      Console.Error.WriteLine(problem);
      Console.Error.WriteLine("usage: mono Director.exe [--port N] [--sysman-port N] [--project path.xml]");
      return 1;
    }

    /// <summary>
    /// Answers one request of a session, then sends the events it caused to every session.
    /// </summary>
    public void Handle(ClientSession from, string request)
    {
      lock (_gate)
      {
        var events = new List<string>();
        string reply = _dispatcher.Handle(request, events);
        from.Send(reply);
        ClientSession[] sessions;
        lock (_sessions)
        {
          sessions = _sessions.ToArray();
        }
        foreach (string message in events)
        {
          foreach (ClientSession session in sessions)
          {
            session.Send(message);
          }
        }
      }
    }

    /// <summary>
    /// Runs a system manager command's work on the project, one at a time with the requests.
    /// </summary>
    public T Locked<T>(Func<Project, T> work)
    {
      lock (_gate)
      {
        try
        {
          return work(_project);
        }
        finally
        {
          _project.Save();
        }
      }
    }

    public void Remove(ClientSession session)
    {
      lock (_sessions)
      {
        _sessions.Remove(session);
      }
    }
  }
}
