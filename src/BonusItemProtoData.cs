/// <summary>
/// Shortest track distances between pickups of each kind, set by the HUD from the basic info table.
/// </summary>
public class BonusItemProtoData
{
	private static BonusItemProtoData mSharedInstance;

	public static BonusItemProtoData SharedInstance
	{
		get
		{
			if (mSharedInstance == null)
			{
				mSharedInstance = new BonusItemProtoData();
			}
			return mSharedInstance;
		}
	}

	public float MinDistanceBetweenBonusItems;
	public float MinDistanceBetweenCoinRuns;
	public float mMinDistanceBetweenAngelWingPiece;
	public float mMinDistanceBetweenDevilWingPiece;
}
