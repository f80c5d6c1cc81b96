/*
 * Opens the plug-in as the host does, on a fresh data folder, and drives its window from the test's
 * thread: it pumps the message loop, answers modal dialogs, and reaches the window's private parts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin;
using Obsalin.Shared;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each instance owns a unique temporary data folder. Disposing it closes the plug-in window, runs
/// pending messages and deletes the folder, so tests wrap an instance in a using block.
/// </summary>
public sealed class Ui : IDisposable
{
    /// <summary>
    /// The "N" format gives the GUID without dashes; the constructor points OBSALIN_DATA at this
    /// folder.
    /// </summary>
    public readonly string Data = Path.Combine(Path.GetTempPath(), "obsalin-test-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Holds the message text of each dialog titled "Warning"; tests pump until this list is
    /// non-empty to learn that a run has ended.
    /// </summary>
    public readonly List<string> Warnings = new List<string>();
    /// <summary>
    /// Answers are used first in, first out, one per non-warning modal dialog.
    /// </summary>
    private readonly Queue<Action<Form>> dialogs = new Queue<Action<Form>>();
    /// <summary>
    /// A Windows Forms timer also ticks inside the message loop of a modal dialog, so dialogs get
    /// answered while PerformClick is blocked in that loop.
    /// </summary>
    private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
    public AppPlugin Plugin;

    public Ui()
    {
        // The plug-in saves its session file under sessions, for example sessions/ab-3.json.
        Directory.CreateDirectory(Path.Combine(Data, "sessions"));
        // The environment variable is process-wide, which is why the assembly attribute above
        // turns off parallel test runs.
        Environment.SetEnvironmentVariable("OBSALIN_DATA", Data);
        // Continuations the plug-in posts come back to this thread as window messages and run when
        // Pump or DoEvents processes them.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        timer.Tick += (s, e) => AnswerDialogs();
        timer.Start();
    }

    public FrmGlobalFreeClassifiedAdsInternational Form => Plugin.FrmPlugin;

    public AppSession Session => Get<AppSession>("Session");

    public void Write(string file, string text) => File.WriteAllText(Path.Combine(Data, file), text);

    /// <summary>
    /// Any previous window is closed first; account code "ab" and id "3" give the plug-in the name
    /// "ab-3".
    /// </summary>
    public AppPlugin Open()
    {
        Plugin?.PluginForm().Close();
        Plugin = new AppPlugin(new Account { Code = "ab", Id = "3" }, new FrmMenu());
        Plugin.PluginForm().Show();
        Plugin.Start();
        return Plugin;
    }

    /// <summary>The next modal dialog other than a warning goes to this action; warnings are noted and closed.</summary>
    public void OnDialog(Action<Form> action) => dialogs.Enqueue(action);

    private void AnswerDialogs()
    {
        // The open forms are copied into a list first, because closing or answering a dialog
        // changes Application.OpenForms during the loop.
        foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
        {
            if (dialog.Text == "Warning")
            {
                Warnings.Add(dialog.Controls[0].Text);
                dialog.Close();
            }
            else if (dialogs.Count > 0) dialogs.Dequeue()(dialog);
        }
    }

    public T Get<T>(string name) => Get<T>(Form, name);

    /// <summary>
    /// Searches from the object's own type up through its base types, since a private field
    /// declared on a base type is not found from the derived type; the cast is unchecked.
    /// </summary>
    public static T Get<T>(object target, string name)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null) return (T)field.GetValue(target);
        }
        throw new MissingFieldException(name);
    }

    public object Call(string name, params object[] args) => Call(Form, name, args);

    /// <summary>
    /// Used to invoke protected handlers such as OnKeyDown and OnCellDoubleClick as if the control
    /// had received the event.
    /// </summary>
    public static object Call(object target, string name, params object[] args)
    {
        for (var type = target.GetType(); ; type = type.BaseType)
        {
            var method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (method != null) return method.Invoke(target, args);
        }
    }

    public IEnumerable<string> LogLines => Get<AxLog>("Log").Items.Cast<object>().Select(l => l.ToString());

    /// <summary>
    /// Polls the condition and runs DoEvents between checks, so timers, dialogs and posted work can
    /// advance; it throws TimeoutException once more than the given seconds (default 20) have
    /// passed.
    /// </summary>
    public static void Pump(Func<bool> until, int seconds = 20)
    {
        var clock = Stopwatch.StartNew();
        while (!until())
        {
            if (clock.Elapsed.TotalSeconds > seconds) throw new TimeoutException();
            Application.DoEvents();
            Thread.Sleep(5);
        }
    }

    public void Dispose()
    {
        Plugin?.PluginForm().Close();
        // Lets the window finish closing before the timer stops and the folder it may still use is
        // deleted.
        Application.DoEvents();
        timer.Dispose();
        Directory.Delete(Data, true);
    }
}
