// Stand-in for the UniWebView plugin (an in-game web view): Load fetches the page at `url` with HttpClient on a
// background task and, from Update on the main thread, raises OnLoadComplete(webView, success, errorMessage).
// Show / Hide keep a visible flag; nothing is drawn, so no page ever sends a message, closes or runs script.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public enum UniWebViewOrientation
{
	Portrait,
	LandScape,
}

public class UniWebViewEdgeInsets
{
	public int top;
	public int left;
	public int bottom;
	public int right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}
}

// A message from the page, a url such as "uniwebview://move?direction=up&distance=1", taken apart.
public struct UniWebViewMessage
{
	public string rawMessage;
	public string scheme;
	public string path;
	public Dictionary<string, string> args;
}

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
	public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

	public event LoadCompleteDelegate OnLoadComplete;
	// Raised only by a page, and nothing renders one here.
#pragma warning disable 0067
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;
	public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;
#pragma warning restore 0067

	public string url;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);

	static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

	Task<string> mLoading;
	bool mVisible;

	public void Load()
	{
		Load(url);
	}

	public void Load(string aUrl)
	{
		url = aUrl;
		mLoading = sClient.GetStringAsync(aUrl);
	}

	void Update()
	{
		if (mLoading == null || !mLoading.IsCompleted) return;
		Task<string> done = mLoading;
		mLoading = null;
		bool success = done.Status == TaskStatus.RanToCompletion;
		string error = "";
		if (!success) error = done.Exception != null ? done.Exception.GetBaseException().Message : "canceled";
		Debug.Log("UniWebView: " + url + (success ? " loaded (" + done.Result.Length + " chars)" : " failed: " + error));
		if (OnLoadComplete != null) OnLoadComplete(this, success, error);
	}

	public void Show()
	{
		if (InsetsForScreenOreitation != null)
			insets = InsetsForScreenOreitation(this, Screen.width >= Screen.height ? UniWebViewOrientation.LandScape : UniWebViewOrientation.Portrait);
		mVisible = true;
	}

	public void Hide()
	{
		mVisible = false;
	}

	// Nothing is cached here: every Load fetches the page again.
	public void CleanCache()
	{
	}

	// No spinner is drawn.
	public void SetShowSpinnerWhenLoading(bool show)
	{
	}
}
