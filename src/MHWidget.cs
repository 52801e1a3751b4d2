using UnityEngine;

/// <summary>
/// Makes objects for the UI: children with a component, copies of prefabs, and prefab copies put under a parent.
/// </summary>
public class MHWidget
{
	// A new child of the parent carrying a new T, at the parent's origin.
	public static T addChild<T>(GameObject parent) where T : Component
	{
		return NGUITools.AddChild<T>(parent);
	}

	public static GameObject Instantiate(GameObject original)
	{
		return Object.Instantiate(original) as GameObject;
	}

	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		return Object.Instantiate(original, position, rotation) as GameObject;
	}

	// A copy of the prefab at the Resources path, e.g. MHConstant.mWINGS_PREFAB_PATH + a wing's name.
	public static GameObject Instantiate(string path)
	{
		return Object.Instantiate(MHResourceCache.getInstance.objects(path)) as GameObject;
	}

	// Puts a prefab copy under the parent, keeping the local position, rotation and scale it was made with.
	public static void addChildWithPrefab(GameObject parent, GameObject child)
	{
		Transform t = child.transform;
		Vector3 position = t.localPosition;
		Quaternion rotation = t.localRotation;
		Vector3 scale = t.localScale;
		t.parent = parent.transform;
		t.localPosition = position;
		t.localRotation = rotation;
		t.localScale = scale;
		child.layer = parent.layer;
	}
}
