namespace Obsalin
{
    partial class FrmGlobalFreeClassifiedAdsInternational
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainContainer = new Sunny.UI.UISplitContainer();
            this.Tab1 = new Sunny.UI.UITabControl();
            this.TabProcess = new System.Windows.Forms.TabPage();
            this.TabResult = new System.Windows.Forms.TabPage();
            this.TabLogs = new System.Windows.Forms.TabPage();
            this.LblCategory = new Sunny.UI.UILabel();
            this.Category = new Sunny.UI.UIComboBox();
            this.LblCountry = new Sunny.UI.UILabel();
            this.Country = new Sunny.UI.UIComboBox();
            this.LblLimitResults = new Sunny.UI.UILabel();
            this.LimitResults = new Sunny.UI.UITextBox();
            this.LblSaveToList = new Sunny.UI.UILabel();
            this.SaveToList = new Sunny.UI.UIComboTreeView();
            this.BtnAddList = new Sunny.UI.UISymbolButton();
            this.BtnRefreshList = new Sunny.UI.UISymbolButton();
            this.LblOptions = new Sunny.UI.UILabel();
            this.IsDebug = new Sunny.UI.UICheckBox();
            this.IsLoadImages = new Sunny.UI.UICheckBox();
            this.BtnOtherOptions = new Sunny.UI.UIButton();
            this.BtnActions = new Sunny.UI.UIButton();
            this.BtnProses = new Sunny.UI.UIButton();
            this.BtnContinue = new Sunny.UI.UIButton();
            this.LblData = new Sunny.UI.UILabel();
            this.Progres = new Sunny.UI.UIProcessBar();
            this.Waiting = new Sunny.UI.UIProgressIndicator();
            this.BtnExportToExcel = new Sunny.UI.UIButton();
            this.MnActions = new Sunny.UI.UIContextMenuStrip();
            this.MnClearCache = new System.Windows.Forms.ToolStripMenuItem();
            this.MnTest = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerWaiting = new System.Windows.Forms.Timer(this.components);
            //
            // MainContainer: the browser in Panel1, the tabs in Panel2
            //
            this.MainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainContainer.Panel2.Controls.Add(this.Tab1);
            this.MainContainer.Size = new System.Drawing.Size(1100, 700);
            this.MainContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.MainContainer.SplitterDistance = 640;
            //
            // Tab1
            //
            this.Tab1.Controls.Add(this.TabProcess);
            this.Tab1.Controls.Add(this.TabResult);
            this.Tab1.Controls.Add(this.TabLogs);
            this.Tab1.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // TabProcess
            //
            this.TabProcess.Controls.Add(this.LblCategory);
            this.TabProcess.Controls.Add(this.Category);
            this.TabProcess.Controls.Add(this.LblCountry);
            this.TabProcess.Controls.Add(this.Country);
            this.TabProcess.Controls.Add(this.LblLimitResults);
            this.TabProcess.Controls.Add(this.LimitResults);
            this.TabProcess.Controls.Add(this.LblSaveToList);
            this.TabProcess.Controls.Add(this.SaveToList);
            this.TabProcess.Controls.Add(this.BtnAddList);
            this.TabProcess.Controls.Add(this.BtnRefreshList);
            this.TabProcess.Controls.Add(this.LblOptions);
            this.TabProcess.Controls.Add(this.IsDebug);
            this.TabProcess.Controls.Add(this.IsLoadImages);
            this.TabProcess.Controls.Add(this.BtnOtherOptions);
            this.TabProcess.Controls.Add(this.BtnActions);
            this.TabProcess.Controls.Add(this.BtnProses);
            this.TabProcess.Controls.Add(this.BtnContinue);
            this.TabProcess.Controls.Add(this.LblData);
            this.TabProcess.Controls.Add(this.Progres);
            this.TabProcess.Controls.Add(this.Waiting);
            this.TabProcess.Controls.Add(this.BtnExportToExcel);
            //
            // LblCategory, Category
            //
            this.LblCategory.Location = new System.Drawing.Point(10, 13);
            this.LblCategory.Size = new System.Drawing.Size(110, 23);
            this.Category.Location = new System.Drawing.Point(120, 10);
            this.Category.Size = new System.Drawing.Size(300, 23);
            this.Category.DropDown += new System.EventHandler(this.Category_DropDown);
            //
            // LblCountry, Country
            //
            this.LblCountry.Location = new System.Drawing.Point(10, 48);
            this.LblCountry.Size = new System.Drawing.Size(110, 23);
            this.LblCountry.Text = "Country";
            this.Country.Location = new System.Drawing.Point(120, 45);
            this.Country.Size = new System.Drawing.Size(300, 23);
            this.Country.DropDown += new System.EventHandler(this.Country_DropDown);
            //
            // LblLimitResults, LimitResults
            //
            this.LblLimitResults.Location = new System.Drawing.Point(10, 83);
            this.LblLimitResults.Size = new System.Drawing.Size(110, 23);
            this.LimitResults.Location = new System.Drawing.Point(120, 80);
            this.LimitResults.Size = new System.Drawing.Size(100, 23);
            this.LimitResults.Text = "10";
            this.LimitResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LimitResults_KeyDown);
            this.LimitResults.TextChanged += new System.EventHandler(this.LimitResults_TextChanged);
            //
            // LblSaveToList, SaveToList, BtnAddList, BtnRefreshList
            //
            this.LblSaveToList.Location = new System.Drawing.Point(10, 118);
            this.LblSaveToList.Size = new System.Drawing.Size(110, 23);
            this.SaveToList.Location = new System.Drawing.Point(120, 115);
            this.SaveToList.Size = new System.Drawing.Size(230, 23);
            this.BtnAddList.Location = new System.Drawing.Point(355, 114);
            this.BtnAddList.Size = new System.Drawing.Size(30, 25);
            this.BtnAddList.Text = "+";
            this.BtnAddList.Click += new System.EventHandler(this.BtnAddList_Click);
            this.BtnRefreshList.Location = new System.Drawing.Point(390, 114);
            this.BtnRefreshList.Size = new System.Drawing.Size(30, 25);
            this.BtnRefreshList.Text = "↻";
            this.BtnRefreshList.Click += new System.EventHandler(this.BtnRefreshList_Click);
            //
            // LblOptions, IsDebug, IsLoadImages, BtnOtherOptions, BtnActions
            //
            this.LblOptions.Location = new System.Drawing.Point(10, 153);
            this.LblOptions.Size = new System.Drawing.Size(110, 23);
            this.IsDebug.Location = new System.Drawing.Point(120, 150);
            this.IsDebug.Size = new System.Drawing.Size(120, 23);
            this.IsDebug.CheckedChanged += new System.EventHandler(this.IsDebug_CheckedChanged);
            this.IsLoadImages.Location = new System.Drawing.Point(250, 150);
            this.IsLoadImages.Size = new System.Drawing.Size(170, 23);
            this.IsLoadImages.CheckedChanged += new System.EventHandler(this.IsLoadImages_CheckedChanged);
            this.BtnOtherOptions.Location = new System.Drawing.Point(120, 185);
            this.BtnOtherOptions.Size = new System.Drawing.Size(145, 30);
            this.BtnOtherOptions.Click += new System.EventHandler(this.BtnOtherOptions_Click);
            this.BtnActions.Location = new System.Drawing.Point(275, 185);
            this.BtnActions.Size = new System.Drawing.Size(145, 30);
            this.BtnActions.Click += new System.EventHandler(this.BtnActions_Click);
            //
            // BtnProses, BtnContinue
            //
            this.BtnProses.Location = new System.Drawing.Point(10, 235);
            this.BtnProses.Size = new System.Drawing.Size(200, 36);
            this.BtnProses.Click += new System.EventHandler(this.BtnProses_Click);
            this.BtnContinue.Location = new System.Drawing.Point(220, 235);
            this.BtnContinue.Size = new System.Drawing.Size(200, 36);
            this.BtnContinue.Click += new System.EventHandler(this.BtnContinue_Click);
            //
            // LblData, Progres, Waiting, BtnExportToExcel
            //
            this.LblData.Location = new System.Drawing.Point(10, 285);
            this.LblData.Size = new System.Drawing.Size(410, 23);
            this.Progres.Location = new System.Drawing.Point(10, 315);
            this.Progres.Size = new System.Drawing.Size(410, 20);
            this.Progres.Visible = false;
            this.Waiting.Location = new System.Drawing.Point(10, 340);
            this.Waiting.Size = new System.Drawing.Size(410, 8);
            this.Waiting.Visible = false;
            this.BtnExportToExcel.Location = new System.Drawing.Point(10, 360);
            this.BtnExportToExcel.Size = new System.Drawing.Size(200, 30);
            this.BtnExportToExcel.Visible = false;
            this.BtnExportToExcel.Click += new System.EventHandler(this.BtnExportToExcel_Click);
            //
            // MnActions
            //
            this.MnActions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.MnClearCache, this.MnTest });
            this.MnTest.Click += new System.EventHandler(this.MnTest_Click);
            //
            // TimerWaiting
            //
            this.TimerWaiting.Interval = 1000;
            this.TimerWaiting.Tick += new System.EventHandler(this.TimerWaiting_Tick);
            //
            // FrmGlobalFreeClassifiedAdsInternational
            //
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.MainContainer);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGlobalFreeClassifiedAdsInternational_FormClosing);
        }
    }
}
