/*
 * Drives the settings dialog that the window's Other options button opens. The tests check that it
 * shows the session's settings, writes edits back on OK, resets to defaults, reports an interval
 * that is not a number through Trace, and rebuilds the phone info text as the user types. Each
 * test queues its answer with WithSettings before the click. The dialog is modal, so the click
 * returns only after the queued action has run and the dialog has closed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;
using CT = Translate.GlobalFreeClassifiedInternational.Controls;

public class SettingsTests
{
    /// <summary>Opens the settings through the window's Other options button and hands the dialog to the action.</summary>
    private static void WithSettings(Ui ui, Action<Form> action)
    {
        // Proves the action ran; if no dialog appeared, the click would return normally and the
        // test would pass without checking anything.
        bool seen = false;
        ui.OnDialog(dialog =>
        {
            seen = true;
            action(dialog);
            // A dialog the action left open would keep the click blocked and be handed to a later
            // queued action, so it is closed here unless OK already closed it.
            if (dialog.Visible) dialog.Close();
        });
        ui.Get<UIButton>("BtnOtherOptions").PerformClick();
        Assert.True(seen);
    }

    private static string Text(Form dialog, string control) => Ui.Get<Control>(dialog, control).Text;

    private static void Type(Form dialog, string control, string text) => Ui.Get<Control>(dialog, control).Text = text;

    private static void Ok(Form dialog) => Ui.Get<UIButton>(dialog, "btnOK").PerformClick();

    [Fact]
    public void It_opens_with_the_sessions_settings_and_the_password_decrypted()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            var cfg = ui.Session.Cfg;
            cfg.Username = "ann";
            // The password is stored encrypted, so seeing "pw" in the dialog shows that the dialog
            // decrypts it.
            cfg.Password = "pw".EncryptRSA("");
            cfg.IntervalNextPageMax = 8;
            cfg.IsSaveOnlyHasPhone = true;
            WithSettings(ui, dialog =>
            {
                Assert.Equal(("ann", "pw", "8"), (Text(dialog, "Username"), Text(dialog, "Password"), Text(dialog, "IntervalNextPageMax")));
                Assert.True(Ui.Get<UICheckBox>(dialog, "IsSaveOnlyHasPhone").Checked);
                Assert.Equal((CT.Current.Login, CT.Current.Filters, CT.Current.ResetDefault), (Text(dialog, "LblLogin"), Text(dialog, "TabFilters"), Text(dialog, "BtnReset")));
            });
        }
    }

    [Fact]
    public void Ok_keeps_the_edits_with_the_password_encrypted_for_the_next_dialog()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            WithSettings(ui, dialog =>
            {
                Type(dialog, "Username", "bob");
                Type(dialog, "Password", "secret");
                Type(dialog, "IntervalDetailMax", "9");
                Type(dialog, "FilterUrls", "ads.example");
                Ok(dialog);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            });
            var cfg = ui.Session.Cfg;
            Assert.Equal(("bob", 9, "ads.example"), (cfg.Username, cfg.IntervalDetailMax, cfg.FilterUrls));
            // OK stores the password in a form other than the typed text, and reopening the dialog
            // must show the plain text again.
            Assert.NotEqual("secret", cfg.Password);
            WithSettings(ui, dialog => Assert.Equal("secret", Text(dialog, "Password")));
        }
    }

    [Fact]
    public void Reset_default_shows_a_new_settings_values()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            ui.Session.Cfg.IntervalListMin = 7;
            ui.Session.Cfg.FilterUrls = "";
            WithSettings(ui, dialog =>
            {
                // The reset values are compared with a new AppSettings rather than fixed numbers,
                // so the test follows any change to the defaults.
                Ui.Get<UIButton>(dialog, "BtnReset").PerformClick();
                var fresh = new AppSettings();
                Assert.Equal((fresh.IntervalListMin.ToString(), fresh.FilterUrls), (Text(dialog, "IntervalListMin"), Text(dialog, "FilterUrls")));
            });
        }
    }

    /// <summary>
    /// Collects all text written to Trace, so the test can look for the report made for the bad
    /// interval.
    /// </summary>
    private class Listener : TraceListener
    {
        public string Heard = "";

        public override void Write(string message) => Heard += message;

        public override void WriteLine(string message) => Heard += message + "\n";
    }

    [Fact]
    public void A_word_in_an_interval_is_reported_through_the_hosts_debug_without_a_crash()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            var listener = new Listener();
            // Trace.Listeners is shared by the whole process, so the listener is removed in
            // finally; otherwise a failure would leave it collecting text in later tests.
            Trace.Listeners.Add(listener);
            try
            {
                WithSettings(ui, dialog =>
                {
                    Type(dialog, "IntervalListMin", "soon");
                    Ok(dialog);
                });
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            Assert.Contains("2b7101d0-2500-4a60-ac7f-0f6866420dd8 3:", listener.Heard);
            // The word never reaches the setting, and the interval keeps the value 1 it had before
            // the dialog opened.
            Assert.Equal(1, ui.Session.Cfg.IntervalListMin);
        }
    }

    [Fact]
    public void A_phone_format_and_initials_rebuild_the_info_below()
    {
        using (var ui = new Ui())
        {
            ui.Open();
            WithSettings(ui, dialog =>
            {
                // The info text is read before typing, so the test proves the typing changed it
                // and that "81" was not already there.
                var before = Text(dialog, "FilterPhoneInitialInfo");
                Type(dialog, "PhoneFormat", "+62");
                Type(dialog, "FilterPhoneInitial", "81");
                var info = Text(dialog, "FilterPhoneInitialInfo");
                Assert.NotEqual(before, info);
                Assert.StartsWith("81", info);
                Assert.EndsWith(CT.Current.PhoneInitial, info);
                // Typing alone updates the session's settings, without pressing OK.
                Assert.Equal("81", ui.Session.Cfg.FilterPhoneInitial);
            });
        }
    }
}
