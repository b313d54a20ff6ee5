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

    /// <summary>
    /// Presses the button with the given text on the next modal box that opens.
    /// </summary>
    public static void PressOnNextBox(string buttonText)
    {
        Timer timer = new Timer();
        timer.Interval = 50;
        timer.Tick += delegate
        {
            foreach (Form form in Application.OpenForms)
            {
                if (!form.Modal) continue;
                Button button = FindButton(form, buttonText);
                if (button == null) continue;
                timer.Stop();
                timer.Dispose();
                button.PerformClick();
                return;
            }
        };
        timer.Start();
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

    public static string Port { get { return Environment.GetEnvironmentVariable("RC232_PORT"); } }
}
