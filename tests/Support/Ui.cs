using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quasario.Designer.Interfaces;

namespace Quasario.Tests.Support
{
    /// <summary>
    /// What the tests of windows share: loading a view as the designer does, walking controls, running the message loop.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// As DesignerForm.LoadView does: the assembly from the program folder, the type by name, Initialize(0).
        /// </summary>
        public static DesignerView LoadView(string assemblyFile, string typeName)
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(DirectorStandIn).Assembly.CodeBase).LocalPath);
            Assembly assembly = Assembly.LoadFrom(Path.Combine(bin, assemblyFile));
            var view = (DesignerView)Activator.CreateInstance(assembly.GetType(typeName, true));
            view.Initialize(0);
            return view;
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// Runs the message loop until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> condition, int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// A private field of the object or of one of its base classes.
        /// </summary>
        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>
        /// Answers the dialogs that open, in order: each step acts on the first visible form of its type.
        /// </summary>
        public static IDisposable Answer(params (string form, Action<Form> act)[] steps)
        {
            int next = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                if (next >= steps.Length)
                    return;
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == steps[next].form && f.Visible);
                if (shown == null)
                    return;
                // Acted on after the tick, so a dialog the step opens in turn is answered by later ticks.
                Action<Form> act = steps[next++].act;
                shown.BeginInvoke(new Action(() => act(shown)));
            };
            timer.Start();
            return timer;
        }
    }
}
