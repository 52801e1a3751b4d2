/*
 * Loads each environment set into one TrackBuilder and checks its piece-type table: the count per
 * set, the intro kept out of regular rotation, and at least one type allowed both in rotation and
 * while fast travelling. Every piece type that a definition names as a pre, post, after-junction
 * or compound middle or end piece must itself be registered in that set.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class TrackBuilderTests
{
	[Fact]
	public void EachEnvironmentSetLoadsWithEveryReferenceRegistered()
	{
		PlayerLoop.Reset();
		TrackBuilder builder = new GameObject("TrackBuilder").AddComponent<TrackBuilder>();

		// Sets 6, 7 and 8 are given by number and the island set by its enum; each value is the
		// number of piece types that set must load.
		Dictionary<int, int> counts = new Dictionary<int, int> { { 6, 97 }, { 7, 23 }, { 8, 74 }, { (int)TrackEnvironment.kEnvironmentSetIsland, 67 } };
		foreach (KeyValuePair<int, int> set in counts)
		{
			// The same builder is reused, so each load has to replace the previous set's types, as
			// the per-set counts and EnvironmentSet checks show.
			builder.LoadEnvironmentSet(set.Key);
			Assert.Equal(set.Key, builder.CurrentEnvironmentSetId);
			Assert.Equal(set.Value, builder.PieceTypes.Count);
			// The intro waits for an explicit start; pieces that leave the flag unset stay in rotation.
			Assert.False(builder.PieceTypes[TrackPiece.PieceType.kTPStraightFlatIntro].AllowInRegularRotation);
			Assert.Contains(builder.PieceTypes.Values, d => d.AllowInRegularRotation && d.AllowWhenFastTravelling);
			foreach (TrackPieceTypeDefinition definition in builder.PieceTypes.Values)
			{
				Assert.Equal(set.Key, definition.EnvironmentSet);
				Assert.NotEmpty(definition.Variations);
				List<TrackPiece.PieceType> targets = new List<TrackPiece.PieceType>(definition.PrePieces);
				targets.AddRange(definition.PostPieces);
				targets.Add(definition.AfterJunctionPiece);
				targets.Add(definition.CompoundPieceMiddleType);
				targets.Add(definition.CompoundPieceEndType);
				foreach (TrackPiece.PieceType target in targets)
				{
					// The failure message names the definition and the piece type it refers to but
					// does not find.
					Assert.True(builder.PieceTypes.ContainsKey(target), definition.TrackType + " names " + target);
				}
			}
		}
	}
}
