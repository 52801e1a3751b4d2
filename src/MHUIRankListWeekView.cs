/*
 * Keeps the weekly rank list's rows under mGrid in step with a new list of RankInfo, creating rows
 * as little as it can. init compares the incoming count with the rows held in mRankListItems. It
 * refreshes in place on a match, appends rows when the list grows, and destroys rows from the end
 * when it shrinks. Every row gets a new UIInfo.RankNode from a Hashtable of name, rank, role_id,
 * score and useid. The scroll view is recalculated after rows are added or removed and is disabled
 * when the first build is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using com.cysato.game.balala3d.protoc;

public class MHUIRankListWeekView : MHGameObject {

    public Transform mGrid;
    public MHCenterScrollView mCenterScrollView;
    /// <summary>
    /// Rows in display order; row i is named i + "_rankItem", and the shrink branch finds its child
    /// by that name.
    /// </summary>
    public List<MHUIRankListItem> mRankListItems = new List<MHUIRankListItem>();

    public void init(List<RankInfo> _weekRankInfoList) {

        int number = _weekRankInfoList.Count;
        int oldNumber = mRankListItems.Count;

        // No rows yet means the final else builds every row and sets the scroll view's enabled
        // state.
        if (oldNumber > 0) {
            // Same count: rows are only refreshed, and the scroll view is left alone.
            if (number == oldNumber) {
                for (int i = 0; i < number; i++) {
                    Hashtable map = new Hashtable();
                    map.Add("name", _weekRankInfoList[i].name);
                    map.Add("rank", _weekRankInfoList[i].rank);
                    map.Add("role_id", _weekRankInfoList[i].role_id);
                    map.Add("score", _weekRankInfoList[i].score);
                    map.Add("useid", _weekRankInfoList[i].useid);

                    mRankListItems[i].mRankNode = new UIInfo.RankNode(map);
                    mRankListItems[i].refresh();
                }
            } else if (number > oldNumber) {

                // The rows that exist are refreshed, new objects are made past oldNumber.
                for (int i = 0; i < number; i++) {

                    // Example: 2 old rows and 4 entries reuse indices 0 and 1 and create children
                    // for 2 and 3.
                    MHUIRankListItem item = i < oldNumber ? mRankListItems[i] : MHWidget.addChild<MHUIRankListItem>(mGrid.gameObject);
                    item.name = i + "_rankItem";

                    Hashtable map = new Hashtable();
                    map.Add("name", _weekRankInfoList[i].name);
                    map.Add("rank", _weekRankInfoList[i].rank);
                    map.Add("role_id", _weekRankInfoList[i].role_id);
                    map.Add("score", _weekRankInfoList[i].score);
                    map.Add("useid", _weekRankInfoList[i].useid);

                    item.mRankNode = new UIInfo.RankNode(map);
                    // Reused rows refresh and continue; only new rows run init and are appended,
                    // keeping list index equal to i.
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
                    map.Add("name", _weekRankInfoList[i].name);
                    map.Add("rank", _weekRankInfoList[i].rank);
                    map.Add("role_id", _weekRankInfoList[i].role_id);
                    map.Add("score", _weekRankInfoList[i].score);
                    map.Add("useid", _weekRankInfoList[i].useid);

                    mRankListItems[i].mRankNode = new UIInfo.RankNode(map);
                    mRankListItems[i].refresh();
                }

                // Backward removal keeps RemoveAt from shifting unvisited rows; 4 old rows and 1
                // entry remove indices 3, 2, then 1.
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
                map.Add("name", _weekRankInfoList[i].name);
                map.Add("rank", _weekRankInfoList[i].rank);
                map.Add("role_id", _weekRankInfoList[i].role_id);
                map.Add("score", _weekRankInfoList[i].score);
                map.Add("useid", _weekRankInfoList[i].useid);

                item.mRankNode = new UIInfo.RankNode(map);
                item.init();
                mRankListItems.Add(item);
            }

            // An empty first build disables the scroll view; with no rows stored, the next call
            // returns here and can enable it.
            if (number > 0) {
                mCenterScrollView.enabled = true;
                mCenterScrollView.RefreshCenterScrollView();
            } else {
                mCenterScrollView.enabled = false;
            }
        }
    }
}
