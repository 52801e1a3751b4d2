/*
 * A popup that shows a message and offers two choices: close it, or go to the store. Callers set
 * the text through init before showing it. goToStore always hides the popup first. It then reads
 * the UI manager's current selection state to decide which screen to hide before opening the shop,
 * usually on its gold page. For the NightSkyKitView state, it grants wings directly unless the
 * channel matches.
 */
using UnityEngine;

public class MHUIGameTipsView : MHGameObject {
	public UILabel mContentLab;

	public bool mIsAngelOrDevilWings = false;//标识是否为天使或者恶魔翅膀

	public MHUIGameTipsView(){
	}

	void Start () {
	
	}

	void Update () {
	
	}

	/// <summary>
	/// If mContentLab is not wired, the text is silently dropped and no error is raised.
	/// </summary>
	public void init(string _text){
		if (mContentLab != null) {
			mContentLab.text = _text;		
		}
	}

	public void closeDialog(){

		MHUIManager.mSharedInstance.showGameTipsView (false);

	}

	public void goToStore(){
		MHUIManager.mSharedInstance.showGameTipsView (false);

		// The state comes from the shared UI manager, not from this popup, so whichever screen
		// opened the tips must have set it beforehand.
		switch(MHUIManager.mSharedInstance.mUISelectState){
		case MHUIManager.UISelectState.ActivityView:
			MHUIManager.mSharedInstance.showActivityView(false);
			MHUIManager.mSharedInstance.showShopView(true);
			// In the branches that open the shop, showGoldView is called before InitShowGold.
			MHUIManager.mSharedInstance.mShopView.showGoldView();
			MHUIManager.mSharedInstance.mShopView.InitShowGold();
			break;
		case MHUIManager.UISelectState.ChooseView:
			MHUIManager.mSharedInstance.showChooseView(false);
			MHUIManager.mSharedInstance.showShopView(true);
			MHUIManager.mSharedInstance.mShopView.showGoldView();
			MHUIManager.mSharedInstance.mShopView.InitShowGold();
			break;
		// For UsePropView, LoginView, SettingView and SettlementView, only the popup is closed and
		// no shop is opened.
		case MHUIManager.UISelectState.UsePropView:

			break;
		case MHUIManager.UISelectState.IntensifyView:
			MHUIManager.mSharedInstance.showIntensifyView(false);
			MHUIManager.mSharedInstance.showShopView(true);
			MHUIManager.mSharedInstance.mShopView.showGoldView();
			MHUIManager.mSharedInstance.mShopView.InitShowGold();
			break;
		case MHUIManager.UISelectState.LoginView:

			break;
		case MHUIManager.UISelectState.SettingView:


			break;
		case MHUIManager.UISelectState.SettlementView:

			break;
		// The shop is already the current screen, so no view is toggled; it only switches to the
		// gold page.
		case MHUIManager.UISelectState.ShopView:
			MHUIManager.mSharedInstance.mShopView.showGoldView();
			MHUIManager.mSharedInstance.mShopView.InitShowGold();
			break;
		case MHUIManager.UISelectState.SignView:
			// From the sign screen, the login view, the sign view and the retroactive card dialog
			// are all hidden before the shop opens.
			MHUIManager.mSharedInstance.showLoginView(false);
			MHUIManager.mSharedInstance.showSignView(false);

			MHUIManager.mSharedInstance.showRetroactiveCardDialog(false);
			MHUIManager.mSharedInstance.showShopView(true);
			MHUIManager.mSharedInstance.mShopView.showGoldView();
			MHUIManager.mSharedInstance.mShopView.InitShowGold();

			break;
		case MHUIManager.UISelectState.TaskView:
			MHUIManager.mSharedInstance.showTaskView(false);
			MHUIManager.mSharedInstance.showShopView(true);
			MHUIManager.mSharedInstance.mShopView.showGoldView();
			MHUIManager.mSharedInstance.mShopView.InitShowGold();
			break;
		case MHUIManager.UISelectState.NightSkyKitView:
			// When the channel constant equals "7", the shop opens on its prop page instead of the
			// gold page. On any other channel the shop stays closed and wings are granted at once:
			// angel wings when the flag is true, devil wings otherwise.
			if(MHConstant.mUMENG_APP_CHANNEL.Equals("7")){
				MHUIManager.mSharedInstance.showNightSkyKitView(false);
				MHUIManager.mSharedInstance.showShopView(true);
				MHUIManager.mSharedInstance.mShopView.showPropView();
				MHUIManager.mSharedInstance.mShopView.InitShowGold();
			}else if(mIsAngelOrDevilWings) {
				MHUIManager.mSharedInstance.mNightSkyKitView.giveAngelWings();
			}else{
				MHUIManager.mSharedInstance.mNightSkyKitView.giveDevilWings();
			}
			break;

		case MHUIManager.UISelectState.LuckTurnTableView:
			MHUIManager.mSharedInstance.showLuckTurnTableView(false);
			MHUIManager.mSharedInstance.showShopView(true);
			MHUIManager.mSharedInstance.mShopView.showGoldView();
			MHUIManager.mSharedInstance.mShopView.InitShowGold();
			break;
		case MHUIManager.UISelectState.EggFrenzyView:
			// The egg frenzy state hides the activity view, not a view of its own.
			MHUIManager.mSharedInstance.showActivityView(false);
			MHUIManager.mSharedInstance.showShopView(true);
			MHUIManager.mSharedInstance.mShopView.showGoldView();
			MHUIManager.mSharedInstance.mShopView.InitShowGold();
			break;
		default:
			break;
		}


	}

}
