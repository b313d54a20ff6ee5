// Finds the public static test methods of every *Tests class, runs each, and prints one line
// "N passed, N failed". Exits 1 when a test fails.
using System;
using System.Reflection;
using System.Windows.Forms;

static class Runner
{
    [STAThread]
    static int Main()
    {
        int passed = 0, failed = 0;
        foreach (Type type in typeof(Runner).Assembly.GetTypes())
        {
            if (!type.Name.EndsWith("Tests")) continue;
            foreach (MethodInfo test in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if (test.GetParameters().Length > 0) continue;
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
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms)) form.Dispose();
            }
        }
        Console.WriteLine(passed + " passed, " + failed + " failed");
        return failed == 0 ? 0 : 1;
    }
}
