using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using Timer = System.Windows.Forms.Timer;

[assembly: TestFramework("Quasario.Tests.Support.UiThreadFramework", "Quasario.Tests")]

namespace Quasario.Tests.Support
{
    /// <summary>
    /// Runs every test on one long-lived UI thread with a message loop, the way the program uses Windows Forms:
    /// Mono posts each callback (a worker's end, an Invoke, the Director's events) to the thread that first used
    /// Windows Forms, so windows made on the runner's changing threads would be touched from more than one.
    /// </summary>
    public sealed class UiThreadFramework : XunitTestFramework
    {
        public UiThreadFramework(IMessageSink messageSink)
            : base(messageSink)
        {
        }

        protected override ITestFrameworkExecutor CreateExecutor(AssemblyName assemblyName)
        {
            return new Executor(assemblyName, SourceInformationProvider, DiagnosticMessageSink);
        }

        private sealed class Executor : XunitTestFrameworkExecutor
        {
            public Executor(AssemblyName assemblyName, ISourceInformationProvider sourceInformationProvider, IMessageSink diagnosticMessageSink)
                : base(assemblyName, sourceInformationProvider, diagnosticMessageSink)
            {
            }

            protected override void RunTestCases(IEnumerable<IXunitTestCase> testCases, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
            {
                UiThread.Context.Post(async state =>
                {
                    using (var runner = new Runner(TestAssembly, testCases, DiagnosticMessageSink, executionMessageSink, executionOptions))
                    {
                        await runner.RunAsync();
                    }
                }, null);
            }
        }

        private sealed class Runner : XunitTestAssemblyRunner
        {
            public Runner(ITestAssembly testAssembly, IEnumerable<IXunitTestCase> testCases, IMessageSink diagnosticMessageSink, IMessageSink executionMessageSink, ITestFrameworkExecutionOptions executionOptions)
                : base(testAssembly, testCases, diagnosticMessageSink, executionMessageSink, executionOptions)
            {
            }

            protected override IMessageBus CreateMessageBus()
            {
                return new TestEndBus(base.CreateMessageBus());
            }

            /// <summary>The run goes on in the UI thread's context, not on threads of the runner's own.</summary>
            protected override void SetupSyncContext(int maxParallelThreads)
            {
            }
        }

        /// <summary>
        /// The runner's messages, as they are sent from the UI thread: at the end of each test, a window it left open
        /// (Mono keeps a form whose owner is disposed, where .NET disposes it with its owner) is disposed, so that
        /// nothing of it runs during the next test.
        /// </summary>
        private sealed class TestEndBus : IMessageBus
        {
            private readonly IMessageBus m_inner;

            public TestEndBus(IMessageBus inner)
            {
                m_inner = inner;
            }

            public bool QueueMessage(IMessageSinkMessage message)
            {
                if (message is ITestFinished finished)
                {
                    UiThread.Context.Send(state =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        {
                            Console.Error.WriteLine(finished.Test.DisplayName + " left " + form.GetType().FullName + " open");
                            form.Dispose();
                        }
                        foreach (Timer timer in LeftTimers())
                        {
                            timer.Stop();
                        }
                    }, null);
                }
                return m_inner.QueueMessage(message);
            }

            public void Dispose()
            {
                m_inner.Dispose();
            }

            /// <summary>
            /// The running timers of controls the test left outside any window (a control taken out of its
            /// window and not disposed keeps its timers, as a scene editor's rows do): Mono keeps each thread's
            /// timers in its message queue.
            /// </summary>
            private static IEnumerable<Timer> LeftTimers()
            {
                var flags = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic;
                var queues = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11")?.GetField("MessageQueues", flags)?.GetValue(null) as System.Collections.Hashtable;
                if (queues == null)
                    return Enumerable.Empty<Timer>();
                FieldInfo timers = typeof(Form).Assembly.GetType("System.Windows.Forms.XEventQueue").GetField("timer_list", flags);
                FieldInfo tick = typeof(Timer).GetField("Tick", flags);
                return queues.Values.Cast<object>().SelectMany(queue => ((System.Collections.ArrayList)timers.GetValue(queue)).Cast<Timer>()).ToList()
                    .Where(timer => ((EventHandler)tick.GetValue(timer))?.GetInvocationList().Any(handler => handler.Target is Control control
                        && (control.IsDisposed || control.FindForm() == null)) == true);
            }
        }
    }

    /// <summary>
    /// The tests' UI thread: made before anything else uses Windows Forms, it runs the message loop for the
    /// whole run.
    /// </summary>
    internal static class UiThread
    {
        public static readonly SynchronizationContext Context = Start();

        private static SynchronizationContext Start()
        {
            SynchronizationContext context = null;
            using (var ready = new ManualResetEventSlim())
            {
                var thread = new Thread(() =>
                {
                    // Logging is configured before any window, as the program's start does; that also makes the
                    // program's folder in the user's application data, where the views save their lists.
                    Quasario.Client.Logger.LogManager.Configure();
                    // An exception a page throws in a message handler is written out, as a program's handler would;
                    // without a handler Mono's Windows Forms exits the application. A test still fails on what the
                    // exception left undone.
                    Application.ThreadException += (sender, e) => Console.Error.WriteLine("UI thread exception: " + e.Exception);
                    context = new WindowsFormsSynchronizationContext();
                    SynchronizationContext.SetSynchronizationContext(context);
                    ready.Set();
                    // Mono's message loop lets an exception from a timer's tick out past the handler; the loop
                    // runs again, as without it nothing posted to this thread would run and the run would hang.
                    while (true)
                    {
                        try
                        {
                            Application.Run();
                        }
                        catch (Exception ex)
                        {
                            Console.Error.WriteLine("UI thread exception: " + ex);
                        }
                    }
                })
                { IsBackground = true, Name = "UI" };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.Wait();
            }
            return context;
        }
    }
}
