/*
 * Checks two engine pieces by stepping simulated frames. The timer controller fires a task's
 * callback every interval until its count runs out, or without end when the count is -1, and stops
 * a task when it is removed or its owner is destroyed. The cutscene view's close animation calls a
 * named method on a target object and then hides the view. Each test calls TestEngine.Fresh first.
 */
using UnityEngine;
using Xunit;

public class CallbackReceiver : MonoBehaviour
{
	public int mCalls;

	void onCutscenesClosed()
	{
		mCalls++;
	}
}

[Collection("Engine")]
public class FoundationTests
{
	[Fact]
	public void TimerFiresItsCountAndStopsWhenRemoved()
	{
		TestEngine.Fresh();
		GameObject owner = new GameObject("owner");
		int twice = 0, forever = 0;
		TimerController.getInstance.addTimerTask(new TimerTask(owner, arg => twice++, 0.5f, 2, null));
		TimerTask repeating = new TimerTask(owner, arg => forever++, 0.5f, -1, null);
		TimerController.getInstance.addTimerTask(repeating);
		PlayerLoop.RunSeconds(2.1f);
		Assert.Equal(2, twice);
		// At a 0.5 s interval, 2.1 s covers ticks at 0.5, 1.0, 1.5 and 2.0 s, so the count-2 task
		// stops after two calls and the -1 task fires all four.
		Assert.Equal(4, forever);

		TimerController.getInstance.removeTimerTask(repeating);
		PlayerLoop.RunSeconds(1f);
		Assert.Equal(4, forever);

		// A task stops with its owner.
		TimerController.getInstance.addTimerTask(new TimerTask(owner, arg => forever++, 0.5f, -1, null));
		Object.Destroy(owner);
		PlayerLoop.RunSeconds(1f);
		Assert.Equal(4, forever);
	}

	[Fact]
	public void CutscenesTweenCallsBackByNameAndClosesTheView()
	{
		TestEngine.Fresh();
		PlayerLoop.RegisterScene("Cutscenes", b =>
		{
			b.Add("Cutscenes", true, typeof(MHUICutscenesView));
			b.Add("Receiver", true, typeof(CallbackReceiver));
		});
		Application.LoadLevel("Cutscenes");
		MHUICutscenesView view = GameObject.Find("Cutscenes").GetComponent<MHUICutscenesView>();
		CallbackReceiver receiver = GameObject.Find("Receiver").GetComponent<CallbackReceiver>();

		view.closoCutscenesAnim(receiver.gameObject, "onCutscenesClosed");
		PlayerLoop.RunSeconds(0.3f);
		// The callback has not run at 0.3 s but has by 0.55 s, while the view is still active; the
		// view is hidden by 0.65 s, so the callback comes before the close.
		Assert.Equal(0, receiver.mCalls);
		PlayerLoop.RunSeconds(0.25f);
		Assert.Equal(1, receiver.mCalls);
		Assert.True(view.gameObject.activeSelf);
		PlayerLoop.RunSeconds(0.1f);
		Assert.False(view.gameObject.activeSelf);
		Assert.Equal(new Vector3(-640, 0, 0), view.mLeftCloud.transform.localPosition);
	}
}
