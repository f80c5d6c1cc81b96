/*
 * Checks the calls the host makes on a plug-in opened by Ui. Its name comes from the account's
 * code and id. Its form holds the inner window. Reset clears the new-message count, and Stop
 * clears the session's processing flag.
 */
using System.Linq;
using Obsalin;
using Xunit;

public class PluginTests
{
    [Fact]
    public void The_host_names_the_plugin_gets_its_window_resets_its_count_and_stops_it()
    {
        using (var ui = new Ui())
        {
            var plugin = ui.Open();
            Assert.Equal("ab-3", plugin.Name());
            Assert.Contains(plugin.FrmPlugin, plugin.PluginForm().Controls.Cast<System.Windows.Forms.Control>());
            plugin.FrmPlugin.CountNewMessage = 4;
            plugin.ResetCount();
            Assert.Equal(0, plugin.FrmPlugin.CountNewMessage);
            ui.Session.IsProcessing = true;
            plugin.Stop();
            Assert.False(ui.Session.IsProcessing);
        }
    }
}
