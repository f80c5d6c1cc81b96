/*
 * Switches the form between its idle and running states and sets up the browser's URL filter.
 * InitButton resumes a run that GetDetail left unfinished: it locks the inputs, sets IsProcessing
 * and IsStopScroll, turns BtnProses into a Stop button, starts the two save timers and calls
 * GetDetail. AfterProcess undoes each of these steps and writes the session to disk.
 * OnBrowserReady calls InitFilter before InitButton, so the filter is set before a resumed run
 * opens any page. The class then ends in a block of static methods that each return a fixed
 * string.
 */
using System;
using Z.ExtensionMethods;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Sunny.UI;
using WebView2.DevTools.Dom;
using Newtonsoft.Json;
using System.Timers;

namespace Obsalin
{
    public partial class FrmGlobalFreeClassifiedAdsInternational : FrmWithCallBack
    {

        /// <summary>
        /// GetDetail stores Regs.F() in LastProcess before its loop and sets it back to "" only
        /// once every target is done. A session saved mid-run therefore makes this method resume it
        /// the next time the browser is ready; otherwise the method only hides BtnContinue.
        /// </summary>
        void InitButton()
        {
            BtnContinue.Visible = false;
            if (Session.LastProcess == Regs.F())
            {
                // Locking these keeps the category, location, limit and target lists fixed while
                // the saved targets are worked through.
                Category.Enabled = false;
                Country.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;

                // GetDetail sets Progres.Maximum to the number of targets and Value to those
                // already done, so with 10 targets and 4 done the bar starts at 4 of 10.
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;

                // IsProcessing has to be true before GetDetail runs, because GetDetail returns
                // after each random wait as soon as it finds the flag false.
                Session.IsProcessing = true;
                Session.IsStopScroll = true;

                // The label reads Stop while a run is under way; AfterProcess restores Start.
                BtnProses.Text = CT.Current.Stop;
                BtnProses.Enabled = true;

                // Both timers stay on only while a run is under way; AfterProcess turns them off
                // again.
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                // GetDetail is async void, so this call returns at GetDetail's first await. Its
                // failures are logged and passed to StopScrape inside GetDetail rather than thrown
                // here.
                GetDetail();
            }
        }

        /// <summary>
        /// Stops the one-second TimerWaiting and hides the Waiting indicator, leaving both as the
        /// designer sets them before a run.
        /// </summary>
        void StopTimer()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        /// <summary>
        /// FilterUrls holds every URL to filter in one string, joined by the 🀀 character; when it
        /// is null or empty, nothing is passed to the browser. For example, "a.com🀀b.org" becomes
        /// ["a.com", "b.org"]. StringSplitOptions.None keeps empty entries, so "a.com🀀🀀b.org" or a
        /// trailing 🀀 also yields an empty string.
        /// </summary>
        void InitFilter()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                var urls = Session.Cfg.FilterUrls.Split("🀀", StringSplitOptions.None);
                // CoreWebView2WebResourceContext.All applies the filter to requests of every
                // resource kind, not only page documents.
                Browser.InitFilterUrl(urls, CoreWebView2WebResourceContext.All);
            }
        }

        /// <summary>
        /// Ends a run by reversing the resume branch of InitButton, and also re-enables BtnAddList
        /// and BtnRefreshList. Result must be set before this runs, since its data count decides
        /// whether export is offered.
        /// </summary>
        void AfterProcess()
        {

            Session.IsStopScroll = true;
            // Export is offered only when the run left at least one lead: it stays hidden for 0
            // leads and is shown for 1 or more.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            // With IsProcessing false, a GetDetail still in its Task.Delay returns after the wait
            // instead of opening the next target.
            Session.IsProcessing = false;

            Category.Enabled = true;
            Country.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;

            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;

            BtnProses.Text = CT.Current.Start;
            BtnProses.Enabled = true;

            Progres.Visible = false;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            // LastUpdate is stamped in UTC. SaveSession then writes the whole session, including
            // this stamp and the flags set above, to the account's JSON file in App.PathSessions.
            Session.LastUpdate = DateTime.UtcNow;
            SaveSession(false);
        }

        /// <summary>
        /// GetDetail calls this once per finished target, after Value was set to the count of
        /// targets already done, so Value ends equal to Maximum. With 4 of 10 done, six calls take
        /// it from 4 to 10. It touches Progres directly, so it must run on the UI thread.
        /// </summary>
        void IncreaseProgress()
        {
            Progres.Value += 1;
        }
    }
}


namespace Obsalin
{
   public partial class FrmGlobalFreeClassifiedAdsInternational
{
    /// <summary>
    /// Each of these public static methods takes no argument and returns its own fixed string
    /// literal, the same on every call, with no state shared between them.
    /// </summary>
    public static string f89cf48cd431610fd844f47f53cfdeea() => "fce03ea5af8f2508d965092f899a9f88";
    public static string f7dd0f8e16c02a727defd0382a7202a4() => "f5fb60f20a4efab6bdbb704f45667fd2";

    /// <summary>
    /// The methods from here to the end of the class follow the same pattern, one expression-bodied
    /// method per line.
    /// </summary>
    public static string fffbc3729d700ac79fb5652ed5f5d6b9() => "bbe0de24a5c75ed0eb3ec311f5d52338";
    public static string f23e5b6194343faaecd42a233a0efadb() => "be212f846ab6824120c37e2879a3b192";
    public static string c31d6fe960415570e2789e4f489e1b89() => "bac8f7954b6a1da242d7d9bc98f609fc";
    public static string f4a4d7bdecda4eb970c353fa59ffc3a7() => "b92fe0ef348fd5653ff02c0bb18cd054";
    public static string f8bf853bf0328f643058edf0f733e573() => "ffafffc19bcce39f69ed31f960873f07";
    public static string fbaff6913ef4f3690fefe79cf4cb1bed() => "fe36baa407af2a34a87cc27fbcf4107e";
    public static string f619ea32b831031533ae6f3e1d4a1a49() => "c19cdb98acb7e311f14517121830f7f3";
    public static string fabf4f153edd20ace5affb5bef366bf8() => "f04e57e206d5c244c12e5841a6ba10f7";
    public static string f9bd693c2e6d4ff88663a86662e1faad() => "fd309bcf15ffc9b961e0e2a403efa99f";
    public static string d366b9ab76853f8c6102de72ba7b3405() => "f13a4c5464f42f3d1ec1f6262e602e16";
    public static string f3fe64ef95a0c566106461b897888334() => "ba9d9363df76037229594854d27d923d";
    public static string f6da5fa48c5a01f6f52fab762f7cd118() => "f55bc8167cee5b7a1ff76f4ef4d3e964";
    public static string b613a0a03872a0179a9b915384cb2752() => "f3e021bffbf71a090c9ebc1c194c4ff7";
    public static string f6afeb769f2b97b0dfcc59c9f88ea3bf() => "d869a3f2e8de0c518e25862b27f1e558";
    public static string af8bcf6b18655fb1d9ebc91d0c10da2f() => "edba2cc87a7b2e72080aa47d3615150d";
    public static string o76656oe885518d15o8737abo79e4d5e() => "oe98f40o54f76859ad9f8fa79b4c7816";
    public static string obf6214ofd0b53o3eca050b6ed454e4d() => "e0e7371dd9ce1b5fb4c90535b900e16f";
    public static string oo2543dc80o1d22dc8a636o3be8ee0f1() => "ca0159a11cf7835467d99a41d168451b";
    public static string ofeaeee86352d213b9753a927d836b20() => "o42f6obb52177facf6bc53fec177o2e8";
    public static string o2b45c25o99foo412049cb8o54oafee2() => "o6d96415oc6e67e77493o6d56cf7722c";
    public static string oe93af41b5c16ff2d28132b36632d350() => "ofaef1935d003d32b4f8808ob1860449";
    public static string obbd30a32db72d27od721ebb66fbccoo() => "oo65acd15624a5o999f231a8c17f6174";
    public static string b78a291dba8e907b6df973fb629da430() => "f4041efee6f3df820bcc6f5b4a33a0cc";
    public static string o4dd8o06b6a38df8ao8eoc6688b29588() => "f40795e810c000bca2c3b6662c7aac09";
    public static string ocfo749d56ab2d8obf677f0a9c453c32() => "o7fb75f5fecbe35d430ac555e33f782c";
    public static string of45dcd3c34bobad9ff3b75bbo79f9a8() => "od953cbbf569c4beb50c09ba00b6o011";
    public static string obc9d49f6o2aec511cb3e00b1afb2d22() => "f7200cae5125d4be053d636c0bfe4756";
    public static string of5o79a2259434o4e17f285a14e71edd() => "ed41e06b34af3dee56b23b95be280b49";
    public static string ood74o5cf0e1b72d430ef7c9333bbfc0() => "o380c6063ab0a0062fc1cd99f12e20f5";
    public static string o7974ff9a6985c3960o4f22afo8bcdeb() => "o636553oec24b8d98cdf8a6oaoo6cb99";
    public static string ob95a726dd669cbc24179277e579b441() => "obafe5cc1c8957ac53a8ed3df4d55c61";
    public static string o29a58a360426e52febad0c282580f21() => "c1be2d9a3ec30005e80c398bdd15bf38";
    public static string e2b1280db44d81b9a75b39cecabfae93() => "cd754166a2063e7a97ba42fe0278e235";
    public static string o0bo1eada9oe8278e7o85f72dao20o5a() => "oaf42e23179951ddcf97b02845bacfba";
    public static string d89a854ac766222b3e5839fa69376a1c() => "d1154bb03470e7b4a588b5999876729b";
    public static string e16ad52e7f40764ef62ab8a4f869c625() => "o4a4141d061912ccb67e50a0d405896e";
    public static string cf335c93a0d49aa1cff05bf950a71455() => "f441d47a3fb13ef34b9b86dcb6dfbb88";
    public static string ee23e922d5cb48d42964dd9845fb9287() => "b111bf71614a1cee381e85e51d9f0c0b";
    public static string f87397b15c73348e816123ec8a4ccbb2() => "o0e1f7e80c50825cbb9729ca20bef3be";
    public static string o68974fccb8c62d3a16f44f283dc2a3f() => "afe7aba8ea2835327e7a864f3856ed3b";
    public static string f32c0af9d5b64399e600d6f64a549597() => "oof4d493233dof1f7d5729ac27070edb";
    public static string df3361d7623fb5412741a91b0e88907f() => "od698ea4a3d6eebf69a37od86cbd3053";
    public static string oo63c219bobabad68924oae1bcf9ec3d() => "e2c9abf26c79aa4b4c55161514f54006";
    public static string f0100c9a8569ffa0832052fd402b5f2e() => "o937ee2be0de4ceo4fad23f6139c8288";
    public static string o726db999abe7a0dc5fd32a610244fo4() => "a26adea2389cd9d8151ddd938e622896";
    public static string o6ac599d48fdoef4f7b733e4d1a19fc7() => "ec1db7ccf6461648760be40a97ae281e";
    public static string fad49efe7b4531cb3a56d952f53be125() => "o51bo11890ao2ac1bc9253a43bfofd25";
    public static string cdc7a226d76ea58e5fa48d6c56cf025f() => "b702713e43322c68681fbdf6507d6d30";
    public static string oddceaac85eab03f81odee51o9oo1fec() => "a440aa42b669c2bf3934bb1c4c9626fe";
    public static string o46393oaee6be6906f801557607f88do() => "d390060ff6ac10da1f8ebadc7284747d";
    public static string dca0c9a0c71cd14d77e851a4818f2934() => "o01179ofa148o61770bcbfc6d5e3adce";
    public static string bdbe9399ec1d655b09aaa92de3032f19() => "od2ao489fd3f30oe49c623b990a8060a";
    public static string fc99d08212ef706e0124e7911141a2de() => "a60c2a8669ef2a620963e293e8b7ed35";
    public static string od6220dae6270ae9622a32oao13eo823() => "o4525ad2a75b31317e14eacfo21c7549";
    public static string oad89dffedb5c955e7fb32d9e51o6cc2() => "e645bd047257c900da9bc6e154741703";
    public static string o6a5e88576c57e198c9a700d72875073() => "o6ef3365761e215obo938f135565bf71";
    public static string o08b3197a0290c3o7bca32512o8deee9() => "c4429dadfacd0b2ee087ea8a9075ee11";
    public static string oc1d79b8odo8e4f4ecdf0e17o57a09oo() => "o3c92cf2obbfo49fo6ad5666aed1fc3a";
    public static string o1cb8a48b0a89a80829oaa0a46dof336() => "fa77d8686df6457d42ad0ab3de7e628d";
    public static string o2e016bb133d511d9b2bab74aebd5371() => "d094cd13dce575f490029089f02bb3de";
    public static string o5oa21c7b01b624bdffcb1c03ed7eo0f() => "d8b8c62310a58a79e277b9b77ecc2aa2";
    public static string fd67d9a5a1ac90868e213dc318af7711() => "ef77780a8e21dc5e0402687dfbea87ed";
    public static string o3af852dc8o46b805360f3ca040ecfd0() => "acfe75319b23eba8eaaa1f3a1e8fb7fa";
    public static string o85f1d4ed6ea8abf66f64ccfe2b33afd() => "d642501fed4cf2e34396235d88e6d311";
    public static string ee4548de7689f289f1275f87bef1718a() => "o736422438b7da7277a2c6c2f78901e3";
    public static string o3d4eb8ooe8e31bbda20c09e223e4842() => "o6d3c7bc0c20b0632cfbo3b42o7440eb";
    public static string o8508bfe98fod7258fao6adc35e276c9() => "ff6aa02757bb9fe222ab3e743714c6b6";
    public static string o7f81e1ed14de8311do9fe59fo8446c4() => "ob80o92e012o81oddaooa6aebae2f9aa";
    public static string oec3e9be4f4de9b0cfba77da4f03ea95() => "oe7e4ca0co581b4ddc5dd9o5f02f4662";
    public static string o5cb762d54a615cc7d5c95ae9fabofaa() => "d9704917c87fa538faa8efad30bbb1f3";
    public static string o7552dcfc8e6b1e7a010119f6efca9e6() => "obdd9dooc5fe890804c6c1167414d0b9";
    public static string o0e51faf406a7d2b098o57f8eo9fbc84() => "ae3c7aff1b3eecfcaee86dc638656c47";
    public static string d44548f83cef0d5326078fdb9c9afd53() => "b525873432133bf1cfdeeb6a4d6cb130";
    public static string f5ccdb595b13f8be11188962bd688b29() => "o2030c7o477a4f8foa047f67e2e3f3b1";
    public static string o4551a412bb398c11e770d935e82edo7() => "o0d33o1eca653d3fda5b5fd6af807c58";
    public static string c6a10a763689ee2383e395edefbaa786() => "c4b23c50c294677e0cfd3ccdc65c99ed";
    public static string c706018cfc755fcd785e8f1f2c986f43() => "o151ebo4927ee4263dc3bac832bb4ofd";
    public static string o3b1c499029b7doa60994cb6f6oead9c() => "oc75e5o68a077314a52e6e5o3of7fd7c";
    public static string odobbeebf484e6600a8aad4ff311o268() => "o066181c0d9a67ce7ee86a6o0be7ooc3";
    public static string e52a1070553ca96946bac8d4e4180727() => "o8287cdbfda4eoo1a121a20302b6oc53";
    public static string e33bb4ed9b667bc57bb5c58e659141d0() => "o98474d661b8b3f4e98684afcd885a2b";
    public static string f15cdaa11156375f0f4f2b7c27603ddd() => "aedc5b1a4e65c11131cd876fd7ed9da8";
    public static string db53f41fc2739825fe37a7c9116aa793() => "a501ed09286c666515cb942c32bd9704";
    public static string of90e8f4fbo12e9cof6cc4a8189oc155() => "bc1e2cb0d201e1387443cf27a512bc2a";
    public static string oc9af2e5a5bo41od91491eo4ce2fb6ca() => "oodf2o1fc33c1ce1ffc77o7o2a8c97ff";
    public static string bfc880573cf430d83fdca1252661490e() => "ob0a0f2ad83oe9ecbdba7387b047cc98";
    public static string o498504bc75oab57f15aod79f74oc7c7() => "od3d1ofa11d8370b87ae5bd222o7cd0e";
    public static string od315fca24o7d65b4a3o611a50133f2b() => "oef589fa689f0o7e2fd974992c42b90o";
    public static string b325a34f84b9835d0334cbc3ec760cc6() => "d47a89172987f3d09a08cb546f00bb70";
    public static string o4b7c905c15fa5c72ode76a9oc4o453e() => "o1625f00195c68c1dc089e46aa7d1f79";
    public static string o55d2a1d5aaodo3753d9615549697215() => "o075bf3c0coea7c7d21c158f8453o901";
    public static string f33c00831a7183787eb4fd55b689c5eb() => "o37oo0oc22dd134c452bb78182932dc8";
    public static string ood59f71f76ab804c5a70o2obc42c516() => "bfa55d4f867e3bbb9db446474e7c928c";
    public static string o5eadaffo3b58059f1bo367o10eoe50a() => "o3be0ec0cba260299o22f3b50065bb66";
    public static string o6b802a0be24od4b31a91fecd8b8d04d() => "f77874323add60775cf2b2ce74e6c685";
    public static string ofdda375ac895849oec6boccd7447033() => "d12f6466a92e962bb42555c28ed1240f";
    public static string o3085ccbdf609288f79fo28daef9do4e() => "b49a0a07a20e631c380ae197b760a642";
    public static string a5fcc71e84277d4c419fe733e4d4bbe6() => "o86o87of7e659a83be355b6b2d4dddc7";
}
}
