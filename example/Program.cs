/*
 * Does the host's part and no more: makes an account and the host's menu, creates the plug-in,
 * shows its window and starts it.
 */
using System;
using System.Windows.Forms;
using Obsalin;
using Obsalin.Shared;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        var plugin = new AppPlugin(new Account { Code = "demo", Id = "1" }, new FrmMenu());
        var window = plugin.PluginForm();
        window.Shown += async (s, e) => await plugin.Start();
        Application.Run(window);
    }
}
