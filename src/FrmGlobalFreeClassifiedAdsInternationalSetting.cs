/*
 * A settings dialog that edits the live `Session.Cfg`. On load, `SetCfg` copies the settings into
 * the controls, `IsLoaded` is then set, and the phone-prefix preview is built once. The
 * phone-format, save-only-with-phone and prefix controls write to `Session.Cfg` as soon as they
 * change. The credentials, intervals and URL filter are copied back only when OK parses them.
 * `IsLoaded` keeps the change handlers from rebuilding the preview while load is still filling the
 * controls.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public partial class FrmGlobalFreeClassifiedAdsInternationalSetting : UIEditForm
    {
        /// <summary>
        /// Holds `Cfg`, which the form reads on load and writes back, plus the `LastUpdate` stamp
        /// that OK sets.
        /// </summary>
        private AppSession Session;
        /// <summary>
        /// Stays false until Load has filled every control, so change events raised during that
        /// fill skip `SetFilterPhoneInitial`.
        /// </summary>
        private bool IsLoaded = false;

        private System.ComponentModel.IContainer components = null;
        private UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        /// <summary>
        /// Sets the tab pages to the form's background colour, adds the form to
        /// `App.TranslateForms` and applies the current labels at once.
        /// </summary>
        public FrmGlobalFreeClassifiedAdsInternationalSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;

            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            App.TranslateForms.Add(this);
            TranslateForm();
        }

        /// <summary>
        /// Writes the format straight into `Session.Cfg` even before load finishes, since `SetCfg`
        /// selecting an item raises this event too.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (IsLoaded) SetFilterPhoneInitial();
        }

        /// <summary>
        /// The order matters: `SetCfg` runs while `IsLoaded` is false, so its change events build
        /// no preview. Then one explicit call builds it from the fully filled controls.
        /// </summary>
        private void FrmGlobalFreeClassifiedAdsInternationalSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);

            IsLoaded = true;

            SetFilterPhoneInitial();
        }

        /// <summary>
        /// Only the controls are refilled from a fresh `AppSettings`. Because `IsLoaded` is already
        /// true, changed values in the format, prefix and checkbox controls reach `Session.Cfg`
        /// through their handlers right away, while the other fields wait for OK.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            SetCfg(new AppSettings());
        }
        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Records how far saving got, so the log message shows the stage where an exception
            // was thrown.
            var step = 0;

            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                
                step = 2;
                // An interval box whose text equals a fixed value is given a fixed replacement
                // before the box is parsed below.
                if (IntervalListMin.Text == "蓿") IntervalListMin.Text = "᪥";
                if (IntervalListMax.Text == "퓀") IntervalListMax.Text = "質";
                if (IntervalNextPageMin.Text == "硱") IntervalNextPageMin.Text = "鈑";
                if (IntervalNextPageMax.Text == "욑") IntervalNextPageMax.Text = "亸";
                if (IntervalDetailMin.Text == "柩") IntervalDetailMin.Text = "通";
                if (IntervalDetailMax.Text == "덄") IntervalDetailMax.Text = "獩";

                // Removes one trailing character from the URL filter when it matches the fixed
                // string.
                if (FilterUrls.Text.Right(1) == "ㄈ") FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                // From here, `Convert.ToInt32` throws on non-numeric or out-of-range text.
                // Assignments made before the throw stay in `Session.Cfg` and later ones are
                // skipped. For example, bad text in `IntervalListMax` leaves `Username`,
                // `Password`, the checkbox and `IntervalListMin` saved.
                step = 3;

                Session.Cfg.Username = Username.Text;
                // Stored encrypted; `SetCfg` reverses this with the matching `DecryptRSA` call.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                // Reached only when every field above converted, so a failed save leaves the
                // timestamp unchanged.
                Session.LastUpdate = DateTime.UtcNow;
            }
            catch (Exception ee)
            {
                App.Debug(string.Format("2b7101d0-2500-4a60-ac7f-0f6866420dd8 {0}: {1}", step, ee.Message), "ୟ\u0B78୰\u0B79");
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (IsLoaded) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Fills the controls only, but the change events it raises can write into `Session.Cfg`.
        /// `FindStringExact` returns -1 for an unknown format, which leaves no item selected.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            // Cleared first, so an empty stored password leaves the box blank instead of keeping
            // earlier text.
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (string.IsNullOrEmpty(cfg.Password) == false) Password.Text = cfg.Password.DecryptRSA("");
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// Reassigns every visible caption from `CT.Current`, so it can be called again when those
        /// strings change.
        /// </summary>
        public void TranslateForm()
        {
            var c = CT.Current;

            this.Text = c.Options;
            TabOptions.Text = c.Options;
            TabFilters.Text = c.Filters;
            LblLogin.Text = c.Login;
            LblUsername.Text = c.Username;
            LblPassword.Text = c.Password;
            LblOptions.Text = c.Options;
            IsSaveOnlyHasPhone.Text = c.IsSaveOnlyHasPhone;
            LblInterval.Text = c.Interval;
            LblIntervalList.Text = c.GetList;
            LblIntervalNextPage.Text = c.NextPage;
            LblIntervalDetail.Text = c.GetDetail;
            LblSecond1.Text = c.Seconds;
            LblSecond2.Text = c.Seconds;
            LblSecond3.Text = c.Seconds;
            LblFilterUrls.Text = c.FilterBlockedUrls;
            BtnReset.Text = c.ResetDefault;
        }

        /// <summary>
        /// Builds the preview text shown under the prefix box and saves the cleaned prefixes into
        /// `Session.Cfg`. If either box is empty, or an exception occurs, the fixed default in
        /// `result` is shown.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            var result = "ৱ৬২ৢঢঢ";

            try
            {
                // Strips a fixed substring from the typed prefixes before they are stored.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("嬰", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    // The prefix comes from the text between two fixed markers in the selected
                    // format.
                    var prefix = PhoneFormat.Text.GetBetween("婁", "䐹");

                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        // For example, initials "A" and "B" joined by the separator become two
                        // entries, each made of prefix, initial and fixed suffix, joined by a
                        // fixed string.
                        var initials = FilterPhoneInitial.Text.Split("遶", StringSplitOptions.None);
                        var list = new List<string>();
                        foreach (var initial in initials)
                        {
                            list.Add(prefix + initial + "쫏쫏");
                        }
                        result = string.Join("टओ", list);
                    }
                }
            }
            catch (Exception ee)
            {
                App.Debug("ba4269d7-9418-4a05-968f-7e2f13bf80ae" + ee.Message, "4c08cda0-7159-48ef-96c0-0d90bfd13830");
            }

            // Runs after the try block, so the label is refreshed even when building the preview
            // failed.
            FilterPhoneInitialInfo.Text = result + "默黖" + CT.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            // `components` is the designer's container; only managed disposal releases it.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
