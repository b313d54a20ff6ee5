// Test helpers: assertions, reflection on internal members, and closing modal boxes.
using System;
using System.Reflection;
using System.Windows.Forms;

static class Check
{
    public static void That(bool condition, string what)
    {
        if (!condition) throw new Exception("check failed: " + what);
    }

    public static void Equal(object expected, object actual, string what)
    {
        if (!object.Equals(expected, actual))
            throw new Exception(what + ": expected <" + expected + "> but was <" + actual + ">");
    }

    public static T Throws<T>(Action action) where T : Exception
    {
        try { action(); }
        catch (T e) { return e; }
        catch (TargetInvocationException e)
        {
            if (e.InnerException is T) return (T)e.InnerException;
            throw new Exception("expected " + typeof(T).Name + " but got " + e.InnerException);
        }
        throw new Exception("expected " + typeof(T).Name + ", nothing thrown");
    }

    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static object Call(object target, string method, params object[] args)
    {
        Type type = target as Type ?? target.GetType();
        return type.GetMethod(method, All).Invoke(target is Type ? null : target, args);
    }

    public static object Get(object target, string member)
    {
        Type type = target as Type ?? target.GetType();
        object instance = target is Type ? null : target;
        for (; type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(member, All);
            if (field != null) return field.GetValue(instance);
            PropertyInfo property = type.GetProperty(member, All);
            if (property != null) return property.GetValue(instance, null);
        }
        throw new MissingMemberException(member);
    }

    public static void Set(object target, string member, object value)
    {
        Type type = target as Type ?? target.GetType();
        object instance = target is Type ? null : target;
        FieldInfo field = type.GetField(member, All);
        if (field != null) field.SetValue(instance, value);
        else type.GetProperty(member, All).SetValue(instance, value, null);
    }

    static System.Collections.Generic.List<Timer> pending = new System.Collections.Generic.List<Timer>();

    /// <summary>
    /// Stops the presses that a test asked for and that found no box.
    /// </summary>
    public static void CancelPending()
    {
        foreach (Timer timer in pending) timer.Dispose();
        pending.Clear();
    }

    /// <summary>
    /// The first control of the type, searched depth first.
    /// </summary>
    public static T Find<T>(Control parent) where T : Control
    {
        foreach (Control control in parent.Controls)
        {
            if (control is T) return (T)control;
            T found = Find<T>(control);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>
    /// Every interval, offers each open window to the action until it handles one.
    /// </summary>
    static void OnNextBox(int interval, Predicate<Form> handle)
    {
        Timer timer = new Timer();
        pending.Add(timer);
        timer.Interval = interval;
        timer.Tick += delegate
        {
            foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                if (handle(form)) { timer.Stop(); return; }
        };
        timer.Start();
    }

    /// <summary>
    /// Ticks the "don't show again" box of the next licence splash (before a press on it).
    /// </summary>
    public static void TickDontShowAgainOnNextSplash()
    {
        OnNextBox(20, delegate(Form form)
        {
            if (!(form is Galnetia.RCLicenceSplashControl)) return false;
            Find<CheckBox>(form).Checked = true;
            return true;
        });
    }

    /// <summary>
    /// Presses the button with the given text on the next box that opens.
    /// </summary>
    public static void PressOnNextBox(string buttonText)
    {
        OnNextBox(50, delegate(Form form)
        {
            Button button = FindButton(form, buttonText);
            if (button == null) return false;
            button.PerformClick();
            return true;
        });
    }

    /// <summary>
    /// Types the text into the box of the next dialog (a file dialog's file name, an input box's
    /// line) and presses its button.
    /// </summary>
    public static void TypeOnNextBox(string path, string buttonText)
    {
        OnNextBox(50, delegate(Form form)
        {
            Button button = form.Modal ? FindButton(form, buttonText) : null;
            if (button == null) return false;
            foreach (Control c in form.Controls)
                if ((c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) || c is TextBox) c.Text = path;
            button.PerformClick();
            return true;
        });
    }

    /// <summary>
    /// A path in the temporary folder where no file is yet.
    /// </summary>
    public static string NewFile(string extension)
    {
        return System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
    }

    /// <summary>
    /// Keeps the message loop going until the condition holds, for at most the given time.
    /// </summary>
    public static bool WaitUntil(Func<bool> condition, int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (!condition() && DateTime.Now < end) Pump(50);
        return condition();
    }

    /// <summary>
    /// Keeps the message loop going for the given time.
    /// </summary>
    public static void Pump(int milliseconds)
    {
        DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
        while (DateTime.Now < end)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(5);
        }
    }

    static Button FindButton(Control parent, string text)
    {
        foreach (Control control in parent.Controls)
        {
            if (control is Button && control.Text == text) return (Button)control;
            Button found = FindButton(control, text);
            if (found != null) return found;
        }
        return null;
    }

    /// <summary>
    /// A line to the stand-in's standard input, the pipe beside its port, presses its CONFIG button.
    /// </summary>
    public static void PressConfigButton()
    {
        using (System.IO.FileStream button = new System.IO.FileStream(Port + ".button", System.IO.FileMode.Open, System.IO.FileAccess.Write))
            button.WriteByte((byte)'\n');
    }

    /// <summary>
    /// A pseudo-terminal with nothing behind it: no module answers there.
    /// </summary>
    public class SilentPort : IDisposable
    {
        public readonly string Link = NewFile("");
        System.Diagnostics.Process process;

        public SilentPort()
        {
            process = System.Diagnostics.Process.Start("python3", "-c \"import os, time; m, s = os.openpty(); os.symlink(os.ttyname(s), '" + Link + "'); time.sleep(60)\"");
            while (!System.IO.File.Exists(Link)) System.Threading.Thread.Sleep(20);
        }

        public void Dispose()
        {
            process.Kill();
            System.IO.File.Delete(Link);
        }
    }

    public static string Port { get { return Environment.GetEnvironmentVariable("RC232_PORT"); } }
}
