/*
 * Builds and reuses the rows of the all-time rank list under mGrid, one MHUIRankListItem per
 * RankInfo. init compares the incoming count with the rows already in mRankListItems: equal counts
 * refresh every row in place, a longer list refreshes the existing rows and appends new ones, and
 * a shorter list refreshes the leading rows and destroys the surplus from the end. Each row gets a
 * new UIInfo.RankNode built from a Hashtable of five fields. It calls init on new rows and refresh
 * on reused rows. The centered scroll view is recalculated whenever rows are added or removed.
 */
using UnityEngine;
using System.Collections;
using com.cysato.game.balala3d.protoc;
using System.Collections.Generic;

public class MHUIRankListTotalView : MHGameObject {

    public Transform mGrid;
    public MHCenterScrollView mCenterScrollView;
    /// <summary>
    /// Rows in display order; row i is named i + "_rankItem", which lets the shrink branch find its
    /// child by name.
    /// </summary>
    public List<MHUIRankListItem> mRankListItems = new List<MHUIRankListItem>();

    public void init(List<RankInfo> _totalRankInfoList) {

        int number = _totalRankInfoList.Count;
        int oldNumber = mRankListItems.Count;

        // With no rows yet, the final else builds every row and also decides whether the scroll
        // view is enabled.
        if (oldNumber > 0) {
            // Same count: nothing is created or destroyed, so the scroll layout is not
            // recalculated.
            if (number == oldNumber) {
                for (int i = 0; i < number; i++) {
                    Hashtable map = new Hashtable();
                    map.Add("name", _totalRankInfoList[i].name);
                    map.Add("rank", _totalRankInfoList[i].rank);
                    map.Add("role_id", _totalRankInfoList[i].role_id);
                    map.Add("score", _totalRankInfoList[i].score);
                    map.Add("useid", _totalRankInfoList[i].useid);

                    mRankListItems[i].mRankNode = new UIInfo.RankNode(map);
                    mRankListItems[i].refresh();
                }
            } else if (number > oldNumber) {

                // The rows that exist are refreshed, new objects are made past oldNumber.
                for (int i = 0; i < number; i++) {

                    // Example: 3 old rows and 5 entries reuse indices 0 to 2 and create children
                    // for 3 and 4.
                    MHUIRankListItem item = i < oldNumber ? mRankListItems[i] : MHWidget.addChild<MHUIRankListItem>(mGrid.gameObject);
                    item.name = i + "_rankItem";

                    Hashtable map = new Hashtable();
                    map.Add("name", _totalRankInfoList[i].name);
                    map.Add("rank", _totalRankInfoList[i].rank);
                    map.Add("role_id", _totalRankInfoList[i].role_id);
                    map.Add("score", _totalRankInfoList[i].score);
                    map.Add("useid", _totalRankInfoList[i].useid);

                    item.mRankNode = new UIInfo.RankNode(map);
                    // Reused rows only refresh and are not added again; new rows run init and are
                    // appended, keeping list index equal to i.
                    if (i < oldNumber) {
                        item.refresh();
                        continue;
                    }
                    item.init();
                    mRankListItems.Add(item);
                }

                mCenterScrollView.RefreshCenterScrollView();

            } else {

                for (int i = 0; i < number; i++) {
                    Hashtable map = new Hashtable();
                    map.Add("name", _totalRankInfoList[i].name);
                    map.Add("rank", _totalRankInfoList[i].rank);
                    map.Add("role_id", _totalRankInfoList[i].role_id);
                    map.Add("score", _totalRankInfoList[i].score);
                    map.Add("useid", _totalRankInfoList[i].useid);

                    mRankListItems[i].mRankNode = new UIInfo.RankNode(map);
                    mRankListItems[i].refresh();
                }

                // Walks back from the last row so RemoveAt never shifts a row still to be visited;
                // 5 old rows and 3 entries remove index 4, then 3.
                for (int i = oldNumber - 1; i >= number; i--) {
                    Destroy(mGrid.FindChild(mRankListItems[i].gameObject.name).gameObject);
                    mRankListItems.RemoveAt(i);
                }
                mCenterScrollView.RefreshCenterScrollView();
            }

        } else {

            for (int i = 0; i < number; i++) {

                MHUIRankListItem item = MHWidget.addChild<MHUIRankListItem>(mGrid.gameObject);
                item.name = i + "_rankItem";

                Hashtable map = new Hashtable();
                map.Add("name", _totalRankInfoList[i].name);
                map.Add("rank", _totalRankInfoList[i].rank);
                map.Add("role_id", _totalRankInfoList[i].role_id);
                map.Add("score", _totalRankInfoList[i].score);
                map.Add("useid", _totalRankInfoList[i].useid);

                item.mRankNode = new UIInfo.RankNode(map);
                item.init();
                mRankListItems.Add(item);
            }

            // An empty first result disables the scroll view; since no rows were added, the next
            // call comes back to this branch and can enable it.
            if (number > 0) {
                mCenterScrollView.enabled = true;
                mCenterScrollView.RefreshCenterScrollView();
            } else {
                mCenterScrollView.enabled = false;
            }
        }
    }
}
