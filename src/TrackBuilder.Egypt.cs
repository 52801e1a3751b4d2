/*
 * Registers the track piece types of environment set 8 in the PieceTypes table, one
 * TrackPieceTypeDefinition stored under each TrackPiece.PieceType key. The pieces fall into three
 * environments: kVilleRuins, kEgyptMuxue and kEgyptLiving. Each definition carries a difficulty,
 * selection odds, turn and hazard flags, and one asset name passed to AddVariation. Some
 * definitions also link to other types through PrePieces, PostPieces or AfterJunctionPiece. A link
 * is only a PieceType value, so a piece can name a type registered later in the method, and every
 * type linked here also gets its own definition here. The transition and exit pieces trace a
 * circuit: ruins lead into Muxue, Muxue's exit precedes both the ruins and Living entrances, and
 * the Living pond leads back to a ruins straight.
 */
using UnityEngine;


/// <summary>
///  Assemble's level geometry from pieces in game memory
/// </summary>
public partial class TrackBuilder : MonoBehaviour
{
    /// <summary>
    /// Every block repeats one pattern. It creates a fresh TrackPieceTypeDefinition and sets
    /// TrackType first. It then fills in category, environment, difficulty, odds and flags, adds
    /// one asset name, adds any links, and stores the result in PieceTypes under its TrackType.
    /// PieceTypes must be non-null before the call, since the first Add dereferences it. If
    /// PieceTypes is a Dictionary, a second run against the same table throws on the first repeated
    /// key, so a repeat run needs a cleared table.
    /// </summary>
    private void PopulateEgyptPieceTypes()
    {
        // One local is reused for every block, and each block gives it a new instance before
        // touching any property, so no flag set on one piece carries into the next. The type is a
        // reference type, as the null initialiser shows. Skipping the new instance would therefore
        // store the same object under several keys, and later property writes would change every
        // one of those entries.
        TrackPieceTypeDefinition pieceDef = null;

        pieceDef = new TrackPieceTypeDefinition();
        // TrackType is both the identity of the piece and the key used by the Add at the end of
        // the block, so it has to be set before that call.
        pieceDef.TrackType = TrackPiece.PieceType.kTPStraightFlatIntro;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        // Every definition in this method sets EnvironmentSet to 8. The Environment value then
        // splits the set into ruins, Muxue and Living pieces, and the transition and exit pieces
        // mark where one Environment hands over to the next.
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        // Only three pieces here set AllowInRegularRotation to false: this intro piece and the two
        // tunnel transition pieces near the end. None of the three sets SelectionOdds, so each
        // keeps whatever default TrackPieceTypeDefinition gives it.
        pieceDef.AllowInRegularRotation = false;
        // Each block adds exactly one asset name. Several types share an asset:
        // bll_egypt_wild_straight_a backs WildStraightA, WildExit, WildEntrance and
        // AfterTunnelTransitionExit. Those types differ only in category, environment, flags and
        // links.
        pieceDef.AddVariation("bll_egypt_start_flat");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[4]░░░░  (bll_egypt_wild_straight_a)
        pieceDef = new TrackPieceTypeDefinition();
        // The plain ruins straights A, B and C sit at difficulty 0 with SelectionOdds 1.0, and
        // each is followed by a zaw twin of the same letter.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildStraightA;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AddVariation("bll_egypt_wild_straight_a");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        // Each zaw twin reuses its straight's asset name with a _zaw suffix and differs in three
        // settings. IsEnemy is true, DifficultyLevel rises from 0 to 1, and SelectionOdds falls
        // from 1.0 to 0.7; B and C below repeat exactly this pairing.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildZawStraightA;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsEnemy = true;
        pieceDef.AddVariation("bll_egypt_wild_straight_a_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[4]░░  (bll_egypt_wild_straight_b)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildStraightB;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AddVariation("bll_egypt_wild_straight_b");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildZawStraightB;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsEnemy = true;
        pieceDef.AddVariation("bll_egypt_wild_straight_b_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░▓▓▓[4]░  (bll_egypt_wild_straight_c)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildStraightC;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AddVariation("bll_egypt_wild_straight_c");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildZawStraightC;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsEnemy = true;
        pieceDef.AddVariation("bll_egypt_wild_straight_c_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        // StraightD has no plain or zaw twin. It is a single slide-under piece at difficulty 1 and
        // odds 0.7, and its asset name carries the _ex suffix.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildStraightD;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f; 
        pieceDef.IsSlideUnder = true;
        pieceDef.AddVariation("bll_egypt_wild_straight_d_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[4] (bll_egypt_wild_straight_e)
        pieceDef = new TrackPieceTypeDefinition();
        // StraightE is a plain difficulty 0 straight with full odds 1.0 and no hazard flag, like
        // the A to C straights without their twins.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildStraightE;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AddVariation("bll_egypt_wild_straight_e");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░g[4] (bll_egypt_wild_straight_f)
        pieceDef = new TrackPieceTypeDefinition();
        // StraightF is the only ruins straight that sets both IsBridge and IsSlideUnder. Like the
        // other hazard straights, it uses difficulty 1 and odds 0.7.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildStraightF;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsBridge = true;
        pieceDef.IsSlideUnder = true;
        pieceDef.AddVariation("bll_egypt_wild_straight_f");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░▓[3]▓      (bll_egypt_wild_hard_left)
        pieceDef = new TrackPieceTypeDefinition();
        // The ruins hard turns set no SelectionOdds, so their odds come from the
        // TrackPieceTypeDefinition default. The step hard turns further down set 0.0f explicitly,
        // so the two groups do not share a value to tune.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildHardLeft;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.IsTurnLeft = true;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_wild_hard_left");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ▓▓▓[3]░░      (bll_egypt_wild_hard_right)
        pieceDef = new TrackPieceTypeDefinition();
        // This mirrors the hard left, with IsTurnRight in place of IsTurnLeft and the same
        // difficulty 0 and default odds.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildHardRight;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.IsTurnRight = true;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_wild_hard_right");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[3->]      (bll_egypt_wild_slight_left_a)
        pieceDef = new TrackPieceTypeDefinition();
        // The slight-left pair is chained. A has odds 1.0 and names B in its PostPieces, while B
        // has odds 0.0f. With zero odds of its own, B depends on that PostPieces entry to be
        // placed.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildSlightLeftA;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.IsSlightLeft = true;
        pieceDef.AddVariation("bll_egypt_wild_slight_left_a");
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptWildSlightLeftB);
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[3->]      (bll_egypt_wild_slight_left_b)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildSlightLeftB;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        // The follow-on piece is the harder half of the pair: difficulty 1 with IsSlideUnder,
        // against A's difficulty 0 with no hazard flag.
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.0f;
        pieceDef.IsSlightLeft = true;
        pieceDef.IsSlideUnder = true;
        pieceDef.AddVariation("bll_egypt_wild_slight_left_b_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[1<-]       (bll_egypt_wild_slight_right_a)
        pieceDef = new TrackPieceTypeDefinition();
        // The slight-right pair runs the other way round. A is the hazard piece, at difficulty 1
        // with IsStumble and IsJumpOver and odds 0.7. The B piece it names in PostPieces is a
        // plain difficulty 0 piece with odds 0.0f.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildSlightRightA;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsSlightRight = true;
        pieceDef.IsStumble = true;
        pieceDef.IsJumpOver = true;
        pieceDef.AddVariation("bll_egypt_wild_slight_right_a_ex");
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptWildSlightRightB);
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[1<-]       (bll_egypt_wild_slight_right_b)     
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildSlightRightB;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0.0f;
        pieceDef.IsSlightRight = true;
        pieceDef.AddVariation("bll_egypt_wild_slight_right_b");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[4]▓      (bll_egypt_step_up)
        pieceDef = new TrackPieceTypeDefinition();
        // StepUp is the only step piece with non-zero SelectionOdds (0.6). Every other step type
        // here is registered with odds 0, so the PostPieces list below is what connects the step
        // pieces to the track. StepUp is flagged IsBridge, as is StepDown, which closes that list.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepUp;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.6f;
        pieceDef.IsBridge = true;
        pieceDef.AddVariation("bll_egypt_step_up");

        // The list covers all six step straights and zaw twins, both step hard turns, all six step
        // curves, StepDuanya and StepSuishi, and ends with StepDown. Entries keep the order in
        // which they are added.
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepStraightA);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepZawStraightB);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepStraightC);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepHardLeft);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgypeStepCurveLeft01);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgypeStepZawCurveLeft02);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgypeStepCurveLeft03);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepHardRight);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepStraightA);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepStraightB);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepZawStraightC);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepDuanya);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgypeStepCurveRight01);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgypeStepZawCurveRight02);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgypeStepCurveRight03);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepSuishi);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepZawStraightA);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepStraightB);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptStepDown);

        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        // StepDown is a bridge piece like StepUp, but at difficulty 0 and odds 0.0f. In this
        // method it is named only as the last entry of StepUp's PostPieces.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepDown;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0.0f;
        pieceDef.IsBridge = true;
        pieceDef.AddVariation("bll_egypt_step_down");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░░░        (bll_egypt_step_duanya_ex) 
        pieceDef = new TrackPieceTypeDefinition();
        // StepDuanya carries the same IsGap, IsJumpOver and IsCoinBlock flags as the Muxue keng
        // piece. With odds 0.0f, it is named only in StepUp's PostPieces, while the keng piece has
        // its own 0.7 odds.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepDuanya;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.IsGap = true;
        pieceDef.IsJumpOver = true;
        pieceDef.IsCoinBlock = true;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.0f;
        pieceDef.AddVariation("bll_egypt_step_duanya_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░▓[3]▓      (bll_egypt_step_hard_left) 
        pieceDef = new TrackPieceTypeDefinition();
        // The step hard turns match the ruins hard turns in shape flags and difficulty 0. They set
        // SelectionOdds to 0.0f instead of leaving the default, so StepUp's PostPieces is their
        // only link here.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepHardLeft;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.IsTurnLeft = true;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0.0f;
        pieceDef.AddVariation("bll_egypt_step_hard_left");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ▓▓▓[3]░░      (bll_egypt_step_hard_right)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepHardRight;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.IsTurnRight = true;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0.0f;
        pieceDef.AddVariation("bll_egypt_step_hard_right");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[4]░░     (bll_egypt_step_straight_a)
        pieceDef = new TrackPieceTypeDefinition();
        // The step straights mirror the ruins straights A to C: each plain piece at difficulty 0
        // is followed by a zaw twin that adds IsEnemy and difficulty 1. Every one of them has
        // SelectionOdds 0f.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepStraightA;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.AddVariation("bll_egypt_step_straight_a");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepZawStraightA;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsEnemy = true;
        pieceDef.AddVariation("bll_egypt_step_straight_a_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[4]░░     (bll_egypt_step_straight_b)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepStraightB;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.AddVariation("bll_egypt_step_straight_b");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepZawStraightB;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsEnemy = true;
        pieceDef.AddVariation("bll_egypt_step_straight_b_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░▓▓▓[4]░░     (bll_egypt_step_straight_c)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepStraightC;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.AddVariation("bll_egypt_step_straight_c");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepZawStraightC;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsEnemy = true;
        pieceDef.AddVariation("bll_egypt_step_straight_c_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░▓[4]▓        (bll_egypt_step_suishi_ex)
        pieceDef = new TrackPieceTypeDefinition();
        // Suishi is the only piece in this method at DifficultyLevel 2. It combines IsLedgeLeft
        // with IsAnimated and, like the other step pieces, has odds 0f.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptStepSuishi;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.IsLedgeLeft = true;
        pieceDef.IsAnimated = true;
        pieceDef.DifficultyLevel = 2;
        pieceDef.SelectionOdds = 0f;
        pieceDef.AddVariation("bll_egypt_step_suishi_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[3->]       (bll_egypt_step_curve_left01)   
        pieceDef = new TrackPieceTypeDefinition();
        // The curve-left pieces are numbered 01 to 03, all at difficulty 0 and odds 0f. The middle
        // one is the zaw variant and sets IsEnemy, yet unlike the zaw straights it keeps
        // difficulty 0.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgypeStepCurveLeft01;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsSlightLeft = true;
        pieceDef.AddVariation("bll_egypt_step_curve_left01");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[3->]       (bll_egypt_step_curve_left02_zaw)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgypeStepZawCurveLeft02;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsEnemy = true;
        pieceDef.IsSlightLeft = true;
        pieceDef.AddVariation("bll_egypt_step_curve_left02_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[3->]       (bll_egypt_step_curve_left03)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgypeStepCurveLeft03;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsSlightLeft = true;
        pieceDef.AddVariation("bll_egypt_step_curve_left03");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓░[3->] (bll_egypt_step_curve_right01)
        pieceDef = new TrackPieceTypeDefinition();
        // The curve-right trio repeats the curve-left layout field for field: numbered 01 to 03,
        // difficulty 0 and odds 0f, with only the zaw middle piece setting IsEnemy.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgypeStepCurveRight01;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsSlightLeft = true;
        pieceDef.AddVariation("bll_egypt_step_curve_right01");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[3->] (bll_egypt_step_curve_right02_zaw)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgypeStepZawCurveRight02;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsEnemy = true;
        pieceDef.IsSlightLeft = true;
        pieceDef.AddVariation("bll_egypt_step_curve_right02_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[3->] (bll_egypt_step_curve_right03)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgypeStepCurveRight03;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsSlightLeft = true;
        pieceDef.AddVariation("bll_egypt_step_curve_right03");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // Junction ▓▓▓▓▓▓   (bll_egypt_wild_t)
        pieceDef = new TrackPieceTypeDefinition();
        // All four junctions in this method (WildT, MuxueT, LivingT and EnvSetJunction) set both
        // turn flags and IsJunction, turn AllowWhenFastTravelling off and name an
        // AfterJunctionPiece. For WildT that follow-on is the plain WildStraightC, a difficulty 0
        // straight with odds 1.0.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildT;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.IsTurnLeft = true;
        pieceDef.IsTurnRight = true;
        pieceDef.IsJunction = true;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AllowWhenFastTravelling = false;
        pieceDef.AfterJunctionPiece = TrackPiece.PieceType.kTPEgyptWildStraightC;
        pieceDef.AddVariation("bll_egypt_wild_t");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        // WildExit reuses the WildStraightA asset. It differs from that straight in its
        // kTrackPieceCategoryEnvironmentTransitionEnd category and in its PostPieces list. The
        // list names the two Muxue entrance pieces and MuxueStraightA, the links from ruins track
        // into Muxue.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildExit;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionEnd;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_wild_straight_a");
        pieceDef.PostPieces.Add(TrackPiece.PieceType.KTPEgyptMuxueEntrance01);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.KTPEgyptMuxueEntrance02);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptMuxueStraightA);
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        // WildEntrance is the ruins side of the return link. It uses the same WildStraightA asset,
        // the kTrackPieceCategoryEnvironmentTransitionStart category and IsBridge, and it names
        // KTPEgyptMuxueExit in PrePieces.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptWildEntrance;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionStart;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.IsBridge = true;
        pieceDef.PrePieces.Add(TrackPiece.PieceType.KTPEgyptMuxueExit);
        pieceDef.AddVariation("bll_egypt_wild_straight_a");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ============================================== Muxue
        // █░░░[1<]           (bll_egypt_muxue_exit)
        pieceDef = new TrackPieceTypeDefinition();
        // MuxueExit keeps the normal category with odds 0f. It is named in PrePieces by both
        // WildEntrance and LivingSand, so Muxue has two outgoing links, one to ruins and one to
        // Living.
        pieceDef.TrackType = TrackPiece.PieceType.KTPEgyptMuxueExit;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsStairs = true;
        pieceDef.IsCoinBlock = true;
        pieceDef.AddVariation("bll_egypt_muxue_exit");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ▓█░░[1<]
        pieceDef = new TrackPieceTypeDefinition();
        // Both Muxue entrance pieces, like the exit, are stair pieces with IsCoinBlock at
        // difficulty 0 and odds 0f. WildExit's PostPieces is the only place in this method that
        // names them.
        pieceDef.TrackType = TrackPiece.PieceType.KTPEgyptMuxueEntrance01;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsStairs = true;
        pieceDef.IsCoinBlock = true;
        pieceDef.AddVariation("bll_egypt_muxue_entrance01");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▆░[1<]            (bll_egypt_muxue_entrance02)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.KTPEgyptMuxueEntrance02;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.IsStairs = true;
        pieceDef.IsCoinBlock = true;
        pieceDef.AddVariation("bll_egypt_muxue_entrance02");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[1<-]    (bll_egypt_muxue_hard_left)
        pieceDef = new TrackPieceTypeDefinition();
        // The Muxue hard turns follow the ruins hard turns: difficulty 0, one turn flag each and
        // no SelectionOdds, so their odds are the class default.
        pieceDef.TrackType = TrackPiece.PieceType.KTPEgyptMuxueHardLeft;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.IsTurnLeft = true;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_muxue_hard_left");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ▓█░░[1<]    (bll_egypt_muxue_hard_right)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.KTPEgyptMuxueHardRight;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.IsTurnRight = true;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_muxue_hard_right");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░█░░[1<]  (bll_egypt_muxue_keng_ex)  
        pieceDef = new TrackPieceTypeDefinition();
        // The keng piece carries the gap, jump-over and coin-block flags at difficulty 1 with its
        // own odds of 0.7. It is therefore the Muxue hazard that does not depend on any link to be
        // placed.
        pieceDef.TrackType = TrackPiece.PieceType.KTPEgyptMuxueKeng;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.IsGap = true;
        pieceDef.IsJumpOver = true;
        pieceDef.IsCoinBlock = true;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.AddVariation("bll_egypt_muxue_keng_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[1<]  (bll_egypt_muxue_shuidao_ex)
        pieceDef = new TrackPieceTypeDefinition();
        // Shuidao is the only piece in this method that sets IsNarrow, at difficulty 1 and odds
        // 0.7.
        pieceDef.TrackType = TrackPiece.PieceType.KTPEgyptMuxueShuidao;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsNarrow = true;
        pieceDef.AddVariation("bll_egypt_muxue_shuidao_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[4<]  (bll_egypt_muxue_straight_a)
        pieceDef = new TrackPieceTypeDefinition();
        // MuxueStraightA is the Muxue piece most referenced here. WildExit's PostPieces names it,
        // MuxueT and EnvSetJunction use it as AfterJunctionPiece, and EnvSetJunction names it in
        // PrePieces. BeforeTunnelTransitionEntrance also reuses its asset.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueStraightA;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AddVariation("bll_egypt_muxue_straight_a");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        // Muxue zaw twins exist for A, C and D but not for B. Each follows the ruins pattern:
        // IsEnemy, difficulty 1 and odds 0.7, against its straight's 0 and 1.0.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueZawStraightA;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsEnemy = true;
        pieceDef.AddVariation("bll_egypt_muxue_straight_a_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[4<]  (bll_egypt_muxue_straight_b)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueStraightB;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AddVariation("bll_egypt_muxue_straight_b");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░▓▓▓[4<]  (bll_egypt_muxue_straight_c)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueStraightC;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AddVariation("bll_egypt_muxue_straight_c");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueZawStraightC;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsEnemy = true;
        pieceDef.AddVariation("bll_egypt_muxue_straight_c_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueStraightD;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AddVariation("bll_egypt_muxue_straight_d");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueZawStraightD;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsEnemy = true;
        pieceDef.AddVariation("bll_egypt_muxue_straight_d_zaw");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[4<]  (bll_egypt_muxue_straight_e_ex)
        pieceDef = new TrackPieceTypeDefinition();
        // StraightE places IsSlideUnder at difficulty 0 with full odds 1.0. The ruins slide-under
        // straights D and F sit at difficulty 1 and odds 0.7.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueStraightE;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.IsSlideUnder = true;
        pieceDef.AddVariation("bll_egypt_muxue_straight_e_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░▓[4<]  (bll_egypt_muxue_straight_f_ex)
        pieceDef = new TrackPieceTypeDefinition();
        // StraightF pairs IsStumble with IsJumpOver at difficulty 1 and odds 0.7, the same flag
        // pair that the ruins slight-right A piece uses.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueStraightF;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.IsStumble = true;
        pieceDef.IsJumpOver = true;
        pieceDef.AddVariation("bll_egypt_muxue_straight_f_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);


        // Junction  (bll_egypt_muxue_t)
        pieceDef = new TrackPieceTypeDefinition();
        // MuxueT resumes with MuxueStraightA, the plain difficulty 0 straight with odds 1.0.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptMuxueT;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.IsTurnLeft = true;
        pieceDef.IsTurnRight = true;
        pieceDef.IsJunction = true;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AllowWhenFastTravelling = false;
        pieceDef.AfterJunctionPiece = TrackPiece.PieceType.kTPEgyptMuxueStraightA;
        pieceDef.AddVariation("bll_egypt_muxue_t");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        // LivingPond is the transition-end piece of the Living area. Its single PostPieces entry
        // is the ruins WildStraightA, so the links lead from Living back into ruins track. Unlike
        // WildExit, it sets odds 1f explicitly.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingPond;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionEnd;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1f;
        pieceDef.AddVariation("bll_egypt_living_pond_ex");
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptWildStraightA);
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        pieceDef = new TrackPieceTypeDefinition();
        // LivingSand is the Living transition start: a bridge piece with odds 1f that names
        // MuxueExit in PrePieces, the same link WildEntrance uses.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingSand;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionStart;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1f;
        pieceDef.IsBridge = true;
        pieceDef.PrePieces.Add(TrackPiece.PieceType.KTPEgyptMuxueExit);
        pieceDef.AddVariation("bll_egypt_living_sand_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[1<-]  (bll_egypt_living_hard_left)
        pieceDef = new TrackPieceTypeDefinition();
        // The Living hard turns match the other hard turns: difficulty 0, one turn flag each and
        // the default odds.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingHardLeft;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.IsTurnLeft = true;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_living_hard_left");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[1<-]   (bll_egypt_living_hard_right)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingHardRight;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.IsTurnRight = true;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_living_hard_right");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[3->]   bll_egypt_living_slight_left  (bll_egypt_living_slight_left)
        pieceDef = new TrackPieceTypeDefinition();
        // This is a plain slight-left piece with odds 1f. Unlike the ruins slight-left, it has no
        // PostPieces follow-on.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingSlightLeft;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1f;
        pieceDef.IsSlightLeft = true;
        pieceDef.AddVariation("bll_egypt_living_slight_left");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[1<-]  @ bll_egypt_living_slight_right_ex 
        pieceDef = new TrackPieceTypeDefinition();
        // The Living slight right adds IsLedgeRight to the curve flag while staying at difficulty
        // 0 and odds 1f.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingSlightRight;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 1f;
        pieceDef.IsSlightRight = true;
        pieceDef.IsLedgeRight = true;
        pieceDef.AddVariation("bll_egypt_living_slight_right_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);


        // ░▓▓▓[4]  (bll_egypt_living_straight_a01)
        pieceDef = new TrackPieceTypeDefinition();
        // Living straights A, B and C each come as an 01 lead with odds 1f that names its 02
        // partner in PostPieces, plus an 02 partner with odds 0f. All six are at difficulty 0 with
        // no hazard flags.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightA01;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.SelectionOdds = 1f;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_living_straight_a01");
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptLivingStraightA02);
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ▓▓▓▓[4]  (bll_egypt_living_straight_a02)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightA02;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.AddVariation("bll_egypt_living_straight_a02");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░▓▓▓[4]  (bll_egypt_living_straight_b01)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightB01;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.SelectionOdds = 1f;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_living_straight_b01");
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptLivingStraightB02);
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ▓▓▓▓[4]  (bll_egypt_living_straight_b02)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightB02;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.AddVariation("bll_egypt_living_straight_b02");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[4]  (bll_egypt_living_straight_c01)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightC01;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.SelectionOdds = 1f;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AddVariation("bll_egypt_living_straight_c01");
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptLivingStraightC02);
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ▓▓▓▓[4]  (bll_egypt_living_straight_c02)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightC02;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.AddVariation("bll_egypt_living_straight_c02");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░░[4]  (bll_egypt_living_straight_d_ex)
        pieceDef = new TrackPieceTypeDefinition();
        // StraightD sets ledges on both sides and DifficultyLevel 5, the largest difficulty value
        // in this method; the next highest is Suishi at 2. It is also the piece LivingT names as
        // its AfterJunctionPiece.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightD;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.IsLedgeLeft = true;
        pieceDef.IsLedgeRight = true;
        pieceDef.DifficultyLevel = 5;
        pieceDef.SelectionOdds = 0.7f;
        pieceDef.AddVariation("bll_egypt_living_straight_d_ex");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[4]  (bll_egypt_living_straight_e01)
        pieceDef = new TrackPieceTypeDefinition();
        // E01 is the only Living straight with two PostPieces, E02 and E03, both registered with
        // odds 0f. It also sets IsJumpOver while its two follow-ons set no hazard flag.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightE01;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.SelectionOdds = 1f;
        pieceDef.DifficultyLevel = 0;
        pieceDef.IsJumpOver = true;
        pieceDef.AddVariation("bll_egypt_living_straight_e01");
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptLivingStraightE02);
        pieceDef.PostPieces.Add(TrackPiece.PieceType.kTPEgyptLivingStraightE03);
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░▓▓▓[4]  (bll_egypt_living_straight_e02)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightE02;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.AddVariation("bll_egypt_living_straight_e02");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░▓▓[4]  (bll_egypt_living_straight_e03)
        pieceDef = new TrackPieceTypeDefinition();
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingStraightE03;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.DifficultyLevel = 0;
        pieceDef.SelectionOdds = 0f;
        pieceDef.AddVariation("bll_egypt_living_straight_e03");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // Junction ▓▓▓▓▓▓
        pieceDef = new TrackPieceTypeDefinition();
        // LivingT resumes with LivingStraightD. This is the one junction whose AfterJunctionPiece
        // is a hazard piece; WildT and MuxueT resume with plain difficulty 0 straights.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEgyptLivingT;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptLiving;
        pieceDef.IsTurnLeft = true;
        pieceDef.IsTurnRight = true;
        pieceDef.IsJunction = true;
        pieceDef.DifficultyLevel = 1;
        pieceDef.SelectionOdds = 1.0f;
        pieceDef.AllowWhenFastTravelling = false;
        pieceDef.AfterJunctionPiece = TrackPiece.PieceType.kTPEgyptLivingStraightD;
        pieceDef.AddVariation("bll_egypt_living_t");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // Level designers can add these pieces in the editor scene
        // but that is optional. 

        // =============================================  Level Designer.Optional.Type1
        // ░░░[3](any A and B)
        pieceDef = new TrackPieceTypeDefinition();
        // BeforeTunnelTransitionEntrance is a Muxue-environment piece that reuses the
        // MuxueStraightA asset. It sets AllowInRegularRotation to false and no SelectionOdds, and
        // it has no links.
        pieceDef.TrackType = TrackPiece.PieceType.kTPBeforeTunnelTransitionEntrance;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AllowInRegularRotation = false;
        pieceDef.AddVariation("bll_egypt_muxue_straight_a");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);

        // ░░░▓[<3]           (bll_egypt_wild_straight_a)     
        pieceDef = new TrackPieceTypeDefinition();
        // AfterTunnelTransitionExit is the ruins counterpart. It reuses the WildStraightA asset
        // with the same AllowInRegularRotation false and default odds, so the two tunnel pieces
        // differ only in Environment and asset.
        pieceDef.TrackType = TrackPiece.PieceType.kTPAfterTunnelTransitionExit;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kVilleRuins;
        pieceDef.DifficultyLevel = 0;
        pieceDef.AllowInRegularRotation = false;
        pieceDef.AddVariation("bll_egypt_wild_straight_a");
        PieceTypes.Add(pieceDef.TrackType, pieceDef);        

        // ▓▓▓▓▓▓
        pieceDef = new TrackPieceTypeDefinition();
        // EnvSetJunction is the one junction with both a PrePieces entry and an
        // AfterJunctionPiece, and both name MuxueStraightA. Its asset is
        // bll_egypt_totunnel_muxue_t instead of the bll_egypt_muxue_t used by MuxueT, and it sets
        // no SelectionOdds.
        pieceDef.TrackType = TrackPiece.PieceType.kTPEnvSetJunction;
        pieceDef.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceDef.EnvironmentSet = 8;
        pieceDef.Environment = EN_SectionIndex.kEgyptMuxue;
        pieceDef.DifficultyLevel = 1;
        pieceDef.IsTurnLeft = true;
        pieceDef.IsTurnRight = true;
        pieceDef.IsJunction = true;
        pieceDef.AfterJunctionPiece = TrackPiece.PieceType.kTPEgyptMuxueStraightA;
        pieceDef.AllowWhenFastTravelling = false;
        pieceDef.AddVariation("bll_egypt_totunnel_muxue_t");
        pieceDef.PrePieces.Add(TrackPiece.PieceType.kTPEgyptMuxueStraightA);
        PieceTypes.Add(pieceDef.TrackType, pieceDef);
    } // end of EgyptPieceTypes
}
