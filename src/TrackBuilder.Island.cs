/*
 * Fills the shared PieceTypes table with the catalogue of island track pieces, one
 * TrackPieceTypeDefinition per TrackPiece.PieceType value. The entries fall into road, sand and
 * grass sub-environments of the island set, followed by two tunnel transition pieces and an
 * environment-set junction. Each block creates a new definition, sets its category, environment,
 * difficulty, optional selection odds and feature flags, attaches one name string through
 * AddVariation, and may link other types through PrePieces, PostPieces or AfterJunctionPiece.
 * Those links are plain enum values, so they can name types registered later in the method, and
 * the road and grass transition pieces connect through sand pieces.
 */
using UnityEngine;
using System;

public partial class TrackBuilder : MonoBehaviour
    {
        /// <summary>
        /// Every TrackType key appears in exactly one block of this method, and PieceTypes.Add is
        /// always the last call of its block. Each block runs the same steps in the same order: new
        /// instance, category, environment set, sub-environment, difficulty, then odds, flags, one
        /// AddVariation call and any piece links before registration. A new block only has to
        /// follow that shape; the enum values it links to need not be registered yet.
        /// </summary>
        private void PopulateIslandPieceTypes()
        {
            // One local is reused for every block. Each block must begin with a fresh new
            // instance: the previous object is already stored in PieceTypes, so writing its fields
            // again without new would alter that registered entry instead of creating a separate
            // one.
            TrackPieceTypeDefinition definition = null;

            // Start piece for the island set: an Easy road-surface straight that sets no
            // SelectionOdds, so its odds stay at whatever TrackPieceTypeDefinition initialises
            // them to.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPStraightFlatIntro;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            // Cast to int because the field is an int; every block in this method writes this same
            // island set, while the Environment value on the next line is what separates road,
            // sand and grass pieces.
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            // Difficulty is also stored as an int. The blocks here use Easy, Medium and Hard; the
            // selection odds set further down are chosen separately and do not follow difficulty
            // strictly.
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            // Takes this piece out of regular rotation. The only other blocks that clear this flag
            // are the before-tunnel and after-tunnel transition definitions at the end of the
            // method.
            definition.AllowInRegularRotation = false;
            // Every AddVariation in this method passes 0 as the second argument, and every
            // definition receives exactly one variation, so each type maps to a single name
            // string.
            definition.AddVariation("bll_island_start_flat", 0);
            // Keyed by the enum value just assigned to TrackType. Other definitions refer to an
            // entry only by that enum value, not by object reference, which is why a block can
            // name a type registered further down.
            PieceTypes.Add(definition.TrackType, definition);
            
            // Medium road curve that combines a slight left bend with a slide-under obstacle. Its
            // 0.7 odds sit below the 1.0 given to the two plain Easy road curves that follow it.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadCurveLeftExA;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            // Relative selection weight. The values used in this method are 0, 0.6, 0.7 and 1.0;
            // blocks that never assign it keep the class default.
            definition.SelectionOdds = 0.7f;
            definition.IsSlightLeft = true;
            definition.IsSlideUnder = true;
            definition.AddVariation("bll_island_road_curve_left_a_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy plain slight-left curve: full 1.0 odds and no obstacle flags. Together with
            // kTPIslandRoadCurveRightA below, it forms the road's unobstructed pair of curves.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadCurveLeftB;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.IsSlightLeft = true;
            definition.AddVariation("bll_island_road_curve_left_b", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy plain slight-right curve with 1.0 odds, the mirror of kTPIslandRoadCurveLeftB
            // with no obstacle flags.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadCurveRightA;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.IsSlightRight = true;
            definition.AddVariation("bll_island_road_curve_right_a", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Medium slight-right curve that also sets IsLedgeRight. Its obstacle is a right
            // ledge, whereas the left Ex curve above carries a slide-under.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadCurveRightExB;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsSlightRight = true;
            definition.IsLedgeRight = true;
            definition.AddVariation("bll_island_road_curve_right_b_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Road gap piece with IsGap, IsJumpOver and IsCoinBlock all set. That three-flag
            // combination appears only here, on kTPIslandBridgeStaightEx and on
            // kTPIslandGrassDuanyaEx.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadDuanyaEx;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.IsGap = true;
            definition.IsJumpOver = true;
            definition.IsCoinBlock = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.AddVariation("bll_island_road_duanya_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy hard left turn with only IsTurnLeft set. No SelectionOdds is assigned, so it
            // keeps the default; the same holds for every hard-turn block in this method, on road,
            // bridge, sand and grass.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadHardLeft;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.IsTurnLeft = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AddVariation("bll_island_road_hard_left", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Road hard right turn; identical to the left turn above apart from IsTurnRight and
            // the asset name.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadHardRight;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.IsTurnRight = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AddVariation("bll_island_road_hard_right", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Medium step piece flagged both IsBridge and IsLedgeRight. It is a single definition
            // with no PostPieces, unlike the sand and grass step sequences further down, which
            // chain several step types.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadStepEx;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsBridge = true;
            definition.IsLedgeRight = true;
            definition.AddVariation("bll_island_road_step_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Head of a three-piece road straight sequence with 1.0 odds. Its follow-ups are
            // registered in the next two blocks with zero odds. kTPIslandRoadT also names this
            // type as its AfterJunctionPiece.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadStraightA01;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.AddVariation("bll_island_road_straight_a_01", 0);
            // PostPieces keeps the order of these Add calls: A02 first, then A03. Both are only
            // enum values at this point and are registered just below.
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandRoadStraightA02);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandRoadStraightA03);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Zero odds; within this method, this type appears only as a PostPieces entry of
            // kTPIslandRoadStraightA01.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadStraightA02;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.AddVariation("bll_island_road_straight_a_02", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Zero odds as well, and it is likewise referenced only from
            // kTPIslandRoadStraightA01's PostPieces, as the second follow-up.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadStraightA03;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.AddVariation("bll_island_road_straight_a_03", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Medium straight with a slide-under obstacle and 0.7 odds; a standalone piece with no
            // pre or post links.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadStraightExC;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsSlideUnder = true;
            definition.AddVariation("bll_island_road_straight_c_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy plain road straight. Its asset name is also passed by the road exit, road
            // entrance and after-tunnel exit definitions, so those four types share one name
            // string while keeping separate categories and flags.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadStraightSS;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.AddVariation("bll_island_road_straight_ss", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Hard piece with a left ledge and IsAnimated. These two flags are set together only
            // here and on kTPIslandGrassSuishiEx, which also has the same difficulty and odds.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadSuishiEx;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.IsLedgeLeft = true;
            definition.IsAnimated = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelHard;
            definition.SelectionOdds = 0.7f;
            definition.AddVariation("bll_island_road_suishi_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Road T-junction: both turn flags plus IsJunction. It has 1.0 odds even though it is
            // Medium, and its AfterJunctionPiece is kTPIslandRoadStraightA01, which in turn lists
            // A02 and A03 as its PostPieces.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadT;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.IsTurnLeft = true;
            definition.IsTurnRight = true;
            definition.IsJunction = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 1.0f;
            // Every junction definition in this method sets this to false: the road T, bridge T,
            // sand T, grass T and the environment-set junction.
            definition.AllowWhenFastTravelling = false;
            definition.AfterJunctionPiece = TrackPiece.PieceType.kTPIslandRoadStraightA01;
            definition.AddVariation("bll_island_road_t", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Hard left-ledge piece with 0.7 odds. The right variant in the next block differs
            // only in the ledge side and the asset, and the grass zhai pair further down repeats
            // the same pattern.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadZhaiLeft;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelHard;
            definition.SelectionOdds = 0.7f;
            definition.IsLedgeLeft = true;
            definition.AddVariation("bll_island_road_zhai_left", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Hard right-ledge counterpart of kTPIslandRoadZhaiLeft.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadZhaiRight;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelHard;
            definition.SelectionOdds = 0.7f;
            definition.IsLedgeRight = true;
            definition.AddVariation("bll_island_road_zhai_right", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Bridge hard turns are registered in the road sub-environment,
            // kEnvironmentIslandRoad; there is no separate bridge environment. Their flags match
            // the road hard turns exactly, and no odds are set.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandBridgeHardLeft;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.IsTurnLeft = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AddVariation("bll_island_bridge_hard_left", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Bridge hard right turn, again in the road sub-environment with default odds.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandBridgeHardRight;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.IsTurnRight = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AddVariation("bll_island_bridge_hard_right", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Bridge gap piece carrying the same gap, jump-over and coin-block flags as the road
            // gap. kTPIslandBridgeT names it as its AfterJunctionPiece, so the type linked after
            // that junction is itself a gap.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandBridgeStaightEx;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.IsGap = true;
            definition.IsJumpOver = true;
            definition.IsCoinBlock = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.AddVariation("bll_island_bridge_straight_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            definition = new TrackPieceTypeDefinition();
            // Bridge T-junction in the road sub-environment. Its flags and odds match
            // kTPIslandRoadT, and only the AfterJunctionPiece and asset differ.
            definition.TrackType = TrackPiece.PieceType.kTPIslandBridgeT;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.IsTurnLeft = true;
            definition.IsTurnRight = true;
            definition.IsJunction = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 1.0f;
            definition.AllowWhenFastTravelling = false;
            definition.AfterJunctionPiece = TrackPiece.PieceType.kTPIslandBridgeStaightEx;
            definition.AddVariation("bll_island_bridge_t", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Ends the road stretch with the EnvironmentTransitionEnd category. Its single
            // PostPieces entry is the sand-environment kTPIslandSandEntrance, which links road
            // into sand. No SelectionOdds is set.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadExit;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionEnd;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AddVariation("bll_island_road_straight_ss", 0);
            // kTPIslandSandEntrance is referenced nowhere else in this method, and its own
            // definition has zero odds.
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandSandEntrance);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Road EnvironmentTransitionStart. Its PrePieces names kTPIslandSandExit, so the sand
            // exit sits ahead of the road entrance. This is the reverse direction of the road
            // exit's link to the sand entrance.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandRoadEntrance;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionStart;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandSandExit);
            definition.AddVariation("bll_island_road_straight_ss", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // First sand-environment piece. Every definition from here up to the grass exit block
            // uses kEnvironmentIslandSand, and so do the before-tunnel piece and the
            // environment-set junction at the end.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandCurveLeft;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.IsSlightLeft = true;
            definition.AddVariation("bll_island_sand_curve_left", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Medium slight-right sand curve flagged IsEnemy with 0.7 odds. The sand left curve
            // above carries no enemy flag, so the two sand curves are not mirrors.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandCurveRightZaw;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsSlightRight = true;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_sand_curve_right_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Sand hard left turn; like every hard turn here it leaves SelectionOdds at the
            // default.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandHardLeft;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.IsTurnLeft = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AddVariation("bll_island_sand_hard_left", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Sand hard right turn, matching the left one apart from direction and asset.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandHardRight;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.IsTurnRight = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AddVariation("bll_island_sand_hard_right", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Head of the five-piece sand step sequence. Its 0.6 odds are the only 0.6 value in
            // this method. The head is Medium, while the four follow-ups registered right after it
            // are all Easy and have zero odds.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStep01;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.6f;
            definition.IsBridge = true;
            definition.AddVariation("bll_island_sand_step_01", 0);
            // The entries keep the order 02, Zaw03, 04, 05. Within the sequence, only Step01 and
            // Step05 carry IsBridge, and only Zaw03 carries IsEnemy.
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandSandStep02);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandSandStepZaw03);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandSandStep04);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandSandStep05);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Zero odds; the only place this type is named is Step01's PostPieces list.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStep02;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.AddVariation("bll_island_sand_step_02", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Enemy piece inside the sand step sequence; Easy with zero odds, and referenced only
            // from Step01's PostPieces.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStepZaw03;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_sand_step_03_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Zero-odds follow-up in the sand step sequence with no flags of its own.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStep04;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.AddVariation("bll_island_sand_step_04", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Last piece of the sand step sequence. It repeats the IsBridge flag of the head, so
            // the sequence both starts and ends on a bridge piece.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStep05;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.IsBridge = true;
            definition.AddVariation("bll_island_sand_step_05", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy plain sand straight with 1.0 odds. Several definitions name it: the grass
            // exit's PostPieces, the AfterJunctionPiece of both the sand T and the environment-set
            // junction, and that junction's PrePieces. The before-tunnel piece also reuses its
            // asset name.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStraightA;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.AddVariation("bll_island_sand_straight_a", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            definition = new TrackPieceTypeDefinition();
            // Medium enemy sand straight with 0.7 odds and no links.
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStraightZawB;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_sand_straight_b_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Hard piece with ledges on both sides; it is the only definition in this method that
            // sets both IsLedgeLeft and IsLedgeRight.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStraightExC;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.IsLedgeLeft = true;
            definition.IsLedgeRight = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelHard;
            definition.SelectionOdds = 0.7f;
            definition.AddVariation("bll_island_sand_straight_c_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Head of a two-piece sand straight: 1.0 odds and Easy. Its one PostPieces entry is
            // the enemy piece registered next.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStraightD01;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.AddVariation("bll_island_sand_straight_d_01", 0);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandSandStraightZawD02);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Medium and IsEnemy, but with zero odds. It is referenced only from
            // kTPIslandSandStraightD01's PostPieces.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandStraightZawD02;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.0f;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_sand_straight_d_02_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Sand T-junction with both turn flags, IsJunction and 1.0 odds. Its
            // AfterJunctionPiece is kTPIslandSandStraightA.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandExT;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.IsTurnLeft = true;
            definition.IsTurnRight = true;
            definition.IsJunction = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 1.0f;
            definition.AllowWhenFastTravelling = false;
            definition.AfterJunctionPiece = TrackPiece.PieceType.kTPIslandSandStraightA;
            definition.AddVariation("bll_island_sand_t_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Named as an exit, but it has the Normal category and zero odds. The road entrance
            // and the grass entrance both list it in their PrePieces, and those are its only
            // references here.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandExit;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.AddVariation("bll_island_sand_xianjie_b", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Normal category with zero odds. Its only reference is the PostPieces entry of
            // kTPIslandRoadExit, which ties the sand entry asset to the road side.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandSandEntrance;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.AddVariation("bll_island_sand_xianjie_a", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Grass EnvironmentTransitionEnd with an explicit 1.0 odds value, while the road
            // transition pair leave their odds at the default. Its PostPieces entry is
            // kTPIslandSandStraightA, so grass, like road, links out into a sand piece.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassExit;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionEnd;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.AddVariation("bll_island_sand_xianjie_c", 0);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandSandStraightA);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Grass EnvironmentTransitionStart. Its pre-piece, kTPIslandSandExit, is the same one
            // the road entrance uses, and its asset name is the same as that of
            // kTPIslandGrassStraightD.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassEntrance;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionStart;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandSandExit);
            definition.AddVariation("bll_island_grass_straight_d", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Medium enemy slight-left curve with 0.7 odds. It is one of two grass definitions
            // that carry a run of PrePieces.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassCurveZawLeft;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsSlightLeft = true;
            definition.IsEnemy = true;
            // Four identical calls, so PrePieces ends up naming kTPIslandGrassStraightD four times
            // in a row. Every other PrePieces list in this method holds one entry, except
            // kTPIslandGrassHardRight, which repeats these same four.
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightD);
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightD);
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightD);
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightD);
            definition.AddVariation("bll_island_grass_curve_left_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Matches the left enemy curve in flags, difficulty and odds, but has no PrePieces.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassCurveZawRight;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsSlightRight = true;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_grass_curve_right_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Grass gap piece with the shared gap, jump-over and coin-block flags and 0.7 odds.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassDuanyaEx;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.IsGap = true;
            definition.IsJumpOver = true;
            definition.IsCoinBlock = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.AddVariation("bll_island_grass_duanya_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy hard-left turn flagged IsEnemy. It is the only hard turn in this method with an
            // enemy flag, and, like the others, it keeps the default odds.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassZawHardLeft;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.IsTurnLeft = true;
            definition.IsEnemy = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AddVariation("bll_island_grass_hard_left_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy hard-right turn without an enemy flag. It carries the same four
            // kTPIslandGrassStraightD PrePieces as the left enemy curve, while its left
            // counterpart above has none.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassHardRight;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.IsTurnRight = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightD);
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightD);
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightD);
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightD);
            definition.AddVariation("bll_island_grass_hard_right", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Head of the three-piece grass step sequence: Medium, 0.7 odds and IsBridge. Its
            // follow-ups are a slide-under piece and a second bridge piece, both Medium with zero
            // odds. In the sand sequence, by contrast, the follow-ups are Easy.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStep01;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsBridge = true;
            definition.AddVariation("bll_island_grass_step_01", 0);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandGrassStepEx02);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandGrassStep03);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Middle of the grass step sequence. It is the only piece in that sequence with
            // IsSlideUnder, and it is referenced only from Step01's PostPieces.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStepEx02;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.0f;
            definition.IsSlideUnder = true;
            definition.AddVariation("bll_island_grass_step_02_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Closing bridge piece of the grass step sequence, so the sequence begins and ends
            // with IsBridge.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStep03;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.0f;
            definition.IsBridge = true;
            definition.AddVariation("bll_island_grass_step_03", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Head of a four-piece grass straight with 1.0 odds. Its PostPieces alternate between
            // enemy and plain pieces (ZawA02, A03, ZawA04). The enemy follow-ups are Medium, the
            // plain one is Easy, and all three have zero odds.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStraightA01;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.AddVariation("bll_island_grass_straight_a_01", 0);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightZawA02);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightA03);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightZawA04);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Medium enemy follow-up with zero odds; named only in kTPIslandGrassStraightA01's
            // PostPieces.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStraightZawA02;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.0f;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_grass_straight_a_02_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy plain follow-up between the two enemy pieces of the grass A sequence.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStraightA03;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.AddVariation("bll_island_grass_straight_a_03", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Last follow-up of the grass A sequence; Medium, enemy, zero odds.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStraightZawA04;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.0f;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_grass_straight_a_04_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Medium enemy straight with 0.7 odds and no links.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStraightZawC;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_grass_straight_c_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy plain grass straight with 1.0 odds. It is the piece repeated in the PrePieces
            // of the two grass turns above and the AfterJunctionPiece of kTPIslandGrassZawT, and
            // its asset name matches that of kTPIslandGrassEntrance.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStraightD;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 1.0f;
            definition.AddVariation("bll_island_grass_straight_d", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Head of the grass E sequence. Unlike the other sequence heads, it is itself an enemy
            // piece (Medium, 0.7 odds), and its two PostPieces follow-ups have zero odds.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStraightZawE02;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.7f;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_grass_straight_e_02_zaw", 0);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightE03);
            definition.PostPieces.Add(TrackPiece.PieceType.kTPIslandGrassStraightZawE04);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Easy plain follow-up in the E sequence, referenced only from ZawE02's PostPieces.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStraightE03;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.SelectionOdds = 0.0f;
            definition.AddVariation("bll_island_grass_straight_e_03", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Last E follow-up: Medium, enemy, zero odds.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassStraightZawE04;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 0.0f;
            definition.IsEnemy = true;
            definition.AddVariation("bll_island_grass_straight_e_04_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Grass counterpart of the animated left-ledge road piece; the two differ only in
            // environment and asset.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassSuishiEx;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.IsLedgeLeft = true;
            definition.IsAnimated = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelHard;
            definition.SelectionOdds = 0.7f;
            definition.AddVariation("bll_island_grass_suishi_ex", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Grass T-junction. It is the only junction in this method that is also flagged
            // IsEnemy, and its AfterJunctionPiece is kTPIslandGrassStraightD.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassZawT;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.IsTurnLeft = true;
            definition.IsTurnRight = true;
            definition.IsJunction = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.SelectionOdds = 1.0f;
            definition.IsEnemy = true;
            definition.AllowWhenFastTravelling = false;
            definition.AfterJunctionPiece = TrackPiece.PieceType.kTPIslandGrassStraightD;
            definition.AddVariation("bll_island_grass_t_zaw", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Hard left-ledge grass piece with 0.7 odds, mirrored by the right variant in the next
            // block.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassZhaiLeft;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.IsLedgeLeft = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelHard;
            definition.SelectionOdds = 0.7f;
            definition.AddVariation("bll_island_grass_zhai_left", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Hard right-ledge counterpart of kTPIslandGrassZhaiLeft.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPIslandGrassZhaiRight;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandGrass;
            definition.IsLedgeRight = true;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelHard;
            definition.SelectionOdds = 0.7f;
            definition.AddVariation("bll_island_grass_zhai_right", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Before-tunnel transition piece in the sand sub-environment. It is out of regular
            // rotation and has no odds set. It reuses the kTPIslandSandStraightA asset name, so
            // both types carry the same name string under different keys.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPBeforeTunnelTransitionEntrance;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AllowInRegularRotation = false;
            definition.AddVariation("bll_island_sand_straight_a", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // After-tunnel transition piece. Unlike the before-tunnel piece, it sits in the road
            // sub-environment, and it reuses the asset name of kTPIslandRoadStraightSS.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPAfterTunnelTransitionExit;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandRoad;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelEasy;
            definition.AllowInRegularRotation = false;
            definition.AddVariation("bll_island_road_straight_ss", 0);
            PieceTypes.Add(definition.TrackType, definition);
            
            // Environment-set junction in the sand sub-environment, using the sand-to-tunnel T
            // asset. It is Medium with no SelectionOdds set, and it names kTPIslandSandStraightA
            // both as its single PrePieces entry and as its AfterJunctionPiece.
            definition = new TrackPieceTypeDefinition();
            definition.TrackType = TrackPiece.PieceType.kTPEnvSetJunction;
            definition.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
            definition.EnvironmentSet = (int)TrackEnvironment.kEnvironmentSetIsland;
            definition.Environment = (int)TrackEnvironment.kEnvironmentIslandSand;
            definition.DifficultyLevel = (int)TrackDifficultyLevel.kTrackDifficultyLevelMedium;
            definition.IsTurnLeft = true;
            definition.IsTurnRight = true;
            definition.IsJunction = true;
            definition.AfterJunctionPiece = TrackPiece.PieceType.kTPIslandSandStraightA;
            definition.AllowWhenFastTravelling = false;
            definition.AddVariation("bll_island_sand_totunnel_t", 0);
            definition.PrePieces.Add(TrackPiece.PieceType.kTPIslandSandStraightA);
            PieceTypes.Add(definition.TrackType, definition);
        }
    }
