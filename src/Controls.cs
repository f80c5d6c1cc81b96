/*
 * The translation set of the plug-in's two windows: one label a property, each with its English default.
 */
using Sunny.UI;

namespace Translate.GlobalFreeClassifiedInternational
{
    /// <summary>
    /// Holds the text for the labels, buttons, menu items and tabs, one string property per text,
    /// each starting as its English default. Because the class derives from Sunny.UI's
    /// BaseConfig&lt;Controls&gt;, code reads the active set through Current. TranslateForm does
    /// this to relabel every control it names, and InitButton and AfterProcess use it to switch
    /// BtnProses between the Start and Stop texts.
    /// </summary>
    public class Controls : BaseConfig<Controls>
    {
        public string Actions { get; set; } = "Actions";

        public string Category { get; set; } = "Category";

        public string ClearCache { get; set; } = "Clear cache";

        public string Continue { get; set; } = "Continue";

        /// <summary>
        /// TranslateForm writes this to LblData, replacing any count or waiting text that
        /// ShowWaiting put there.
        /// </summary>
        public string Data { get; set; } = "Data";

        public string ExportToExcel { get; set; } = "Export to Excel";

        public string FilterBlockedUrls { get; set; } = "Blocked URLs";

        public string Filters { get; set; } = "Filters";

        public string GetDetail { get; set; } = "Get detail";

        public string GetList { get; set; } = "Get list";

        public string GoToPage { get; set; } = "Go to page";

        public string Interval { get; set; } = "Interval";

        public string IsDebug { get; set; } = "Debug";

        public string IsLoadImages { get; set; } = "Load images";

        public string IsSaveOnlyHasPhone { get; set; } = "Save only leads with a phone";

        public string LimitResults { get; set; } = "Limit results";

        public string LinkNextPageNotFound { get; set; } = "The link to the next page was not found";

        public string Login { get; set; } = "Login";

        public string Logs { get; set; } = "Logs";

        public string NextPage { get; set; } = "Next page";

        public string NoResultStop { get; set; } = "No results: stopped";

        public string Options { get; set; } = "Options";

        public string OtherOptions { get; set; } = "Other options";

        public string Password { get; set; } = "Password";

        public string PhoneInitial { get; set; } = "Phone initials";

        /// <summary>
        /// TranslateForm puts this on the TabProcess tab, which holds the run's inputs and buttons.
        /// </summary>
        public string Process { get; set; } = "Process";

        public string ReachedLimitList { get; set; } = "Reached the end of the list";

        public string ReachedLimitScroll { get; set; } = "Reached the scroll limit";

        public string ReachedLimitTarget { get; set; } = "Reached the limit of targets";

        public string ResetDefault { get; set; } = "Reset default";

        public string Results { get; set; } = "Results";

        public string SaveToList { get; set; } = "Save to list";

        public string Seconds { get; set; } = "seconds";

        public string SelectListBeforeStart { get; set; } = "Select a list before you start";

        /// <summary>
        /// BtnProses shows this while idle: TranslateForm sets it, and AfterProcess restores it
        /// after a run.
        /// </summary>
        public string Start { get; set; } = "Start";

        public string Starting { get; set; } = "Starting";

        /// <summary>
        /// InitButton puts this on BtnProses when it resumes an unfinished run.
        /// </summary>
        public string Stop { get; set; } = "Stop";

        public string StopByUser { get; set; } = "Stopped by the user";

        public string Test { get; set; } = "Test";

        public string Username { get; set; } = "Username";
    }
}
