/*
 * Runs a connection test for a camera stream and reports progress through StatusReceived and the
 * outcome through TestCompleted. TestImageMode parses the URL and starts a worker thread. Locally,
 * RunTests pings the host, opens a TCP connection to host:port, waits for a first frame from the
 * HTTP or native streamer and, for video modes, counts frames for about five seconds. On a remote
 * controller, RunRemoteTests asks the driver to run the address:port and URL checks and waits for
 * OnResultReceived. testCompleteEvent is reset when a test starts and set on every exit path,
 * which lets CancelTest wait for the worker.
 */
using Quasario.Client;
using System;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace camera
{
    /// <summary>
    /// Runs one diagnostic test at a time against a camera URL. Fields shared with the worker
    /// thread are written by TestImageMode before the thread starts.
    /// </summary>
    public class DiagnosticsHandler
    {
        private Driver driver;
        /// <summary>
        /// Fetches frames for Snapshot mode. Other modes use imageStreamer, and both streamers
        /// deliver frames to OnVideoReceived.
        /// </summary>
        private HttpImageStreamer httpImageStreamer;
        private ImageStreamer imageStreamer;

        private ImageMode mode;
        private string url;
        private string username;
        private string password;

        /// <summary>
        /// Set by CancelTest and polled by the worker between steps. Each step that sees it stops
        /// its streamer if needed and raises TestCompleted with completed = false.
        /// </summary>
        private bool isCanceled;

        /// <summary>
        /// Host and port taken from the URL in TestImageMode. They are the targets of the ping and
        /// TCP checks and of the remote address:port command.
        /// </summary>
        private string address;
        private int port;

        /// <summary>
        /// Guards imageFrame and frameCount, and also serves as the Monitor on which RunTests waits
        /// for OnVideoReceived to pulse.
        /// </summary>
        private object updateLock;
        private ImageFrameEventArgs imageFrame;
        private int frameCount;

        /// <summary>
        /// Starts at true in each run. It is cleared by any failed step, including from
        /// ConnectCallback on a thread-pool thread.
        /// </summary>
        private bool success;

        /// <summary>
        /// Signaled while no test is running, because it is created signaled and set at every
        /// worker exit. That lets CancelTest(false) return at once when idle.
        /// </summary>
        private AutoResetEvent testCompleteEvent;
        private AutoResetEvent diagnosticResultReceived;
        private bool remoteDirector;

        /// <summary>
        /// Identifies the command whose reply is awaited. OnResultReceived ignores replies for any
        /// other command.
        /// </summary>
        private Driver.ProxyCommand currentDiagnosticCommand;
        private Driver.DiagnosticResult diagnosticResult;
        private string diagnosticMessage;

        public delegate void StatusReceivedHandler(CameraStatus status, string message);
        public event StatusReceivedHandler StatusReceived;

        /// <summary>
        /// completed is false when the test was canceled. status is the value of success at that
        /// point.
        /// </summary>
        public delegate void TestCompletedHandler(bool completed, bool status);
        public event TestCompletedHandler TestCompleted;

        public DiagnosticsHandler(Driver driver)
        {
            this.driver = driver;
            // The subscription lasts as long as the driver, so remote diagnostic replies reach
            // this handler even between tests.
            driver.ResultReceived += new Driver.ResultReceivedHandler(OnResultReceived);

            // Read once here. It decides whether later tests run locally or through the driver.
            remoteDirector = Quasario.Client.C4System.Instance.IsRemoteController;
            httpImageStreamer = new HttpImageStreamer(OnVideoReceived, false);
            imageStreamer = new ImageStreamer(OnVideoReceived);

            updateLock = new object();
            testCompleteEvent = new AutoResetEvent(true);
            diagnosticResultReceived = new AutoResetEvent(true);
            currentDiagnosticCommand = Driver.ProxyCommand.CHECK_ADDRESS;
            diagnosticResult = Driver.DiagnosticResult.NONE;
            diagnosticMessage = "";
        }

        public bool TestImageMode(ImageMode mode, string url, bool authRequired, AuthType authType, string username, string password)
        {

            UpdateStatus(CameraStatus.Connecting, "Testing " + mode.ToString() + " ...");

            this.mode = mode;
            this.url = url;
            // Credentials are stored only when authentication is required. Without it, they are
            // cleared so the video streams get none.
            if (authRequired)
            {
                this.username = username;
                this.password = password;
            }
            else
            {
                this.username = null;
                this.password = null;
            }
            isCanceled = false;

            // Only the snapshot streamer is set up here. The native streamer receives the URL and
            // credentials when RunTests calls Start.
            if (mode == ImageMode.Snapshot)
            {
                httpImageStreamer.AuthenticationRequired = authRequired;
                httpImageStreamer.AuthenticationType = authType;
                httpImageStreamer.Username = username;
                httpImageStreamer.Password = password;
                try
                {
                    Uri uri = new Uri(url);
                    httpImageStreamer.Address = uri.Host;
                    httpImageStreamer.Port = uri.Port;
                    address = uri.Host;
                    port = uri.Port;
                }
                catch (Exception)
                {
                    UpdateStatus(CameraStatus.Error, "Invalid URL.");
                    return false;
                }
            }
            else
            {
                try
                {
                    Uri uri = new Uri(url);
                    address = uri.Host;
                    port = uri.Port;
                }
                catch (Exception)
                {
                    UpdateStatus(CameraStatus.Error, "Invalid URL.");
                    return false;
                }
            }

            // Reset before the thread starts, so a CancelTest(false) issued right after this call
            // waits for the new run and not for an earlier one.
            testCompleteEvent.Reset();

            if (remoteDirector)
            {
                Thread testThread = new Thread(new ThreadStart(RunRemoteTests));
                testThread.Start();
            }
            else
            {
                Thread testThread = new Thread(new ThreadStart(RunTests));
                testThread.Start();
            }
            return true;
        }

        /// <summary>
        /// With async set, only the flag is raised and diagnosticResultReceived is signaled, which
        /// wakes a remote test out of its 15-second wait early.
        /// </summary>
        public void CancelTest(bool async = true)
        {
            isCanceled = true;
            diagnosticResultReceived.Set();

            if (async)
                return;
            
            // Blocks until the worker signals completion. The event is then set again so it stays
            // signaled while idle and later waits do not block.
            testCompleteEvent.WaitOne();
            testCompleteEvent.Set();
        }

        /// <summary>
        /// Runs on a streamer thread. The frame data is copied into a new ImageFrameEventArgs under
        /// the lock, and the Pulse wakes the wait loop in RunTests as soon as the first frame
        /// arrives.
        /// </summary>
        private void OnVideoReceived(object sender, ImageFrameEventArgs args)
        {
            lock (updateLock)
            {
                imageFrame = new ImageFrameEventArgs(args.Frame, args.Size, args.Status, args.TimeStamp);
                frameCount++;

                Monitor.Pulse(updateLock);
            }
        }

        private void UpdateStatus(CameraStatus status, string message)
        {
            if (StatusReceived != null)
              StatusReceived(status, message);
        }

        /// <summary>
        /// Steps run in order, with a cancel check after each one: ping, TCP connect, first frame,
        /// then framerate for video modes. Each exit raises TestCompleted once and sets
        /// testCompleteEvent.
        /// </summary>
        private void RunTests()
        {
            success = true;

            UpdateStatus(CameraStatus.Connecting, "Verifying address ...");
            try
            {
                // A ping failure or exception only reports an error. It does not clear success, so
                // the TCP check still runs against hosts that block ping.
                Ping ping = new Ping();
                if (ping.Send(address).Status == IPStatus.Success)
                    UpdateStatus(CameraStatus.Offline, "Address verified.");
               else
                    UpdateStatus(CameraStatus.Error, "Address not verified.");
            }
            catch (Exception except)
            {
                UpdateStatus(CameraStatus.Error, "Address verification failed: " + except.Message);
            }

            if (isCanceled)
            {
                UpdateStatus(CameraStatus.Offline, "Test canceled.");

                if (TestCompleted != null) 
                  TestCompleted(false, success);

                testCompleteEvent.Set();
                return;
            }

            TcpClient client = new TcpClient();
            try
            {
                UpdateStatus(CameraStatus.Connecting, "Verifying address:port ...");
                // Connects asynchronously and polls every 100 ms until completion or cancel.
                // ConnectCallback records the outcome, which is then read through success.
                IAsyncResult result = client.BeginConnect(address, port, new AsyncCallback(ConnectCallback), client);
                while ((result.IsCompleted == false) && (isCanceled == false))
                    Thread.Sleep(100);
            }
            catch (Exception except)
            {
                success = false;
                UpdateStatus(CameraStatus.Error, "Address:port verification failed: " + except.Message);
            }
            finally
            {
                // Closes the client even when the connect is still pending after a cancel.
                // ConnectCallback then finds the client disposed and ignores it.
                client.Close();
            }

            if (isCanceled)
            {
                UpdateStatus(CameraStatus.Offline, "Test canceled.");

                if (TestCompleted != null)
                    TestCompleted(false, success);

                testCompleteEvent.Set();
                return;
            }

            if (!success)
            {
                // Return to indicate address:port test failed.
                if (TestCompleted != null)
                    TestCompleted(true, success);

                testCompleteEvent.Set();
                return;
            }

            UpdateStatus(CameraStatus.Connecting, "Verifying URL ...");
            // The lock is held while the stream starts, and Monitor.Wait releases it so
            // OnVideoReceived can store a frame. This gives at most 10 one-second waits, about 10
            // seconds, for the first frame.
            lock (updateLock)
            {
                // Cleared first so a frame from an earlier run cannot count as a response to this
                // URL.
                imageFrame = null;
                if (mode == ImageMode.Snapshot)
                  httpImageStreamer.SnapshotStart(url);
                else
                  imageStreamer.Start(mode, url, username, password, ImageResolution.Res_320x240);

                int retries = 0;
                while ((isCanceled == false) && (retries < 10) && (imageFrame == null))
                {
                    Monitor.Wait(updateLock, 1000);
                    retries++;
                }
            }

            if (isCanceled)
            {
                if (mode != ImageMode.Snapshot)
                    imageStreamer.Stop();
                UpdateStatus(CameraStatus.Offline, "Test canceled.");

                if (TestCompleted != null)
                    TestCompleted(false, success);

                testCompleteEvent.Set();
                return;
            }

            // A null frame means none arrived within the retry window. An Error status means the
            // streamer reported a failure in place of an image.
            if (imageFrame == null)
            {
                success = false;
                UpdateStatus(CameraStatus.Error, "URL verification failed: Timeout.");
            }
            else if (imageFrame.Status == CameraStatus.Error)
            {
                success = false;
                UpdateStatus(imageFrame.Status, "URL not verified: " + imageFrame.TimeStamp);
            }
            else
            {
                string message = "URL verified.";
                // The two thresholds are checked largest first. A size of 500000, for example,
                // gets only the 200000 warning, and 3000000 gets only the 2000000 warning.
                if (imageFrame.Size > 2000000L)
                    message += " Warning - Image size: " + imageFrame.Size + " > 2M is not supported by Flash Navigator.";
                else if (imageFrame.Size > 200000L)
                    message += " Warning - Image size: " + imageFrame.Size + " > 200K is rescaled by Flash Navigator, and may cause performance degredation.";
                UpdateStatus(imageFrame.Status, message);
            }

            if (success == false)
            {
                if (mode != ImageMode.Snapshot)
                   imageStreamer.Stop();

                if (TestCompleted != null)
                    TestCompleted(true, success);

                testCompleteEvent.Set();
                return;
            }

            if (mode != ImageMode.Snapshot)
            {
                UpdateStatus(imageFrame.Status, "Calculating framerate ...");
                // Counts frames from here on for a little over five seconds. OnVideoReceived keeps
                // incrementing frameCount on its own thread while this loop sleeps.
                frameCount = 0;
                long start = DateTime.Now.Ticks;
                long end = start;
                while ((isCanceled == false) && ((end - start) <= (5 * TimeSpan.TicksPerSecond)))
                {
                    Thread.Sleep(10);
                    end = DateTime.Now.Ticks;
                }
                // The elapsed time is integer division of ticks, so it is in whole seconds. A
                // 5.01-second run gives 5, and 60 frames report 12/second.
                if (((end - start) / TimeSpan.TicksPerSecond) > 0)
                    UpdateStatus(imageFrame.Status, "Framerate = " + ((float)frameCount / ((end - start) / TimeSpan.TicksPerSecond)) + "/second");

                imageStreamer.Stop();
            }

            if (TestCompleted != null)
                TestCompleted(true, success);
   
            testCompleteEvent.Set();
        }

        /// <summary>
        /// Runs when the asynchronous connect finishes. Once RunTests has closed the client,
        /// client.Client may be null or EndConnect may throw ObjectDisposedException, and either
        /// case is ignored.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            TcpClient client = (TcpClient)ar.AsyncState;
            try
            {
                if (client.Client != null)
                {
                    client.EndConnect(ar);
                    UpdateStatus(CameraStatus.Offline, "Address:port verified.");
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException except)
            {
                success = false;
                UpdateStatus(CameraStatus.Error, "Address:port not verified: " + except.Message);
            }
        }

        /// <summary>
        /// Mirrors the local sequence through the driver. It sets the expected command and clears
        /// the last result, sends the request, and waits up to 15 seconds.
        /// </summary>
        private void RunRemoteTests()
        {
            success = true;

            UpdateStatus(CameraStatus.Connecting, "Verifying address:port ...");
            currentDiagnosticCommand = Driver.ProxyCommand.CHECK_ADDRESS_PORT;
            diagnosticResult = Driver.DiagnosticResult.NONE;
            diagnosticMessage = "";
            // Reset after the result is cleared and before sending, so only a reply to this
            // command, or a cancel, ends the wait early.
            diagnosticResultReceived.Reset();
            driver.SendCheckAddressPortCommand(address, port);
            diagnosticResultReceived.WaitOne(15000);

            if (isCanceled)
            {
                UpdateStatus(CameraStatus.Offline, "Test canceled.");

                if (TestCompleted != null)
                    TestCompleted(false, success);

                testCompleteEvent.Set();
                return;
            }

            if (diagnosticResult == Driver.DiagnosticResult.SUCCESS)
            {
                UpdateStatus(CameraStatus.Offline, "Address:port verified.");
            }
            else if (diagnosticResult == Driver.DiagnosticResult.FAILED)
            {
                success = false;
                UpdateStatus(CameraStatus.Error, "Address:port not verified: " + diagnosticMessage);
            }
            else if (diagnosticResult == Driver.DiagnosticResult.TIMEOUT)
            {
                success = false;
                UpdateStatus(CameraStatus.Error, "Address:port verification failed: Timeout");
            }
            else if (diagnosticResult == Driver.DiagnosticResult.NONE)
            {
                success = false;
                UpdateStatus(CameraStatus.Error, "Address:port verification failed: Timeout");
            }

            if (!success)
            {
                // Return to indicate address:port test failed.
                if (TestCompleted != null)
                    TestCompleted(true, success);

                testCompleteEvent.Set();
                return;
            }

            UpdateStatus(CameraStatus.Connecting, "Verifying URL ...");
            currentDiagnosticCommand = Driver.ProxyCommand.CHECK_URL;
            diagnosticResult = Driver.DiagnosticResult.NONE;
            diagnosticMessage = "";
            diagnosticResultReceived.Reset();
            driver.SendCheckURLCommand(mode, url);
            diagnosticResultReceived.WaitOne(15000);

            if (isCanceled)
            {
                UpdateStatus(CameraStatus.Offline, "Test canceled.");

                if (TestCompleted != null)
                    TestCompleted(false, success);

                testCompleteEvent.Set();
                return;
            }

            if (diagnosticResult == Driver.DiagnosticResult.SUCCESS)
            {
                UpdateStatus(CameraStatus.Offline, "URL verified.");
            }
            else if (diagnosticResult == Driver.DiagnosticResult.FAILED)
            {
                success = false;
                UpdateStatus(CameraStatus.Error, "URL not verified: " + diagnosticMessage);
            }
            else if (diagnosticResult == Driver.DiagnosticResult.TIMEOUT)
            {
                success = false;
                UpdateStatus(CameraStatus.Error, "URL verification failed: Timeout");
            }
            else if (diagnosticResult == Driver.DiagnosticResult.NONE)
            {
                success = false;
                UpdateStatus(CameraStatus.Error, "URL verification failed: Timeout");
            }

            if (TestCompleted != null)
                TestCompleted(true, success);

            testCompleteEvent.Set();
        }

        /// <summary>
        /// Called by the driver, possibly on another thread. The result and message are stored
        /// before the event is set, so the waiting test reads them after it wakes.
        /// </summary>
        private void OnResultReceived(Driver.ProxyCommand command, Driver.DiagnosticResult result, string message)
        {
            if (command != currentDiagnosticCommand)
              return;

            diagnosticResult = result;
            diagnosticMessage = message;
            diagnosticResultReceived.Set();
        }
    }
}
