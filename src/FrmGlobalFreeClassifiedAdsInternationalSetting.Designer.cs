namespace Obsalin
{
    partial class FrmGlobalFreeClassifiedAdsInternationalSetting
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Tab1 = new Sunny.UI.UITabControl();
            this.TabOptions = new System.Windows.Forms.TabPage();
            this.TabFilters = new System.Windows.Forms.TabPage();
            this.LblLogin = new Sunny.UI.UILabel();
            this.LblUsername = new Sunny.UI.UILabel();
            this.Username = new Sunny.UI.UITextBox();
            this.LblPassword = new Sunny.UI.UILabel();
            this.Password = new Sunny.UI.UITextBox();
            this.LblOptions = new Sunny.UI.UILabel();
            this.IsSaveOnlyHasPhone = new Sunny.UI.UICheckBox();
            this.LblPhoneFormat = new Sunny.UI.UILabel();
            this.PhoneFormat = new Sunny.UI.UIComboBox();
            this.LblFilterPhoneInitial = new Sunny.UI.UILabel();
            this.FilterPhoneInitial = new Sunny.UI.UITextBox();
            this.FilterPhoneInitialInfo = new Sunny.UI.UILabel();
            this.LblInterval = new Sunny.UI.UILabel();
            this.LblIntervalList = new Sunny.UI.UILabel();
            this.IntervalListMin = new Sunny.UI.UITextBox();
            this.uiLabel11 = new Sunny.UI.UILabel();
            this.IntervalListMax = new Sunny.UI.UITextBox();
            this.LblSecond1 = new Sunny.UI.UILabel();
            this.LblIntervalNextPage = new Sunny.UI.UILabel();
            this.IntervalNextPageMin = new Sunny.UI.UITextBox();
            this.uiLabel7 = new Sunny.UI.UILabel();
            this.IntervalNextPageMax = new Sunny.UI.UITextBox();
            this.LblSecond2 = new Sunny.UI.UILabel();
            this.LblIntervalDetail = new Sunny.UI.UILabel();
            this.IntervalDetailMin = new Sunny.UI.UITextBox();
            this.uiLabel1 = new Sunny.UI.UILabel();
            this.IntervalDetailMax = new Sunny.UI.UITextBox();
            this.LblSecond3 = new Sunny.UI.UILabel();
            this.BtnReset = new Sunny.UI.UISymbolButton();
            this.LblFilterUrls = new Sunny.UI.UILabel();
            this.FilterUrls = new Sunny.UI.UITextBox();
            //
            // Tab1
            //
            this.Tab1.Controls.Add(this.TabOptions);
            this.Tab1.Controls.Add(this.TabFilters);
            this.Tab1.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // TabOptions
            //
            this.TabOptions.Controls.Add(this.LblLogin);
            this.TabOptions.Controls.Add(this.LblUsername);
            this.TabOptions.Controls.Add(this.Username);
            this.TabOptions.Controls.Add(this.LblPassword);
            this.TabOptions.Controls.Add(this.Password);
            this.TabOptions.Controls.Add(this.LblOptions);
            this.TabOptions.Controls.Add(this.IsSaveOnlyHasPhone);
            this.TabOptions.Controls.Add(this.LblPhoneFormat);
            this.TabOptions.Controls.Add(this.PhoneFormat);
            this.TabOptions.Controls.Add(this.LblFilterPhoneInitial);
            this.TabOptions.Controls.Add(this.FilterPhoneInitial);
            this.TabOptions.Controls.Add(this.FilterPhoneInitialInfo);
            this.TabOptions.Controls.Add(this.LblInterval);
            this.TabOptions.Controls.Add(this.LblIntervalList);
            this.TabOptions.Controls.Add(this.IntervalListMin);
            this.TabOptions.Controls.Add(this.uiLabel11);
            this.TabOptions.Controls.Add(this.IntervalListMax);
            this.TabOptions.Controls.Add(this.LblSecond1);
            this.TabOptions.Controls.Add(this.LblIntervalNextPage);
            this.TabOptions.Controls.Add(this.IntervalNextPageMin);
            this.TabOptions.Controls.Add(this.uiLabel7);
            this.TabOptions.Controls.Add(this.IntervalNextPageMax);
            this.TabOptions.Controls.Add(this.LblSecond2);
            this.TabOptions.Controls.Add(this.LblIntervalDetail);
            this.TabOptions.Controls.Add(this.IntervalDetailMin);
            this.TabOptions.Controls.Add(this.uiLabel1);
            this.TabOptions.Controls.Add(this.IntervalDetailMax);
            this.TabOptions.Controls.Add(this.LblSecond3);
            this.TabOptions.Controls.Add(this.BtnReset);
            //
            // Login: LblLogin, LblUsername, Username, LblPassword, Password
            //
            this.LblLogin.Location = new System.Drawing.Point(10, 10);
            this.LblLogin.Size = new System.Drawing.Size(380, 23);
            this.LblUsername.Location = new System.Drawing.Point(20, 43);
            this.LblUsername.Size = new System.Drawing.Size(110, 23);
            this.Username.Location = new System.Drawing.Point(130, 40);
            this.Username.Size = new System.Drawing.Size(250, 23);
            this.LblPassword.Location = new System.Drawing.Point(20, 78);
            this.LblPassword.Size = new System.Drawing.Size(110, 23);
            this.Password.Location = new System.Drawing.Point(130, 75);
            this.Password.Size = new System.Drawing.Size(250, 23);
            this.Password.PasswordChar = '*';
            //
            // Options: LblOptions, IsSaveOnlyHasPhone, PhoneFormat, FilterPhoneInitial and its info
            //
            this.LblOptions.Location = new System.Drawing.Point(10, 115);
            this.LblOptions.Size = new System.Drawing.Size(380, 23);
            this.IsSaveOnlyHasPhone.Location = new System.Drawing.Point(20, 140);
            this.IsSaveOnlyHasPhone.Size = new System.Drawing.Size(360, 23);
            this.IsSaveOnlyHasPhone.CheckedChanged += new System.EventHandler(this.IsSaveOnlyHasPhone_CheckedChanged);
            this.LblPhoneFormat.Location = new System.Drawing.Point(20, 173);
            this.LblPhoneFormat.Size = new System.Drawing.Size(110, 23);
            this.LblPhoneFormat.Text = "Phone format";
            this.PhoneFormat.Location = new System.Drawing.Point(130, 170);
            this.PhoneFormat.Size = new System.Drawing.Size(250, 23);
            this.PhoneFormat.SelectedIndexChanged += new System.EventHandler(this.PhoneFormat_SelectedIndexChanged);
            this.LblFilterPhoneInitial.Location = new System.Drawing.Point(20, 208);
            this.LblFilterPhoneInitial.Size = new System.Drawing.Size(110, 23);
            this.LblFilterPhoneInitial.Text = "Phone initials";
            this.FilterPhoneInitial.Location = new System.Drawing.Point(130, 205);
            this.FilterPhoneInitial.Size = new System.Drawing.Size(250, 23);
            this.FilterPhoneInitial.TextChanged += new System.EventHandler(this.FilterPhoneInitial_TextChanged);
            this.FilterPhoneInitialInfo.Location = new System.Drawing.Point(130, 235);
            this.FilterPhoneInitialInfo.Size = new System.Drawing.Size(250, 40);
            //
            // Intervals: a label, a min box, "-", a max box and "seconds" for list, next page and detail
            //
            this.LblInterval.Location = new System.Drawing.Point(10, 285);
            this.LblInterval.Size = new System.Drawing.Size(380, 23);
            this.LblIntervalList.Location = new System.Drawing.Point(20, 318);
            this.LblIntervalList.Size = new System.Drawing.Size(110, 23);
            this.IntervalListMin.Location = new System.Drawing.Point(130, 315);
            this.IntervalListMin.Size = new System.Drawing.Size(50, 23);
            this.uiLabel11.Location = new System.Drawing.Point(185, 318);
            this.uiLabel11.Size = new System.Drawing.Size(15, 23);
            this.uiLabel11.Text = "-";
            this.IntervalListMax.Location = new System.Drawing.Point(205, 315);
            this.IntervalListMax.Size = new System.Drawing.Size(50, 23);
            this.LblSecond1.Location = new System.Drawing.Point(260, 318);
            this.LblSecond1.Size = new System.Drawing.Size(120, 23);
            this.LblIntervalNextPage.Location = new System.Drawing.Point(20, 353);
            this.LblIntervalNextPage.Size = new System.Drawing.Size(110, 23);
            this.IntervalNextPageMin.Location = new System.Drawing.Point(130, 350);
            this.IntervalNextPageMin.Size = new System.Drawing.Size(50, 23);
            this.uiLabel7.Location = new System.Drawing.Point(185, 353);
            this.uiLabel7.Size = new System.Drawing.Size(15, 23);
            this.uiLabel7.Text = "-";
            this.IntervalNextPageMax.Location = new System.Drawing.Point(205, 350);
            this.IntervalNextPageMax.Size = new System.Drawing.Size(50, 23);
            this.LblSecond2.Location = new System.Drawing.Point(260, 353);
            this.LblSecond2.Size = new System.Drawing.Size(120, 23);
            this.LblIntervalDetail.Location = new System.Drawing.Point(20, 388);
            this.LblIntervalDetail.Size = new System.Drawing.Size(110, 23);
            this.IntervalDetailMin.Location = new System.Drawing.Point(130, 385);
            this.IntervalDetailMin.Size = new System.Drawing.Size(50, 23);
            this.uiLabel1.Location = new System.Drawing.Point(185, 388);
            this.uiLabel1.Size = new System.Drawing.Size(15, 23);
            this.uiLabel1.Text = "-";
            this.IntervalDetailMax.Location = new System.Drawing.Point(205, 385);
            this.IntervalDetailMax.Size = new System.Drawing.Size(50, 23);
            this.LblSecond3.Location = new System.Drawing.Point(260, 388);
            this.LblSecond3.Size = new System.Drawing.Size(120, 23);
            this.BtnReset.Location = new System.Drawing.Point(130, 425);
            this.BtnReset.Size = new System.Drawing.Size(160, 30);
            this.BtnReset.Click += new System.EventHandler(this.BtnReset_Click);
            //
            // TabFilters: LblFilterUrls, FilterUrls
            //
            this.TabFilters.Controls.Add(this.LblFilterUrls);
            this.TabFilters.Controls.Add(this.FilterUrls);
            this.LblFilterUrls.Location = new System.Drawing.Point(10, 10);
            this.LblFilterUrls.Size = new System.Drawing.Size(380, 23);
            this.FilterUrls.Location = new System.Drawing.Point(10, 40);
            this.FilterUrls.Size = new System.Drawing.Size(380, 410);
            this.FilterUrls.Multiline = true;
            this.FilterUrls.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            //
            // FrmGlobalFreeClassifiedAdsInternationalSetting
            //
            this.ClientSize = new System.Drawing.Size(420, 540);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.Add(this.Tab1);
            this.Tab1.BringToFront();
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.Load += new System.EventHandler(this.FrmGlobalFreeClassifiedAdsInternationalSetting_Load);
        }
    }
}
