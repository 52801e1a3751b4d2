using System;
using UnityEngine;
using com.cysato.game.balala3d.protoc;

/// <summary>
/// A request whose reply is a ResponseCommand envelope carrying a TResp in its data. The envelope's
/// Header goes to GameController.mHeader (and its UserCommand, when it has one, to mUserCommand)
/// before the ReceiveEvent gets the decoded TResp.
/// </summary>
public class HttpRequestPro<TReq, TResp> : HttpRequest
{
	public HttpRequestPro(byte[] _data, MonoBehaviour _owner, SendEvent _sendEvent, ReceiveEvent _receiveEvent, string _url, string _cmdId, bool _flag, TReq _request)
		: base(_data, _owner, _sendEvent, _receiveEvent, _url, _cmdId, _flag)
	{
	}

	protected override void handleReply(byte[] _body)
	{
		ResponseCommand response;
		TResp reply;
		try
		{
			response = MHTool.protobufDecode<ResponseCommand>(_body);
			reply = MHTool.protobufDecode<TResp>(response.data ?? new byte[0]);
		}
		catch (Exception e)
		{
			handleFailure("bad reply: " + e.Message);
			return;
		}

		if (response.header != null)
		{
			GameController.SharedInstance.mHeader = response.header;
		}
		// A refused command (an award already taken, a day that can't be signed) reaches no view:
		// the views grant on any reply.
		if (response.errorCommand != null)
		{
			Debug.LogWarning("HttpRequest " + mCmdId + " refused: " + response.errorCommand.code + " " + response.errorCommand.errortxt);
			RotateLoadingControl.getInstance.removeWithKey(mCmdId);
			return;
		}
		if (response.userCommand != null)
		{
			GameController.SharedInstance.mUserCommand = response.userCommand;
		}
		// The view that sent it is gone (its scene was left): nobody to give the reply to.
		if (mOwner == null)
		{
			Debug.Log("HttpRequest " + mCmdId + ": owner gone, reply dropped");
			RotateLoadingControl.getInstance.removeWithKey(mCmdId);
			return;
		}
		if (mReceiveEvent != null)
		{
			mReceiveEvent(reply);
		}
	}
}
