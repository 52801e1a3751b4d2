using UnityEngine;

/// <summary>
/// A vertical scroll view over a list of rows: RefreshCenterScrollView lays the rows of mGrid (or, with no
/// grid, the children of this object) out one under the other, mCellHeight apart, and scrolls the grid back to
/// the first row.
/// </summary>
public class MHCenterScrollView : MonoBehaviour
{
	public Transform mGrid;
	public float mCellHeight = 100f;

	public void RefreshCenterScrollView()
	{
		Transform grid = mGrid != null ? mGrid : transform;
		int row = 0;
		foreach (Transform child in grid)
		{
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			child.localPosition = new Vector3(0f, -row * mCellHeight, child.localPosition.z);
			row++;
		}
		if (mGrid != null)
		{
			mGrid.localPosition = new Vector3(mGrid.localPosition.x, 0f, mGrid.localPosition.z);
		}
	}
}
