// Stand-in for NGUI 2.x (UI library): NGUITools, the helpers to switch objects on and off and to add children
// and widgets.
using UnityEngine;

public static class NGUITools
{
	// Switches the object on or off through the engine, which runs OnEnable / OnDisable. A null object is ignored.
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(go, parent);
		return go;
	}

	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}

	// Adds a child with a new widget drawn above every widget already under the parent.
	public static T AddWidget<T>(GameObject parent) where T : UIWidget
	{
		int depth = -1;
		foreach (UIWidget w in parent.GetComponentsInChildren<UIWidget>(true))
			depth = Mathf.Max(depth, w.depth);
		T widget = AddChild<T>(parent);
		widget.depth = depth + 1;
		return widget;
	}

	static void Attach(GameObject go, GameObject parent)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}
}
