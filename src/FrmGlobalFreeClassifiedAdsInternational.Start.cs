/*
 * Loads the category and location choices for this site and builds them into two tree views, and
 * starts the browser that this loading needs. SetDataList fetches four lists from Api and keeps
 * only the entries nested under the selected top category or location. It grows each tree from
 * that root, writes the root link and text through IVC, and finally clicks an element in the page
 * by script. Start waits for Browser to exist, initializes it and calls SetDataList, logging the
 * stage number of any failure.
 */
using Obsalin.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmGlobalFreeClassifiedAdsInternational : FrmWithCallBack
    {
        public async Task SetDataList(bool CallFromRefresh = false)
        {
            // The four calls differ in type code ("1" to "4") and last argument; the selected
            // location list is fetched first because its count feeds the fourth call, falling back
            // to 0 when its Data is null.
            var RsSelectedCategoryFromServer = await Api.API_GetCategoryOrLocationList(CSite, "1", Browser, CallFromRefresh, 0);

            var RsSelectedLocationFromServer = await Api.API_GetCategoryOrLocationList(CSite, "3", Browser, CallFromRefresh, 0);

            ListCategories = await Api.API_GetCategoryOrLocationList(CSite, "2", Browser, CallFromRefresh, 5);

            ListLocations = await Api.API_GetCategoryOrLocationList(CSite, "4", Browser, CallFromRefresh, RsSelectedLocationFromServer.Data?.Count ?? 0);


            // Only the first entry of the selected category serves as the tree root; the whole
            // block is skipped when Data is null.
            if (RsSelectedCategoryFromServer.Data != null)
            {
                string TopParentUrl = Api.GetValidUrlEnding(RsSelectedCategoryFromServer.Data[0].Link);

                // Loops over a copy because items are removed from ListCategories.Data inside the
                // loop. An entry stays only if its URL starts with the root URL and has exactly
                // one segment more; if the root gives 2 segments, only entries giving 3 are kept.
                foreach (var item in ListCategories.Data.ToList())
                {
                    string CategoryUrl = Api.GetValidUrlEnding(item.Link);

                    if (CategoryUrl.ToLower().StartsWith(TopParentUrl) == false || 
                        (Api.GetTotalSegments(TopParentUrl) + 1) != Api.GetTotalSegments(CategoryUrl))
                    {
                        ListCategories.Data.Remove(item);
                    }
                }

                void ChildCategoryList(TreeNode treenode)
                {
                    string ParentUrl = Api.GetValidUrlEnding(treenode.Tag.ToString());

                    // The required depth is fixed from the root, not from the node passed in, so
                    // every level searches for the same segment count.
                    int ChildSegments = Api.GetTotalSegments(Api.GetValidUrlEnding(RsSelectedCategoryFromServer.Data[0].Link)) + 1;

                    var ListCat = ListCategories.Data.ToList();


                    // i advances only on a miss; a matched entry is removed from the local copy,
                    // so the next entry moves into index i.
                    for (int i = 0; i < ListCat.Count;)
                    {
                        if (ListCat[i].Link.StartsWith(ParentUrl) == true &&
                            Api.GetTotalSegments(Api.GetValidUrlEnding(ListCat[i].Link.ToLower())) == ChildSegments)
                        {
                            TreeNode tr = new TreeNode
                            {
                                Text = ListCat[i].Text,
                                Tag = ListCat[i].Link,
                            };
                            ListCat.RemoveAt(i);

                            treenode.Nodes.Add(tr);

                            // Recursion fills each new child before the loop goes on with the
                            // parent's remaining entries.
                            ChildCategoryList(tr);
                        }
                        else i += 1;
                    }
                }


                FrmCategory.TreeCategory.Nodes.Add(new TreeNode
                {
                    Text = RsSelectedCategoryFromServer.Data[0].Text,
                    Tag = RsSelectedCategoryFromServer.Data[0].Link
                });

                ChildCategoryList(FrmCategory.TreeCategory.Nodes[0]);


                // The root link with "&updatetype=jobtypes" appended, and then the root text, are
                // set on IVC slot 2; the location block does the same on slot 1.
                IVC.SetValue(2, RsSelectedCategoryFromServer.Data[0].Link + "&updatetype=jobtypes", SetBrowserValue.Type.PlaceHolder);
                IVC.SetValue(2, RsSelectedCategoryFromServer.Data[0].Text, SetBrowserValue.Type.PlaceHolder);
            }


            if (RsSelectedLocationFromServer.Data != null)
            {
                string TopParentUrl = Api.GetValidUrlEnding(RsSelectedLocationFromServer.Data[0].Link);

                // Same filtering as for categories, measured against the root location URL.
                foreach (var item in ListLocations.Data.ToList())
                {
                    string LocationUrl = Api.GetValidUrlEnding(item.Link);

                    if (LocationUrl.ToLower().StartsWith(TopParentUrl) == false ||
                        (Api.GetTotalSegments(TopParentUrl) + 1) != Api.GetTotalSegments(LocationUrl))
                    {
                        ListLocations.Data.Remove(item);
                    }
                }

                void ChildLocationList(TreeNode treenode)
                {
                    string ParentUrl = Api.GetValidUrlEnding(treenode.Tag.ToString());

                    int ChildSegments = Api.GetTotalSegments(Api.GetValidUrlEnding(RsSelectedLocationFromServer.Data[0].Link)) + 1;

                    var ListLoc = ListLocations.Data.ToList();

                    for (int i = 0; i < ListLoc.Count;)
                    {
                        if (ListLoc[i].Link.StartsWith(ParentUrl) == true &&
                            Api.GetTotalSegments(Api.GetValidUrlEnding(ListLoc[i].Link.ToLower())) == ChildSegments)
                        {
                            TreeNode tr = new TreeNode
                            {
                                Text = ListLoc[i].Text,
                                Tag = ListLoc[i].Link,
                            };
                            ListLoc.RemoveAt(i);

                            treenode.Nodes.Add(tr);

                            ChildLocationList(tr);
                        }
                        else i += 1;
                    }
                }


                FrmLocation.TreeCategory.Nodes.Add(new TreeNode
                {
                    Text = RsSelectedLocationFromServer.Data[0].Text,
                    Tag = RsSelectedLocationFromServer.Data[0].Link
                });

                ChildLocationList(FrmLocation.TreeCategory.Nodes[0]);


                IVC.SetValue(1, RsSelectedLocationFromServer.Data[0].Link + "&updatetype=jobtypes", SetBrowserValue.Type.PlaceHolder);
                IVC.SetValue(1, RsSelectedLocationFromServer.Data[0].Text, SetBrowserValue.Type.PlaceHolder);
            }



            // Runs only after both trees are built, and clicks the first child of the third child
            // of the first element with class navs.
            await (Browser.Browser.CoreWebView2.ExecuteScriptAsync("document.getElementsByClassName('navs')[0].children[2].children[0].click();"));
        }


        public async void Start()
        {
            int Step = 0;

            try
            {
                Step = 1;

                int DurationTotal = 10000;

                int Time_Elapsed = 0;

                // Polls every 100 ms (DurationTotal / 100) for at most 100 tries, about 10 seconds
                // in total, until Browser is set.
                while (Browser == null && Time_Elapsed < (DurationTotal / 100))
                {
                    await Task.Delay(DurationTotal / 100);
                    Time_Elapsed++;
                }

                Step = 2;

                // If Browser is still null here, the call throws a NullReferenceException and the
                // catch logs step 2.
                await Browser.InitBrowser();

                Step = 3;

                await this.SetDataList();
            }
            catch (Exception ex)
            {
                // Failures are only logged with their stage number; nothing is stopped or retried.
                AddLog(string.Format("URLS NEWS ADS FOR [{0}] : {1}", Step, ex.Message), "✘✿✷✾", true);

                return;
            }
        }
    }


}
