/*
 * A table of grades. Start fills each score label from the grade array by index. Each time the
 * dialog is enabled, it plays a scale-in animation, shows the current character's icon and moves
 * the marker to the row of the player's grade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MHUIGradeTipsDialog : MHGameObject {
	public UnityEngine.GameObject mIconItem;
	public List<UILabel> mScoreLabs = new List<UILabel>();
	public List<UnityEngine.GameObject> mItems = new List<UnityEngine.GameObject>();
	public UISprite mIconSp;
	public UnityEngine.GameObject mMiddlePanel;

	public MHUIGradeTipsDialog(){
	}

	// Use this for initialization
	void Start () {
		// Label i is paired with grade entry i, so mGradeArray must hold at least as many entries
		// as mScoreLabs.
		for (int i = 0, imax = mScoreLabs.Count; i < imax; i ++)
		{
			UIInfo.GradeNode _gradeNode = new UIInfo.GradeNode (UIDataControl.getInstance.mGradeArray [i] as Hashtable);
			mScoreLabs [i].text = _gradeNode.score+"以上";
		}
	}
	void OnEnable(){
		// The middle panel scales from 0.8 to 1 over 0.5 seconds with a bounce.
		MHAnimate.scaleTo (mMiddlePanel, null, "", new Vector3 (0.8f, 0.8f, 1.0f), new Vector3 (1f, 1f, 1f), 0.5f, UITweener.Method.BounceIn);

		mIconSp.spriteName = characterIcon (PlayerInfoData.getInstance.mPlayerInfoNode.characterID);

		int _gradelv = int.Parse (PlayerInfoData.getInstance.mPlayerInfoNode.gradeLv);

		// At grade 0 the marker keeps its position. At grade n it moves to the row of mItems[n -
		// 1], and only its y changes.
		if (_gradelv - 1 >= 0) {
			mIconItem.transform.localPosition = new Vector3 (mIconItem.transform.localPosition.x, mItems [_gradelv - 1].transform.localPosition.y, mIconItem.transform.localPosition.z);
		}

	}

	public void close(){
		MHUIManager.mSharedInstance.showGradeTipsDialog (false);
	}

	public string characterIcon(string _id){
		string _name = string.Empty;
		switch(_id){
		case "5000":
			_name = "meiqi_icon";
			break;
		case "5001":
			_name = "meixue_icon";
			break;
		case "5002":
			_name = "beibei_icon";
			break;
		case "5003":
			_name = "xiaolan_icon";
			break;
		case "5004":
			_name = "youle_icon";
			break;
		// Any unknown id falls back to the same icon as "5000".
		default:
			_name = "meiqi_icon";
			break;
		}
		return _name;
	}
}
