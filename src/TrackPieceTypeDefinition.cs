using System.Collections.Generic;

/// <summary>
/// How a piece type takes part in the track: a plain piece, a part of a compound run, or one half of an
/// environment transition.
/// </summary>
public enum TrackPieceTypeCategory
{
	kTrackPieceCategoryNormal,
	kTrackPieceCategoryCompoundPieceStart,
	kTrackPieceCategoryCompoundPieceMiddle,
	kTrackPieceCategoryCompoundPieceEnd,
	kTrackPieceCategoryEnvironmentTransitionStart,
	kTrackPieceCategoryEnvironmentTransitionEnd,
}

/// <summary>
/// The island environment set and its three environments.
/// </summary>
public enum TrackEnvironment
{
	kEnvironmentIslandRoad			= 0,
	kEnvironmentIslandSand			= 1,
	kEnvironmentIslandGrass			= 2,
	kEnvironmentSetIsland			= 9,
}

public enum TrackDifficultyLevel
{
	kTrackDifficultyLevelEasy,
	kTrackDifficultyLevelMedium,
	kTrackDifficultyLevelHard,
}

/// <summary>
/// The environments of the Egypt set (environment set 8).
/// </summary>
public static class EN_SectionIndex
{
	public const int kVilleRuins		= 0;
	public const int kEgyptMuxue		= 1;
	public const int kEgyptLiving		= 2;
}

/// <summary>
/// One piece type of the track tables: where it may appear, which pieces may come before and after it,
/// and the assets (variations) that draw it.
/// </summary>
public class TrackPieceTypeDefinition
{
	public TrackPiece.PieceType TrackType;
	public TrackPieceTypeCategory TrackCategory;
	public int EnvironmentSet;
	public int Environment;
	public int DifficultyLevel;
	public float SelectionOdds					= 1f;
	public bool AllowInRegularRotation			= true;
	public bool AllowWhenFastTravelling			= true;
	public TrackPiece.PieceType AfterJunctionPiece;
	public TrackPiece.PieceType CompoundPieceMiddleType;
	public TrackPiece.PieceType CompoundPieceEndType;
	public int CompoundPieceMinMiddleCount;
	public int CompoundPieceMaxMiddleCount;

	public bool IsAnimated;
	public bool IsAttackingBaboon;
	public bool IsBoss;
	public bool IsBridge;
	public bool IsCoinBlock;
	public bool IsCurve;
	public bool IsEnemy;
	public bool IsGap;
	public bool IsJumpOver;
	public bool IsJunction;
	public bool IsLedgeLeft;
	public bool IsLedgeRight;
	public bool IsNarrow;
	public bool IsSlideUnder;
	public bool IsSlightLeft;
	public bool IsSlightRight;
	public bool IsStairs;
	public bool IsStumble;
	public bool IsTurnLeft;
	public bool IsTurnRight;

	public List<TrackPiece.PieceType> PrePieces	= new List<TrackPiece.PieceType>();
	public List<TrackPiece.PieceType> PostPieces	= new List<TrackPiece.PieceType>();
	/// <summary>
	/// The asset names that draw this piece, each with its variation index.
	/// </summary>
	public Dictionary<string, int> Variations	= new Dictionary<string, int>();

	public void AddVariation(string name, int index = 0)
	{
		Variations[name] = index;
	}
}
