/*
 * Revive-coin purchase popup that bounces in each time it is enabled. buyRevive picks the pack
 * from the clicked button's name and adds the coins. It then reports the payment and adds the
 * price to the "sms_payment" total, saves, and revives through the revive view. closeView hides
 * the popup and re-inits the revive view instead.
 */
using UnityEngine;
using System;

/// <summary>
/// 槽机复活界面
/// </summary>
public class MHUIBuyReviveView : MHGameObject
{
	void Start(){
	}
	
	void Update(){
	}
	
	void OnEnable(){
		MHAnimate.scaleTo(gameObject,null,string.Empty,new Vector3(0.8f,0.8f,1f),new Vector3(1f,1f,1f),0.5f,UITweener.Method.BounceIn);
	}
	
	public void buyRevive(GameObject _obj){
		double money = 2;
		int channel = int.Parse (MHConstant.mUMENG_APP_CHANNEL);
		string orderId = "复活币";
		int quantity = 1;
		double currencyAmount = 2;
		
		
		// Buy1Btn gives 1 coin for 2 and Buy5Btn gives 5 for 10. Any other name adds no coins but
		// still reports and records the default price of 2.
		if (_obj.name.Equals ("Buy1Btn")) {
			money = 2;
			quantity = 1;
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = ""+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + 1);
		} else if(_obj.name.Equals ("Buy5Btn")){
			money = 10;
			quantity = 5;
			PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin = ""+(int.Parse(PlayerInfoData.getInstance.mPlayerInfoNode.resurrectionCoin) + 5);
		}
		
		
		Umeng.GA.Pay (money, channel, orderId, quantity, currencyAmount);
		
		float sumRMB = PlayerPrefs.GetFloat("sms_payment",0);
		if(sumRMB <= 0){
			sumRMB = 0;
		}
		float nowRMB = sumRMB + float.Parse(""+money);
		PlayerPrefs.SetFloat("sms_payment",nowRMB);
		MHUIManager.mSharedInstance.sendToSMSPayment();

		// Player info is saved only here, after both the coin change and the spend total are
		// updated.
		PlayerInfoData.getInstance.savePlayerInfo();
		MHUIManager.mSharedInstance.showBuyReviveView(false);
		MHUIManager.mSharedInstance.mReviveView.reviveClick();
	}
	
	public void closeView(){
		MHUIManager.mSharedInstance.showBuyReviveView(false);
		MHUIManager.mSharedInstance.mReviveView.initView();
	}
}
