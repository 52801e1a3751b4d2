using UnityEngine;

public class MHUIRewardsTips : MHGameObject {
	public UILabel mTipsLab;
	public UISprite mBgSp;
	
	/// <summary>
	/// Sets the text and stretches the background's x scale to _bgLength, keeping y and z.
	/// </summary>
	public void init(string _tips,float _bgLength){
		mTipsLab.text = _tips;
		mBgSp.gameObject.transform.localScale = new Vector3(_bgLength,mBgSp.gameObject.transform.localScale.y,mBgSp.gameObject.transform.localScale.z);
	}

	// The fades' callback where the object that showed the tip does not outlive them.
	public void destory(){
		MHUIManager.mSharedInstance.showRewardsTips(string.Empty,false,320);
	}
}
