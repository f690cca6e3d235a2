using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Xunit.Sdk;

[assembly: Renrafen.Tests.LeftWindows]

namespace Renrafen.Tests
{
    /// <summary>
    /// After each test, pass or fail, of a test project whose tests run one at a time: the windows the test left open are disposed and
    /// the Windows Forms timers left running (a test's dialog user, a list's reminder) are stopped, so that none of them acts on the
    /// dialogs of a later test, and the test host ends with its tests. Mono's X11 driver keeps the running timers, one list per thread
    /// and one for timers of no thread yet.
    /// </summary>
    public sealed class LeftWindowsAttribute : BeforeAfterTestAttribute
    {
        public override void After(MethodInfo methodUnderTest)
        {
            CollectionBehaviorAttribute behavior = methodUnderTest.DeclaringType.Assembly.GetCustomAttributes(typeof(CollectionBehaviorAttribute), false)
                .OfType<CollectionBehaviorAttribute>().FirstOrDefault();
            if (behavior == null || !behavior.DisableTestParallelization)
            {
                return;
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            Type queue = typeof(Form).Assembly.GetType("System.Windows.Forms.XEventQueue");
            if (x11 == null || queue == null)
            {
                return;
            }
            BindingFlags all = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic;
            List<Timer> running = new List<Timer>();
            ArrayList unattached = (ArrayList)x11.GetField("unattached_timer_list", all).GetValue(null);
            if (unattached != null)
            {
                running.AddRange(unattached.Cast<Timer>());
            }
            Hashtable queues = (Hashtable)x11.GetField("MessageQueues", all).GetValue(null);
            if (queues != null)
            {
                foreach (object threadQueue in queues.Values.Cast<object>().ToList())
                {
                    running.AddRange(((ArrayList)queue.GetField("timer_list", all).GetValue(threadQueue)).Cast<Timer>());
                }
            }
            foreach (Timer timer in running)
            {
                timer.Stop();
            }
            // the fonts of the disposed windows are freed now, while no window is drawn: libgdiplus frees a font on the finalizer thread
            // unguarded, and one freed while the next test's windows make fonts can corrupt the heap (the host then aborts)
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
