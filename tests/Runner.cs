// Finds the public static test methods of every *Tests class, runs each, and prints one line
// "N passed, N failed". Exits 1 when a test fails.
using System;
using System.Reflection;
using System.Windows.Forms;

static class Runner
{
    [STAThread]
    static int Main(string[] args)
    {
        int passed = 0, failed = 0;
        // A box that a test left open is closed after 30 s, so the suite goes on.
        System.Collections.Hashtable opened = new System.Collections.Hashtable();
        Timer watchdog = new Timer();
        watchdog.Interval = 1000;
        watchdog.Tick += delegate
        {
            foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
            {
                if (!form.Modal) continue;
                if (!opened.ContainsKey(form)) opened[form] = DateTime.Now;
                else if (DateTime.Now - (DateTime)opened[form] > TimeSpan.FromSeconds(30))
                {
                    Label label = Check.Find<Label>(form);
                    Console.WriteLine("closing a box left open: " + form.Text + " " + (label != null ? label.Text : ""));
                    form.Close();
                }
            }
        };
        watchdog.Start();
        foreach (Type type in typeof(Runner).Assembly.GetTypes())
        {
            if (!type.Name.EndsWith("Tests")) continue;
            foreach (MethodInfo test in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (test.GetParameters().Length > 0 || (args.Length > 0 && !Array.Exists(args, delegate(string part) { return (type.Name + "." + test.Name).Contains(part); }))) continue;
                try
                {
                    test.Invoke(null, null);
                    passed++;
                    Console.WriteLine("PASS " + type.Name + "." + test.Name);
                }
                catch (TargetInvocationException e)
                {
                    failed++;
                    Console.WriteLine("FAIL " + type.Name + "." + test.Name + ": " + e.InnerException);
                }
                Check.CancelPending();
                MethodInfo afterEach = type.GetMethod("AfterEach", BindingFlags.NonPublic | BindingFlags.Static);
                if (afterEach != null) afterEach.Invoke(null, null);
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms)) { form.Close(); form.Dispose(); }
                Check.Pump(500); // takes the quit message of a program's Application.Exit
                // Finalizers run here, between tests: libgdiplus frees fonts unsafely when the
                // finalizer thread does it while the window thread draws.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        Console.WriteLine(passed + " passed, " + failed + " failed");
        return failed == 0 ? 0 : 1;
    }
}
