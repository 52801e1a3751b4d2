using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads a resource once by its Resources path and keeps it for the next callers.
/// </summary>
public class MHResourceCache
{
	private static MHResourceCache mInstance;

	public static MHResourceCache getInstance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new MHResourceCache();
			}
			return mInstance;
		}
	}

	private Dictionary<string, Object> mObjects = new Dictionary<string, Object>();

	// The resource at the path (e.g. "UI_Prefabs/MailItem"), or null if there is none.
	public Object objects(string path)
	{
		Object obj;
		if (!mObjects.TryGetValue(path, out obj) || obj == null)
		{
			obj = Resources.Load(path);
			mObjects[path] = obj;
		}
		return obj;
	}
}
