using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Quasario.Tests.Support
{
    /// <summary>
    /// Runs the Director stand-in (bin/Director.exe) on a free port of 127.0.0.1, on a copy of its
    /// shipped project, for the length of a test.
    /// </summary>
    public sealed class DirectorStandIn : IDisposable
    {
        private readonly Process m_process;
        private readonly string m_folder;

        public DirectorStandIn()
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath);
            m_folder = Path.Combine(Path.GetTempPath(), "director-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_folder);
            ProjectPath = Path.Combine(m_folder, "project.xml");
            File.Copy(Path.Combine(bin, "project.xml"), ProjectPath);

            string exe = Path.Combine(bin, "Director.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            string args = "--port 0 --project \"" + ProjectPath + "\"";
            m_process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + args : args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string line = m_process.StandardOutput.ReadLine() ?? "";
            Match port = Regex.Match(line, @"127\.0\.0\.1:(\d+)");
            if (!port.Success)
            {
                throw new InvalidOperationException("The Director stand-in did not start: " + line);
            }
            Port = int.Parse(port.Groups[1].Value);
        }

        public int Port { get; }

        public string ProjectPath { get; }

        /// <summary>
        /// Sends one c4soap request on a connection of its own, as a second client would, and
        /// returns the reply.
        /// </summary>
        public string Send(string name, params string[] nameValuePairs)
        {
            var request = new StringBuilder("<c4soap name=\"" + name + "\" seq=\"1\">");
            for (int i = 0; i < nameValuePairs.Length; i += 2)
            {
                request.AppendFormat("<param name=\"{0}\" type=\"STRING\">{1}</param>", nameValuePairs[i], nameValuePairs[i + 1]);
            }
            request.Append("</c4soap>\0");
            using (var client = new TcpClient("127.0.0.1", Port))
            {
                NetworkStream stream = client.GetStream();
                byte[] bytes = Encoding.UTF8.GetBytes(request.ToString());
                stream.Write(bytes, 0, bytes.Length);
                var reply = new StringBuilder();
                var buffer = new byte[4096];
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0) break;
                    reply.Append(Encoding.UTF8.GetString(buffer, 0, read));
                    // An event the Director pushes to every client may come before the reply, in the same read.
                    int end;
                    while ((end = reply.ToString().IndexOf('\0')) >= 0)
                    {
                        string message = reply.ToString(0, end);
                        if (message.Contains("seq=\"1\"")) return message;
                        reply.Remove(0, end + 1);
                    }
                }
                return reply.ToString();
            }
        }

        public void Dispose()
        {
            try { if (!m_process.HasExited) m_process.Kill(); } catch (InvalidOperationException) { }
            m_process.Dispose();
            try { Directory.Delete(m_folder, true); } catch (IOException) { }
            ForgetSubscribers();
        }

        /// <summary>
        /// The pages and plug-ins a test opened stay subscribed to the client's events after it (the client is
        /// one for the process); a later test's events should not run their handlers, which may throw once their
        /// controls are gone and so keep the event from the handlers after them.
        /// </summary>
        private static void ForgetSubscribers()
        {
            object system = Quasario.Client.C4System.Instance;
            Assembly client = system.GetType().Assembly;
            foreach (EventInfo info in system.GetType().GetEvents())
            {
                FieldInfo field = system.GetType().GetField(info.Name, BindingFlags.Instance | BindingFlags.NonPublic);
                var handlers = field?.GetValue(system) as Delegate;
                if (handlers == null)
                    continue;
                Delegate kept = null;
                foreach (Delegate handler in handlers.GetInvocationList())
                {
                    if (handler.Target != null && handler.Target.GetType().Assembly == client)
                        kept = Delegate.Combine(kept, handler);
                }
                field.SetValue(system, kept);
            }
        }
    }
}
