// Stand-in for the controller's system manager (sysman): a line protocol on 127.0.0.1 that updates the controller's kernel and packages (PROTOCOL.md, "Sysman") and announces the controller over SSDP after each restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Quasario.DirectorStub
{
  internal sealed class SysmanServer
  {
    /// <summary>How long a restart takes: connections are refused until the announcement.</summary>
    private const int RESTART_MS = 3000;
    /// <summary>Output lines are paced as a controller prints them.</summary>
    private const int LINE_DELAY_MS = 150;
    private const int SSDP_PORT = 1900;

    private readonly DirectorServer _director;
    private readonly TcpListener _listener;
    private volatile bool _restarting;

    private SysmanServer(DirectorServer director, TcpListener listener)
    {
      _director = director;
      _listener = listener;
    }

    /// <summary>
    /// Listens on the port (0: a free one); a port in use leaves the Director without a system
    /// manager instead of stopping it.
    /// </summary>
    public static void Start(DirectorServer director, int port)
    {
      var listener = new TcpListener(IPAddress.Loopback, port);
      try
      {
        listener.Start();
      }
      catch (SocketException ex)
      {
        Console.Error.WriteLine("Sysman stand-in not started on port " + port + ": " + ex.Message);
        return;
      }
      Console.WriteLine("Sysman stand-in listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
      Console.Out.Flush();
      var server = new SysmanServer(director, listener);
      new Thread(server.Accept) { IsBackground = true, Name = "sysman listener" }.Start();
    }

    private void Accept()
    {
      while (true)
      {
        TcpClient client = _listener.AcceptTcpClient();
        if (_restarting)
        {
          client.Close();
          continue;
        }
        new Thread(() => Run(client)) { IsBackground = true, Name = "sysman session" }.Start();
      }
    }

    private void Run(TcpClient client)
    {
      bool restart = false;
      try
      {
        NetworkStream stream = client.GetStream();
        var reader = new StreamReader(stream, new UTF8Encoding(false));
        var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
        string line;
        while (!restart && (line = reader.ReadLine()) != null)
        {
          line = line.Trim();
          if (line.Length == 0)
          {
            continue;
          }
          if (line == "QUIT")
          {
            break;
          }
          int space = line.IndexOf(' ');
          string command = space < 0 ? line : line.Substring(0, space);
          string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
          var output = new List<string>();
          string result;
          try
          {
            result = Execute(command, argument, output, out restart);
          }
          catch (DirectorException ex)
          {
            result = "ERROR " + ex.Message;
          }
          foreach (string text in output)
          {
            writer.WriteLine(text);
            Thread.Sleep(LINE_DELAY_MS);
          }
          writer.WriteLine(result);
        }
      }
      catch (IOException)
      {
      }
      catch (ObjectDisposedException)
      {
      }
      finally
      {
        client.Close();
      }
      if (restart)
      {
        Restart();
      }
    }

    /// <summary>One command's work; returns the line that ends it.</summary>
    private string Execute(string command, string argument, List<string> output, out bool restart)
    {
      restart = false;
      switch (command)
      {
        case "hostname":
          return "OK " + _director.Locked(p => p.Hostname);
        case "timezone":
          return "OK " + _director.Locked(p => p.Timezone);
        case "kernelcheck":
          return "OK " + (_director.Locked(p => p.KernelUpdateAvailable()) ? "True" : "False");
        case "sources":
          output.AddRange(_director.Locked(p => p.SetSources(argument)));
          return "OK";
        case "kernelupdate":
          output.AddRange(_director.Locked(p => p.UpdateKernel()));
          restart = true;
          return "OK";
        case "passwd":
          // passwd USER OLD NEW, each base64 (UTF-8) so passwords may hold spaces.
          string[] fields = argument.Split(' ');
          if (fields.Length != 3)
          {
            throw new DirectorException("usage: passwd USER OLD NEW");
          }
          string[] decoded = fields.Select(f => Encoding.UTF8.GetString(Convert.FromBase64String(f))).ToArray();
          output.AddRange(_director.Locked(p => p.ChangePassword(decoded[0], decoded[1], decoded[2])));
          return "OK";
        case "testconnection":
          // The stand-in has no way out to the Internet: every service is unreachable.
          return "OK Could not connect to " + argument.Replace(' ', ':');
        case "update":
          bool reboot = false;
          output.AddRange(_director.Locked(p => p.UpdatePackages(out reboot)));
          restart = reboot;
          return "OK " + (reboot ? "True" : "False");
        default:
          throw new DirectorException("unknown command " + command);
      }
    }

    /// <summary>
    /// The controller goes away for a while, then announces itself as a controller does when it
    /// comes up: one SSDP NOTIFY, sent to 127.0.0.1:1900 only (in place of the multicast group).
    /// </summary>
    private void Restart()
    {
      _restarting = true;
      Thread.Sleep(RESTART_MS);
      _restarting = false;
      string notify = "NOTIFY * HTTP/1.1\r\nHOST: 239.255.255.250:1900\r\nCACHE-CONTROL: max-age=1800\r\nNT: c4:director\r\n" +
        "NTS: ssdp:alive\r\nUSN: uuid:" + _director.Locked(p => p.Uuid) + "::c4:director\r\n\r\n";
      byte[] bytes = Encoding.UTF8.GetBytes(notify);
      using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
      {
        udp.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, SSDP_PORT));
      }
      Console.WriteLine("Sysman stand-in: restarted and announced");
      Console.Out.Flush();
    }
  }
}
