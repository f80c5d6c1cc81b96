/*
 * Holds the working state of one collection run as private fields behind plain get and set
 * properties that do no checking, so any caller can read or replace any value at any time. The
 * constructor gives every field a known start: empty strings, a limit of 10, Page and ScrollKe at
 * 1, all flags off, counters at zero, fresh empty lists and the current UTC time. SetData is the
 * only method that replaces the results and logs pair and restamps LastUpdate in one call.
 * Settings arrive through the constructor and are kept as the Cfg reference.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        private string code;

        private string name;

        private string lastProcess;

        private string searchKeyword;

        private string category;

        private string country;

        /// <summary>
        /// Defaults to 10; no range is enforced, so zero or negative values are kept as given.
        /// </summary>
        private int targetLimit;

        private bool isDebug;

        private bool isLoadImage;

        /// <summary>
        /// Starts at 1 rather than 0; this class never advances it, callers do through Page.
        /// </summary>
        private int page;

        /// <summary>
        /// Starts at 1 like page; any increment happens outside this class through ScrollKe.
        /// </summary>
        private int scrollKe;

        /// <summary>
        /// Both progress flags start false; this class only stores them and never reads them to
        /// change its own behaviour.
        /// </summary>
        private bool isProcessing;

        private bool isStopScroll;

        private AppSettings cfg;

        /// <summary>
        /// Each list starts as its own empty instance, so a new session never sees another
        /// session's data unless a caller assigns a shared list.
        /// </summary>
        private List<LeadTarget> targets;

        private List<Lead> results;

        private List<Log> logs;

        /// <summary>
        /// ListIds and ListIdsStr are separate lists from the start; nothing here keeps them in
        /// step.
        /// </summary>
        private List<string> listIds;

        private List<string> listIdsStr;

        /// <summary>
        /// The three counters start at zero and are only changed by callers; this class never adds
        /// to them.
        /// </summary>
        private int jmlInsert;

        private int jmlUpdate;

        private int jmlIgnored;

        /// <summary>
        /// Held in UTC, set at construction and again by every SetData call.
        /// </summary>
        private DateTime lastUpdate;

        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string LastProcess
        {
            get
            {
                return lastProcess;
            }
            set
            {
                lastProcess = value;
            }
        }

        public string SearchKeyword
        {
            get
            {
                return searchKeyword;
            }
            set
            {
                searchKeyword = value;
            }
        }

        public string Category
        {
            get
            {
                return category;
            }
            set
            {
                category = value;
            }
        }

        public string Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
            }
        }

        public int TargetLimit
        {
            get
            {
                return targetLimit;
            }
            set
            {
                targetLimit = value;
            }
        }

        public bool IsDebug
        {
            get
            {
                return isDebug;
            }
            set
            {
                isDebug = value;
            }
        }

        public bool IsLoadImage
        {
            get
            {
                return isLoadImage;
            }
            set
            {
                isLoadImage = value;
            }
        }

        public int Page
        {
            get
            {
                return page;
            }
            set
            {
                page = value;
            }
        }

        public int ScrollKe
        {
            get
            {
                return scrollKe;
            }
            set
            {
                scrollKe = value;
            }
        }

        public bool IsProcessing
        {
            get
            {
                return isProcessing;
            }
            set
            {
                isProcessing = value;
            }
        }

        public bool IsStopScroll
        {
            get
            {
                return isStopScroll;
            }
            set
            {
                isStopScroll = value;
            }
        }

        public AppSettings Cfg
        {
            get
            {
                return cfg;
            }
            set
            {
                cfg = value;
            }
        }

        public List<LeadTarget> Targets
        {
            get
            {
                return targets;
            }
            set
            {
                targets = value;
            }
        }

        public List<Lead> Results
        {
            get
            {
                return results;
            }
            set
            {
                results = value;
            }
        }

        public List<Log> Logs
        {
            get
            {
                return logs;
            }
            set
            {
                logs = value;
            }
        }

        public List<string> ListIds
        {
            get
            {
                return listIds;
            }
            set
            {
                listIds = value;
            }
        }

        public List<string> ListIdsStr
        {
            get
            {
                return listIdsStr;
            }
            set
            {
                listIdsStr = value;
            }
        }

        public int JmlInsert
        {
            get
            {
                return jmlInsert;
            }
            set
            {
                jmlInsert = value;
            }
        }

        public int JmlUpdate
        {
            get
            {
                return jmlUpdate;
            }
            set
            {
                jmlUpdate = value;
            }
        }

        public int JmlIgnored
        {
            get
            {
                return jmlIgnored;
            }
            set
            {
                jmlIgnored = value;
            }
        }

        public DateTime LastUpdate
        {
            get
            {
                return lastUpdate;
            }
            set
            {
                lastUpdate = value;
            }
        }

        /// <summary>
        /// Fills every field so no string or list is null after construction; code and name are
        /// stored as given, even when null.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            Country = "";
            TargetLimit = 10;
            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;
            Cfg = cfg;
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            // UtcNow rather than Now, so anything compared with LastUpdate must also be in UTC.
            LastUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Replaces both lists by reference rather than copying, so later changes the caller makes
        /// to them show up in Results and Logs; passing null stores null.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            // Stamped after the swap so LastUpdate marks when this pair of lists was installed.
            LastUpdate = DateTime.UtcNow;
        }
    }
}
