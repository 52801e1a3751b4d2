/*
 * Fills the TrackBuilder's PieceTypes table with the 23 boss-stage segment definitions, all in
 * environment set 7. Each block builds a fresh definition and sets its category, environment,
 * difficulty, selection odds and boss flag. It then names the block's single variation, lists the
 * pieces allowed before (PrePieces) or after (PostPieces) it, and adds it under its TrackType key.
 * The links form fixed runs, such as the A01–A04 city straights and A1–A4 garden straights, where
 * only the first piece has nonzero odds. Transition-category pieces sit between groups that use
 * environments 1, 0 and 2.
 */
using UnityEngine;
using System;


public partial class TrackBuilder : MonoBehaviour
{
    /// <summary>
    /// Registers every boss-stage segment definition in PieceTypes, keyed by its TrackType.
    /// PieceTypes.Add throws on a key that is already present, so this must run once per table. The
    /// other populate methods register the shared intro, transition and junction keys too, so the
    /// table is cleared before each set loads.
    /// </summary>
    private void PopulateBossCityPieceTypes()
    {
        // TrackPieceTypeDefinition is a reference type, since it accepts null, so each block must
        // call new before filling it in. Reusing one instance would leave every key in PieceTypes
        // pointing at the same object, holding only the last block's values.
        TrackPieceTypeDefinition trackPieceType = null;

        // Boss City Jiedao
        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPStraightFlatIntro;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 0;
        // The intro is the one definition here that never sets IsBoss or SelectionOdds, so both
        // keep whatever defaults TrackPieceTypeDefinition's constructor gives.
        // AllowInRegularRotation is turned off as well.
        trackPieceType.AllowInRegularRotation = false;
        trackPieceType.AddVariation("bll_bosscity_start_flat");
        // The intro's only follower is Start3, not Start2. Start2 in turn names Start3 as its
        // pre-piece, so the two start pieces are linked through Start3 from both sides.
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightStart3);
        // Every populate method registers kTPStraightFlatIntro, so this set's table must be empty
        // first: a second definition in the same table throws instead of overwriting this one.
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityStraightStart2;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        // Start2 and Start3 both use difficulty 5 with zero odds, unlike the difficulty-0
        // straights that follow.
        trackPieceType.DifficultyLevel = 5;
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityStraightStart3);
        trackPieceType.AddVariation("bll_bosscity_start2");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityStraightStart3;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 5;
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        // Start3 has no PrePieces or PostPieces of its own. It is reached only through the links
        // that the intro and Start2 declare toward it.
        trackPieceType.AddVariation("bll_bosscity_start3");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        // Boss City BLL
        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityStraightA01;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 0;
        // A01 heads the city A run and is the only piece in this method with fractional odds
        // (0.7). A02–A04 are all set to 0f, so within this set A01 is the only entry point to the
        // run that carries a weight.
        trackPieceType.SelectionOdds = 0.7f;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bosscity_straight_a1");
        // The A run links both ways in a cascade: A01 post {A02,A03,A04}; A02 pre {A01}, post
        // {A03,A04}; A03 pre {A01,A02}, post {A04}; A04 pre {A01,A02,A03}. Adding an A05 would
        // mean extending the PostPieces of all four earlier pieces and giving A05 all four as
        // PrePieces.
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightA02);
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightA03);
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightA04);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityStraightA02;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 0;
        // Zero odds on every follower in the run; the head alone carries a selection weight.
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        // A02's only pre-piece is A01, which matches A01 listing A02 first in its PostPieces.
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityStraightA01);
        trackPieceType.AddVariation("bll_bosscity_straight_a2");
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightA03);
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightA04);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityStraightA03;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityStraightA01);
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityStraightA02);
        trackPieceType.AddVariation("bll_bosscity_straight_a3");
        // A03's single follower is A04, the last piece of the run.
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightA04);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityStraightA04;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.SelectionOdds = 0f;
        // A04 ends the run: it has PrePieces but no PostPieces, the mirror image of A01.
        trackPieceType.IsBoss = true;
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityStraightA01);
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityStraightA02);
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityStraightA03);
        trackPieceType.AddVariation("bll_bosscity_straight_a4");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        // Boss City B
        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityStraightB1;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 0;
        // B1 heads the B pair with odds 1. Its only follower is B2, and B2 (difficulty 5, odds 0)
        // declares no PrePieces, so the link is one-directional, unlike the A run.
        trackPieceType.SelectionOdds = 1f;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bosscity_straight_b1");
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightB2);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityStraightB2;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 5;
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        // B2 has no PostPieces, so nothing in this method names a piece to follow it.
        trackPieceType.AddVariation("bll_bosscity_straight_b2");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        // Boss City -> Tunnel 10
        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityKuanzhai1;
        // Kuanzhai1 is marked as a transition end and leads into Kuanzhai2. Like the other
        // transition pieces it leaves SelectionOdds at the constructor default.
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionEnd;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bosscity_kuanzhai1");
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityKuanzhai2);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityZhaiKuan2;
        // ZhaiKuan2 is marked as a transition start; it requires ZhaiKuan1 before it and hands off
        // to city straight A01. This makes it the one transition here whose follower heads a
        // weighted run.
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionStart;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.IsBoss = true;
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityZhaiKuan1);
        trackPieceType.AddVariation("bll_bosscity_zhaikuan2");
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightA01);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityKuanzhai2;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        // Kuanzhai2 and ZhaiKuan1 sit in environment 0 with zero odds. Each is reached only
        // through another piece's links: Kuanzhai1's PostPieces, and the PrePieces of ZhaiKuan2
        // and XianjieA.
        trackPieceType.Environment = 0;
        trackPieceType.DifficultyLevel = TunnelTransitionEnvironmentSetId;
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bosscity_kuanzhai2");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityZhaiKuan1;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 0;
        trackPieceType.DifficultyLevel = TunnelTransitionEnvironmentSetId;
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bosscity_zhaikuan1");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityZhaiStraight;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 0;
        trackPieceType.DifficultyLevel = 0;
        // ZhaiStraight is the weighted straight of environment 0 (odds 1). The junction at the end
        // of this method names it both as its pre-piece and as its AfterJunctionPiece.
        trackPieceType.SelectionOdds = 1f;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bosscity_zhai_straight");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        // Boss Tunnel 10 -> Garden
        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityXianjieA;
        // XianjieA accepts either narrowing piece, ZhaiKuan1 or ZhaiKuan2, as its predecessor. It
        // is marked as a transition start in environment 2.
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionStart;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 2;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.IsBoss = true;
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityZhaiKuan1);
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityZhaiKuan2);
        trackPieceType.AddVariation("bll_bosscity_xianjie_a");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossCityXianjieB;
        // XianjieB is a transition end in environment 2 whose allowed followers are the two B
        // straights.
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionEnd;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 2;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bosscity_xianjie_b");
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightB1);
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossCityStraightB2);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        // Boss Garden
        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossGardenStraightA1;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 2;
        trackPieceType.DifficultyLevel = 0;
        // The garden A run repeats the city A cascade with the same shape: A1 has odds 1 and is
        // followed by A2–A4 at zero odds. Each later piece lists every earlier one in PrePieces,
        // and each earlier piece lists every later one in PostPieces.
        trackPieceType.SelectionOdds = 1f;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bossgarden_straight_a1");
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA2);
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA3);
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA4);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossGardenStraightA2;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 2;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        // A2's only pre-piece is A1, mirroring the first entry in A1's PostPieces.
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA1);
        trackPieceType.AddVariation("bll_bossgarden_straight_a2");
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA3);
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA4);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossGardenStraightA3;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 2;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA1);
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA2);
        trackPieceType.AddVariation("bll_bossgarden_straight_a3");
        // A3 leads only into A4, which closes the garden run.
        trackPieceType.PostPieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA4);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBossGardenStraightA4;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 2;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.SelectionOdds = 0f;
        trackPieceType.IsBoss = true;
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA1);
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA2);
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossGardenStraightA3);
        // A4 has no PostPieces, so it ends the run just as city A04 does.
        trackPieceType.AddVariation("bll_bossgarden_straight_a4");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        // Boss Tunnel
        trackPieceType = new TrackPieceTypeDefinition();
        // The tunnel entrance (environment 0) and exit (environment 1) keep AllowInRegularRotation
        // off and declare no pre or post links. They also leave SelectionOdds at its default.
        trackPieceType.TrackType = TrackPiece.PieceType.kTPBeforeTunnelTransitionEntrance;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 0;
        trackPieceType.DifficultyLevel = 0;
        // Keeping the entrance out of regular rotation matches the intro and the exit, the three
        // pieces in this set with that flag cleared.
        trackPieceType.AllowInRegularRotation = false;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bosssuidao_xianjie_a");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        trackPieceType = new TrackPieceTypeDefinition();
        trackPieceType.TrackType = TrackPiece.PieceType.kTPAfterTunnelTransitionExit;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        // The exit is placed in environment 1, while the entrance uses environment 0.
        trackPieceType.Environment = 1;
        trackPieceType.DifficultyLevel = 0;
        trackPieceType.AllowInRegularRotation = false;
        trackPieceType.IsBoss = true;
        trackPieceType.AddVariation("bll_bosssuidao_xianjie_b");
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);

        // Boss Junction T_T
        trackPieceType = new TrackPieceTypeDefinition();
        // The junction is registered under the shared kTPEnvSetJunction key with difficulty 1. Its
        // pre-piece and AfterJunctionPiece are both ZhaiStraight, so that straight is the piece
        // named on each side of the junction.
        trackPieceType.TrackType = TrackPiece.PieceType.kTPEnvSetJunction;
        trackPieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        trackPieceType.EnvironmentSet = 7;
        trackPieceType.Environment = 0;
        trackPieceType.DifficultyLevel = 1;
        trackPieceType.AfterJunctionPiece = TrackPiece.PieceType.kTPBossCityZhaiStraight;
        // This is the only definition in the method that sets AllowWhenFastTravelling, turning it
        // off for the junction.
        trackPieceType.AllowWhenFastTravelling = false;
        trackPieceType.IsBoss = true;
        // The junction's variation name differs from ZhaiStraight's only by a suffix, but it is
        // registered under its own key.
        trackPieceType.AddVariation("bll_bosscity_zhai_straight_t");
        trackPieceType.PrePieces.Add(TrackPiece.PieceType.kTPBossCityZhaiStraight);
        PieceTypes.Add(trackPieceType.TrackType, trackPieceType);
    }
}
