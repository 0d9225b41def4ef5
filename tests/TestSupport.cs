using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

static class TestSupport
{
    /// <summary>
    /// Keeps the settings files as they are, lets change() overwrite them and the static fields,
    /// puts the kept files back and runs load(), as a new process loading them would.
    /// </summary>
    public static void Reload(Action change, Action load)
    {
        Dictionary<string, byte[]> kept = Directory.GetFiles("ads").ToDictionary(f => f, File.ReadAllBytes);
        change();
        foreach (var file in kept) File.WriteAllBytes(file.Key, file.Value);
        load();
    }

    /// <summary>
    /// Runs act and closes every message box it shows; returns how many there were.
    /// </summary>
    public static int AnswerMessageBoxes(Action act)
    {
        int count = 0;
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    count++;
                    form.Close();
                }
            };
            timer.Start();
            act();
        }
        return count;
    }

    public static T Find<T>(Control root, string name) where T : Control
    {
        return (T)root.Controls.Find(name, true)[0];
    }

    public static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(target, args);
    }
}
