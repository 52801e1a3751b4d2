using System;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// One request to the game's server, queued by GameController.addHttpRequest and sent one at a
/// time. The bytes are posted on a pool thread; GameController takes the reply on the next frame, so
/// it is handled on the main thread.
/// </summary>
public abstract class HttpRequest
{
	public delegate void SendEvent();
	public delegate void ReceiveEvent(object _object);

	// Seconds before a request without a reply counts as failed.
	public const int mTIMEOUT_SECONDS = 10;

	private static HttpClient mHttpClient;

	protected byte[] mData;
	protected MonoBehaviour mOwner;
	protected SendEvent mSendEvent;
	protected ReceiveEvent mReceiveEvent;
	protected string mUrl;
	protected string mCmdId;
	// true: the player waits on this request, so a failure opens the network error view to retry it.
	protected bool mFlag;

	private Task<byte[]> mTask;

	protected HttpRequest(byte[] _data, MonoBehaviour _owner, SendEvent _sendEvent, ReceiveEvent _receiveEvent, string _url, string _cmdId, bool _flag)
	{
		mData = _data;
		mOwner = _owner;
		mSendEvent = _sendEvent;
		mReceiveEvent = _receiveEvent;
		mUrl = _url;
		mCmdId = _cmdId;
		mFlag = _flag;
	}

	/// <summary>
	/// Resends: the SendEvent builds the request anew and queues it (the network error view's retry).
	/// </summary>
	public void sendEvent()
	{
		if (mSendEvent != null)
		{
			mSendEvent();
		}
	}

	// Starts the post; GameController calls it when the request reaches the front of the queue.
	public void startRequest()
	{
		if (mHttpClient == null)
		{
			mHttpClient = new HttpClient();
			mHttpClient.Timeout = TimeSpan.FromSeconds(mTIMEOUT_SECONDS);
		}
		mTask = post(mHttpClient, mUrl + mCmdId, mData);
	}

	// The reply body, or null when the post failed (no answer, timeout, or a status other than 200).
	private static async Task<byte[]> post(HttpClient _client, string _url, byte[] _data)
	{
		try
		{
			using (HttpResponseMessage response = await _client.PostAsync(_url, new ByteArrayContent(_data ?? new byte[0])).ConfigureAwait(false))
			{
				if (!response.IsSuccessStatusCode)
				{
					return null;
				}
				return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
			}
		}
		catch (Exception)
		{
			return null;
		}
	}

	/// <summary>
	/// Waits for the post and handles it on the main thread: the reply goes to handleReply, a failure
	/// to handleFailure.
	/// </summary>
	public void finishRequest()
	{
		byte[] body = mTask.Result;
		mTask = null;
		if (body == null)
		{
			handleFailure("no reply");
			return;
		}
		handleReply(body);
	}

	protected abstract void handleReply(byte[] _body);

	/// <summary>
	/// A failed request takes its loading spinner away, as a reply would. One the player waits on
	/// opens the network error view, whose sendEvent retries it; the others are dropped.
	/// </summary>
	protected void handleFailure(string _reason)
	{
		RotateLoadingControl.getInstance.removeWithKey(mCmdId);
		if (mFlag)
		{
			Debug.LogWarning("HttpRequest " + mCmdId + " failed (" + _reason + "): network error view");
			MHUIManager.mSharedInstance.showNetWorkErrorView(true, this);
		}
		else
		{
			Debug.LogWarning("HttpRequest " + mCmdId + " failed (" + _reason + "): dropped");
		}
	}
}
