/*
 * Shows a notice web page in an embedded UniWebView and, on closing, decides which gift dialog to
 * open next. init builds the page URL from the stored user id, a channel constant and a flag
 * derived from character "5004", attaches the handlers and starts loading; the page appears only
 * when loading succeeds. closeNotice detaches the same handlers, drops the web view, hides the
 * notice view and then walks PlayerPrefs markers to pick a dialog, while closeNotice2 does only
 * the teardown. Page messages with path "move" are turned into a direction vector kept in
 * _moveVector.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class MHUINoticeView : MonoBehaviour
{
	private UniWebView mUniWebView;

	private Vector3 _moveVector;

	public MHUINoticeView()
	{
	}

	private void Update()
	{
	}

	public void closeNotice()
	{
		if (this.mUniWebView != null)
		{
			this.mUniWebView.Hide();
			// Unity's Object.Destroy takes effect at the end of the frame, so the reference can
			// still be used below to detach the handlers.
			UnityEngine.Object.Destroy(this.mUniWebView);
			this.mUniWebView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(this.OnReceivedMessage);
			this.mUniWebView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(this.OnLoadComplete);
			this.mUniWebView.OnWebViewShouldClose -= new UniWebView.WebViewShouldCloseDelegate(this.OnWebViewShouldClose);
			this.mUniWebView.OnEvalJavaScriptFinished -= new UniWebView.EvalJavaScriptFinishedDelegate(this.OnEvalJavaScriptFinished);
			this.mUniWebView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenOreitationDelegate(this.InsetsForScreenOreitation);
			// Clearing the reference makes a repeated close skip the teardown.
			this.mUniWebView = null;
		}
		MHUIManager.mSharedInstance.showNoticeView(false);
		com.cysato.game.balala3d.protoc.Header mHeader = GameController.SharedInstance.mHeader as com.cysato.game.balala3d.protoc.Header;
		string giftSwitch = string.Empty;
		if (mHeader != null && mHeader.giftSwitch != null)
		{
			giftSwitch = mHeader.giftSwitch;
		}
		// For "1" or "3" the chain is xianshi, then moxianlibao, then first charge: with
		// xianshigift unset the xianshi dialog opens; with it set but moxianlibao unset the moxian
		// dialog opens; with both set the first-charge dialog opens. Any other value, including
		// the empty string when the header is missing, opens nothing.
		if ((giftSwitch.Equals("1") ? true : giftSwitch.Equals("3")))
		{
			// -1 is the default for a key never stored, so any stored value, even 0, counts as
			// already seen.
			int xianshiGift = PlayerPrefs.GetInt("xianshigift", -1);
			if (xianshiGift != -1)
			{
				int moxianLibao = PlayerPrefs.GetInt("moxianlibao", -1);
				if (moxianLibao != -1)
				{
					MHUIManager.mSharedInstance.showFirstChargeDialog(true);
				}
				else
				{
					MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
				}
			}
			else
			{
				MHUIManager.mSharedInstance.showXianshiDialog(true);
			}
		}
		else if (giftSwitch.Equals("2"))
		{
			// Mode "2" puts a new-player check ahead of the same chain as modes "1" and "3".
			int newPlayerGift = PlayerPrefs.GetInt("newplayergift", -1);
			if (newPlayerGift != -1)
			{
				int xianshiGift = PlayerPrefs.GetInt("xianshigift", -1);
				if (xianshiGift != -1)
				{
					int moxianLibao = PlayerPrefs.GetInt("moxianlibao", -1);
					if (moxianLibao != -1)
					{
						MHUIManager.mSharedInstance.showFirstChargeDialog(true);
					}
					else
					{
						MHUIManager.mSharedInstance.showMoxianLibaoDialog(true);
					}
				}
				else
				{
					MHUIManager.mSharedInstance.showXianshiDialog(true);
				}
			}
			else
			{
				MHUIManager.mSharedInstance.showNewPlayerDialog(true);
			}
		}
	}

	public void closeNotice2()
	{
		if (this.mUniWebView != null)
		{
			this.mUniWebView.Hide();
			UnityEngine.Object.Destroy(this.mUniWebView);
			this.mUniWebView.OnReceivedMessage -= new UniWebView.ReceivedMessageDelegate(this.OnReceivedMessage);
			this.mUniWebView.OnLoadComplete -= new UniWebView.LoadCompleteDelegate(this.OnLoadComplete);
			this.mUniWebView.OnWebViewShouldClose -= new UniWebView.WebViewShouldCloseDelegate(this.OnWebViewShouldClose);
			this.mUniWebView.OnEvalJavaScriptFinished -= new UniWebView.EvalJavaScriptFinishedDelegate(this.OnEvalJavaScriptFinished);
			this.mUniWebView.InsetsForScreenOreitation -= new UniWebView.InsetsForScreenOreitationDelegate(this.InsetsForScreenOreitation);
			this.mUniWebView = null;
		}
		MHUIManager.mSharedInstance.showNoticeView(false);
	}

	private UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
	{
		// The first and third values scale by height and the second and fourth by width, truncated
		// by the int cast; with a height scale of 0.5 the first is 70 and the third 72.
		return new UniWebViewEdgeInsets((int)(140f * MHSystem.getHScale()), (int)(60f * MHSystem.getWScale()), (int)(145f * MHSystem.getHScale()), (int)(60f * MHSystem.getWScale()));
	}

	public void init()
	{
		string userId = PlayerPrefs.GetString("only_user_id", string.Empty);
		// Throws if character "5004" or its isHad entry is missing; "0" maps to youle "1" and any
		// other value to "2".
		string youle = (PlayerInfoData.getInstance.mPlayerInfoNode.characterInfo["5004"] as Hashtable)["isHad"].ToString();
		if (youle.Equals("0"))
		{
			youle = "1";
		}
		else
		{
			youle = "2";
		}
		// An existing component is reused and has its cache cleared; otherwise a new one is added.
		// Both branches register the same handlers and URL.
		this.mUniWebView = base.GetComponent<UniWebView>();
		if (this.mUniWebView != null)
		{
			this.mUniWebView.CleanCache();
			this.mUniWebView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(this.OnReceivedMessage);
			this.mUniWebView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(this.OnLoadComplete);
			this.mUniWebView.OnWebViewShouldClose += new UniWebView.WebViewShouldCloseDelegate(this.OnWebViewShouldClose);
			this.mUniWebView.OnEvalJavaScriptFinished += new UniWebView.EvalJavaScriptFinishedDelegate(this.OnEvalJavaScriptFinished);
			this.mUniWebView.InsetsForScreenOreitation += new UniWebView.InsetsForScreenOreitationDelegate(this.InsetsForScreenOreitation);
			// With the spinner off, nothing is visible until OnLoadComplete calls Show.
			this.mUniWebView.SetShowSpinnerWhenLoading(false);
			// Produces, for example, base URL + "?uid=<id>&channel=<channel>&youle=1".
			this.mUniWebView.url = string.Concat(new string[] { MHConstant.mANDROID_NOTICE_URL, "?uid=", userId, "&channel=", MHConstant.mUMENG_APP_CHANNEL, "&youle=", youle });
			this.mUniWebView.Load();
		}
		else
		{
			this.mUniWebView = base.gameObject.AddComponent<UniWebView>();
			this.mUniWebView.OnReceivedMessage += new UniWebView.ReceivedMessageDelegate(this.OnReceivedMessage);
			this.mUniWebView.OnLoadComplete += new UniWebView.LoadCompleteDelegate(this.OnLoadComplete);
			this.mUniWebView.OnWebViewShouldClose += new UniWebView.WebViewShouldCloseDelegate(this.OnWebViewShouldClose);
			this.mUniWebView.OnEvalJavaScriptFinished += new UniWebView.EvalJavaScriptFinishedDelegate(this.OnEvalJavaScriptFinished);
			this.mUniWebView.InsetsForScreenOreitation += new UniWebView.InsetsForScreenOreitationDelegate(this.InsetsForScreenOreitation);
			this.mUniWebView.SetShowSpinnerWhenLoading(false);
			this.mUniWebView.url = string.Concat(new string[] { MHConstant.mANDROID_NOTICE_URL, "?uid=", userId, "&channel=", MHConstant.mUMENG_APP_CHANNEL, "&youle=", youle });
			this.mUniWebView.Load();
		}
	}

	private void OnEvalJavaScriptFinished(UniWebView webView, string result)
	{
	}

	private void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
	{
		// A failed load leaves the view hidden, and the error message is not used.
		if (success)
		{
			webView.Show();
		}
	}

	private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
	{
		// An unknown direction leaves the zero vector, and a distance that does not parse leaves a
		// unit vector; direction "left" with distance "3" gives (-3, 0, 0).
		if (string.Equals(message.path, "move"))
		{
			Vector3 move = Vector3.zero;
			if (string.Equals(message.args["direction"], "up"))
			{
				move = new Vector3(0f, 0f, 1f);
			}
			else if (string.Equals(message.args["direction"], "down"))
			{
				move = new Vector3(0f, 0f, -1f);
			}
			else if (string.Equals(message.args["direction"], "left"))
			{
				move = new Vector3(-1f, 0f, 0f);
			}
			else if (string.Equals(message.args["direction"], "right"))
			{
				move = new Vector3(1f, 0f, 0f);
			}
			int distance = 0;
			if (int.TryParse(message.args["distance"], out distance))
			{
				move = move * (float)distance;
			}
			this._moveVector = move;
		}
	}

	private bool OnWebViewShouldClose(UniWebView webView)
	{
		// Returning false keeps the web view open when it asks to close, so dismissal goes through
		// closeNotice or closeNotice2.
		return false;
	}
}
