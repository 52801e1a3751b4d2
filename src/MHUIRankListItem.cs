/*
 * Draws one ranking row: background, name, score, character icon and rank badge, each as a child
 * widget. init creates each widget the first time and reuses it afterwards, highlights the row
 * whose user id matches the locally stored one, and rebuilds the rank badge on every call. refresh
 * only updates existing widgets, so init must have run first.
 */
using UnityEngine;

public class MHUIRankListItem : MHGameObject
{
	//在排行上面
	public UISprite mIconSp;
	public UILabel mNameLab;
	public UILabel mScoreLab;
	private UISprite mBgItemSp;
	private UISprite mRankSp;
	private UISprite mRankSp2;

	public UIInfo.RankNode mRankNode;

	public void init()
	{
		// Widgets are created once; later init calls only change their text or sprite.
		if (mBgItemSp == null)
		{
			mBgItemSp = MHSprite.spriteWithTexture(gameObject,MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_ranking_list_ui","other_item");
			mBgItemSp.depth = 0;
			mBgItemSp.name = "BgItemSp";
			mBgItemSp.transform.localPosition = new Vector3(0,0,0);
		}

		string only_user_id_str = PlayerPrefs.GetString("only_user_id",string.Empty);

		// The row whose useid equals the stored user id gets the "my_item" background, and every
		// other row gets "other_item".
		if(mRankNode.useid.Equals(only_user_id_str))
		{
			mBgItemSp.spriteName = "my_item";
		}
		else
		{
			mBgItemSp.spriteName = "other_item";
		}

		//名字
		if(mNameLab == null)
		{
			mNameLab = MHLabel.labelWithSize(gameObject,mRankNode.name,32,UIWidget.Pivot.Left);
			mNameLab.transform.localPosition = new Vector3(-70,0,-2);
		}
		else
		{
			mNameLab.text = mRankNode.name;
		}

		if(mScoreLab == null)
		{
			mScoreLab = MHLabel.labelWithSize(gameObject,mRankNode.score,32,UIWidget.Pivot.Left);
			mScoreLab.transform.localPosition = new Vector3(140,0,-2);
		}
		else
		{
			mScoreLab.text = mRankNode.score;
		}

		// The icon's sprite is set only when it is created, so a later init with a different role
		// keeps the old icon; refresh updates it.
		if (mIconSp == null)
		{
			mIconSp = MHSprite.spriteWithTexture(gameObject,MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_ranking_list_ui",characterIcon(mRankNode.role_id));
			mIconSp.depth = 2;//设置在上面
			mIconSp.name = characterIcon(mRankNode.role_id);
			mIconSp.transform.localPosition = new Vector3(-128,0,0);
		}

		// The old badge sprites are destroyed before new ones are built, so a rank change leaves
		// no stale digits.
		if(mRankSp != null)
		{
			Destroy(mRankSp.gameObject);
			mRankSp = null;
		}

		if(mRankSp2 != null)
		{
			Destroy(mRankSp2.gameObject);
			mRankSp2 = null;
		}

		switch (mRankNode.rank) 
		{
		case "1"://第一名
			mRankSp = MHSprite.spriteWithTexture(gameObject,MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_ranking_list_ui","rank_1");
			mRankSp.depth = 1;
			mRankSp.name = "RankSp_1";
			mRankSp.transform.localPosition = new Vector3(-200,0,0);
			break;
		case "2":
			mRankSp = MHSprite.spriteWithTexture(gameObject,MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_ranking_list_ui","rank_2");
			mRankSp.depth = 1;
			mRankSp.name = "RankSp_2";
			mRankSp.transform.localPosition = new Vector3(-200,0,0);
			break;
		case "3":
			mRankSp = MHSprite.spriteWithTexture(gameObject,MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_ranking_list_ui","rank_3");
			mRankSp.depth = 1;
			mRankSp.name = "RankSp_3";
			mRankSp.transform.localPosition = new Vector3(-200,0,0);
			break;
		default:
			// Ranks 4 to 9 use a sprite named by the digit itself. The rank must parse as an
			// integer.
			if(int.Parse(mRankNode.rank) < 10)
			{
				mRankSp = MHSprite.spriteWithTexture(gameObject,MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_ranking_list_ui",mRankNode.rank);
				mRankSp.depth = 1;
				mRankSp.name = "RankSp_3";
				mRankSp.transform.localPosition = new Vector3(-200,0,0);
			}
			else if(int.Parse(mRankNode.rank) < 100 && int.Parse(mRankNode.rank) >= 10)
			{
				//切成两个
				string tensDigit = mRankNode.rank.Substring(0,1);
				// Rank "23" puts sprite "2" at x -220 and sprite "3" at x -195.
				string onesDigit = mRankNode.rank.Substring(1,1);

				mRankSp = MHSprite.spriteWithTexture(gameObject,MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_ranking_list_ui",tensDigit);
				mRankSp.depth = 1;
				mRankSp.name = "RankSp_" + tensDigit;
				mRankSp.transform.localPosition = new Vector3(-220,0,0);

				mRankSp2 = MHSprite.spriteWithTexture(gameObject,MHConstant.mUI_ATLAS_PREFAB_PATH + "mh_ranking_list_ui",onesDigit);
				mRankSp2.depth = 1;
				mRankSp2.name = "RankSp_" + onesDigit;
				mRankSp2.transform.localPosition = new Vector3(-195,0,0);
			}
			else
			{
				//999
			}
			// Ranks of 100 and above get no badge.
			break;
		}
	}

	public void refresh()
	{
		mIconSp.spriteName = characterIcon(mRankNode.role_id);
		mNameLab.text = mRankNode.name;
		mScoreLab.text = mRankNode.score;

		string only_user_id_str = PlayerPrefs.GetString("only_user_id",string.Empty);
		
		if(mRankNode.useid.Equals(only_user_id_str))
		{
			mBgItemSp.spriteName = "my_item";
		}
		else
		{
			mBgItemSp.spriteName = "other_item";
		}
	}

	/// <summary>
	/// Unknown role ids fall back to the same icon as 5000.
	/// </summary>
	public string characterIcon(string _id)
	{
		string _icon = string.Empty;

		switch(_id)
		{
		case "5000":
			_icon = "meiqi_icon";
			break;
		case "5001":
			_icon = "meixue_icon";
			break;
		case "5002":
			_icon = "beibei_icon";
			break;
		case "5003":
			_icon = "xiaolan_icon";
			break;
		case "5004":
			_icon = "youle_icon";
			break;
		default:
			_icon = "meiqi_icon";
			break;
		}

		return _icon;
	}

	/// <summary>
	/// Only drops the references. The widgets stay on the game object, and a later init would
	/// create new ones alongside them.
	/// </summary>
	public void destory()
	{
		mIconSp = null;
		mNameLab = null;
		mScoreLab = null;
		mBgItemSp = null;
		mRankSp = null;
		mRankSp2 = null;
	}
}
