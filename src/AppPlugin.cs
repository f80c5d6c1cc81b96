/*
 * Exposes one account to the host as a plugin, holding that account's working form and a template
 * window built on it. The host's stop, reset and start calls all go to the working form.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Obsalin
{
    public class AppPlugin : IPlugin2
    {
        public readonly Account Account;

        public readonly FrmGlobalFreeClassifiedAdsInternational FrmPlugin;

        public readonly FrmTemplate FrmTemplate;

        public AppPlugin(Account account, dynamic frmMenu)
        {
            Account = account;
            FrmPlugin = new FrmGlobalFreeClassifiedAdsInternational(account, frmMenu);
            // FrmPlugin must already exist here, since the template window receives it.
            FrmTemplate = new FrmTemplate(account, frmMenu, FrmPlugin);
        }

        public string Name()
        {
            // The account's code and id joined by a hyphen, e.g. code "ab" and id 3 give "ab-3".
            return Account.Code + "-" + Account.Id;
        }

        public FrmTemplate PluginForm()
        {
            return FrmTemplate;
        }

        public void Stop()
        {
            FrmPlugin.Close();
        }

        public void ResetCount()
        {
            FrmPlugin.ResetCount();
        }

        /// <summary>
        /// There is no await, so FrmPlugin.Start runs synchronously and the returned task has
        /// already completed.
        /// </summary>
        public async Task Start()
        {
            FrmPlugin.Start();
        }
    }
}
