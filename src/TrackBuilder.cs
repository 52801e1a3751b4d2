/*
 * Builds the table of track piece type definitions for one environment set at a time, and
 * publishes the component through the static SharedInstance. Awake stores the instance, then loads
 * the set named by CurrentEnvironmentSetId. LoadEnvironmentSet empties PieceTypes, records the new
 * id and dispatches to the populate method for that id, so readers of PieceTypes only ever see the
 * most recently loaded set. The city populate method below creates one TrackPieceTypeDefinition
 * per piece type and fills in its flags, difficulty, odds and variation name. It links each
 * definition to other types through PrePieces, PostPieces, compound fields and junction fields,
 * then adds it keyed by its TrackType. Each load replaces the table rather than merging into it,
 * so definitions held from an earlier load stay as they were.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class TrackBuilder : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake to the component that ran it. With several TrackBuilder components, the
    /// last one to wake overwrites the others, and the field stays null until some Awake has run.
    /// </summary>
    public static TrackBuilder SharedInstance;

    /// <summary>
    /// The difficulty given to the two tunnel-narrowing pieces of the city and boss city sets.
    /// </summary>
    public const int TunnelTransitionEnvironmentSetId = 0;

    /// <summary>
    /// The piece types of the current environment set, keyed by TrackType. Every set registers
    /// the shared intro, tunnel transition and junction keys, so the table holds one set at a time.
    /// </summary>
    public Dictionary<TrackPiece.PieceType, TrackPieceTypeDefinition> PieceTypes = new Dictionary<TrackPiece.PieceType, TrackPieceTypeDefinition>();

    /// <summary>
    /// 6 city, 7 boss city, 8 Egypt, TrackEnvironment.kEnvironmentSetIsland the island.
    /// </summary>
    public int CurrentEnvironmentSetId = 6;

    /// <summary>
    /// Unity runs Awake on scene objects before any of their Start methods, so the table is filled
    /// before other components' Start code can read it. Because CurrentEnvironmentSetId is a public
    /// field on a MonoBehaviour, Unity serializes it, and a value set in the Inspector replaces the
    /// initializer 6 when deciding which set loads first.
    /// </summary>
    void Awake()
    {
        // Set before loading, so the instance is already published even if LoadEnvironmentSet
        // throws partway through, for example on a duplicate key.
        SharedInstance = this;
        LoadEnvironmentSet(CurrentEnvironmentSetId);
    }

    /// <summary>
    /// Makes environmentSetId the current set and fills PieceTypes with its piece types.
    /// </summary>
    public void LoadEnvironmentSet(int environmentSetId)
    {
        // Dictionary.Add throws ArgumentException when a key is already present. Without this
        // Clear, reloading any set, even the current one, would throw at its first Add. Clearing
        // also drops every definition of the previous set before the new one is added.
        PieceTypes.Clear();
        // Recorded before the switch runs, so an id that matches no case still becomes current
        // while PieceTypes stays empty.
        CurrentEnvironmentSetId = environmentSetId;
        // C# rejects duplicate case labels, so TrackEnvironment.kEnvironmentSetIsland must cast to
        // a value other than 6, 7 and 8 for this switch to compile. Any id with no case adds
        // nothing and does not throw.
        switch (environmentSetId)
        {
            case 6: PopulateCityPieceTypes(); break;
            case 7: PopulateBossCityPieceTypes(); break;
            case 8: PopulateEgyptPieceTypes(); break;
            // The island case is cast from a TrackEnvironment member, so the numeric value of that
            // member decides which int selects the island set.
            case (int)TrackEnvironment.kEnvironmentSetIsland: PopulateIslandPieceTypes(); break;
        }
    }

    /// <summary>
    /// Fills PieceTypes with the city set. Every definition here uses EnvironmentSet 6, and
    /// Environment matches the section headers below: 1 for city street pieces, 0 for tunnel pieces
    /// and 2 for garden pieces. One local is reused for every block, so each block must end with
    /// PieceTypes.Add, or the next new discards its definition unseen. Every TrackType added here
    /// must be unique; a repeat makes Add throw, and every later block is then never registered.
    /// </summary>
    private void PopulateCityPieceTypes()
    {
        // The null start only declares the shared local; each block assigns a fresh definition
        // before touching any field.
        TrackPieceTypeDefinition pieceType = null;


        // Intro straight, one of three pieces in this set with AllowInRegularRotation false (the
        // other two are the tunnel transition entrance and exit at the end). Its only PostPiece is
        // kTPCityStraightStart3. Start3 lists no PrePieces, but Start2 names Start3 as its
        // PrePiece, so together the links describe intro, Start3, Start2. SelectionOdds is left at
        // the class default.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPStraightFlatIntro;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.AllowInRegularRotation = false;
        pieceType.AddVariation("bll_city_start_flat");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightStart3);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // SelectionOdds 0 and difficulty 5. Its one PrePieces entry is kTPCityStraightStart3, the
        // same piece the intro lists as its PostPiece.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightStart2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 5;
        pieceType.SelectionOdds = 0.0f;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightStart3);
        pieceType.AddVariation("bll_city_start2");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Same difficulty and odds as Start2, but with no PrePieces or PostPieces of its own. All
        // of its links come from other definitions: the intro's PostPieces and Start2's PrePieces.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightStart3;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 5;
        pieceType.SelectionOdds = 0.0f;
        pieceType.AddVariation("bll_city_start3");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Head of the four-piece A straight chain, and the only one of the four with nonzero odds
        // (0.7). PostPieces lists A02, A03 and A04 in that order, and each later A piece lists
        // every earlier one as a PrePiece; for example, A03 names A01 and A02. A01 is also the
        // AfterJunctionPiece of kTPCityJunction and the PostPiece of kTPCityZhaiKuan2.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightA01;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_straight_a1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightA02);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightA03);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightA04);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Second link of the A chain: one PrePiece (A01) and two PostPieces (A03, A04). For every
        // A piece, the pre list plus the post list covers exactly the other three A pieces.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightA02;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 0.0f;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightA01);
        pieceType.AddVariation("bll_city_straight_a2");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightA03);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightA04);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Third link: PrePieces A01 and A02, PostPiece A04. This keeps the same rule as A02, where
        // pre plus post names the three other A pieces.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightA03;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 0.0f;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightA01);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightA02);
        pieceType.AddVariation("bll_city_straight_a3");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightA04);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Tail of the chain, with no PostPieces and all three earlier pieces as PrePieces. A new A
        // piece after this one would have to be added to every earlier PostPieces list and also to
        // this list, to keep both ends of each link matching.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightA04;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 0.0f;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightA01);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightA02);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightA03);
        pieceType.AddVariation("bll_city_straight_a4");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Straight with odds 1.0 whose single PostPiece is B2. The B1/B2 pair is the most
        // referenced pair in the city set. Junction, church start and both sky enemy straights
        // name it as PrePieces. C1, alley, church end, bridge and the garden exit kTPCityXianjieB
        // name it as PostPieces.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightB1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.AddVariation("bll_city_straight_b1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Odds 0 and difficulty 5, with no links of its own. It is named as a PostPiece by B1 and
        // by the pieces listed on B1. kTPCityZawSkyStraightB1, kTPCityZawLandStraightB1 and
        // kTPCityZawLandSliderStraightB1 each list it as their only PostPiece.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightB2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 5;
        pieceType.SelectionOdds = 0.0f;
        pieceType.AddVariation("bll_city_straight_b2");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Difficulty 4 and odds 1.0. Its PostPieces run C2, then B1, then B2, so C2 comes before
        // the B pair in the described order.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightC1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 4;
        pieceType.SelectionOdds = 1.0f;
        pieceType.AddVariation("bll_city_straight_c1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightC2);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // The only piece in this set flagged with a ledge on both sides. It has odds 0 and no
        // links of its own, and is named as a PostPiece by C1 and by kTPCityZawLandStraightC1.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityStraightC2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsLedgeLeft = true;
        pieceType.IsLedgeRight = true;
        pieceType.DifficultyLevel = 5;
        pieceType.SelectionOdds = 0.0f;
        pieceType.AddVariation("bll_city_straight_c2");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Hard turns set just one turn flag and difficulty 0, leaving SelectionOdds at the class
        // default. The left variant below mirrors this piece.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityHardRight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsTurnRight = true;
        pieceType.DifficultyLevel = 0;
        pieceType.AddVariation("bll_city_hard_right");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Mirror of kTPCityHardRight. Both hard turns are the entries in the alternating
        // PostPieces of kTPCityHardRightLeftContiune.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityHardLeft;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsTurnLeft = true;
        pieceType.DifficultyLevel = 0;
        pieceType.AddVariation("bll_city_hard_left");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Like every other Continue piece in this set, it reuses its base piece's variation name
        // and sits at difficulty 7, a level no other piece here uses. Its six PostPieces alternate
        // left and right starting with left, so counting itself the sequence is R L R L R L R.
        // Order matters here: swapping two entries would put two turns of the same direction next
        // to each other.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityHardRightLeftContiune;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsTurnRight = true;
        pieceType.DifficultyLevel = 7;
        pieceType.AddVariation("bll_city_hard_right");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityHardLeft);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityHardRight);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityHardLeft);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityHardRight);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityHardLeft);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityHardRight);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Gap piece that is also flagged jump-over, at difficulty 2 and odds 0.7, with no links.
        // It is the base of kTPCityDuanyaContiune.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityDuanya;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsGap = true;
        pieceType.IsJumpOver = true;
        pieceType.DifficultyLevel = 2;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_duanya");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Continue form of kTPCityDuanya: same variation, flags and odds, difficulty raised to 7.
        // It lists the base once as a PostPiece, so the run it describes is two gaps in a row.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityDuanyaContiune;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsGap = true;
        pieceType.IsJumpOver = true;
        pieceType.DifficultyLevel = 7;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_duanya");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityDuanya);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Second gap variant, one difficulty step above kTPCityDuanya (3 against 2), with the same
        // flags and odds but its own variation.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityDuanyaB;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsGap = true;
        pieceType.IsJumpOver = true;
        pieceType.DifficultyLevel = 3;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_duanya_b");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Continue form of kTPCityDuanyaB: same variation, difficulty 7, and one PostPiece of the
        // base, so two DuanyaB pieces in a row.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityDuanyaBContiune;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsGap = true;
        pieceType.IsJumpOver = true;
        pieceType.DifficultyLevel = 7;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_duanya_b");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityDuanyaB);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // City T-junction: both turn flags, IsJunction, AfterJunctionPiece A01 and
        // AllowWhenFastTravelling false. kTPCityZhaiT, kTPGardenT2 and kTPEnvSetJunction set the
        // same four fields, so every junction in this set carries all of them together. PrePieces
        // names the B1/B2 pair.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityJunction;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsTurnLeft = true;
        pieceType.IsTurnRight = true;
        pieceType.IsJunction = true;
        pieceType.DifficultyLevel = 1;
        pieceType.AfterJunctionPiece = TrackPiece.PieceType.kTPCityStraightA01;
        pieceType.AllowWhenFastTravelling = false;
        pieceType.AddVariation("bll_city_t");
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightB1);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Right-ledge piece at difficulty 3 and odds 0.7. Its PostPieces lead into Alley2 and then
        // the B1/B2 pair, the same shape C1 uses with C2.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityAlley1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsLedgeRight = true;
        pieceType.SelectionOdds = 0.7f;
        pieceType.DifficultyLevel = 3;
        pieceType.AddVariation("bll_city_alley1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityAlley2);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Odds 0 and difficulty 5, like Start2, Start3, B2 and C2, the other pieces named by a
        // link. It keeps Alley1's right ledge and has no links of its own.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityAlley2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsLedgeRight = true;
        pieceType.DifficultyLevel = 5;
        pieceType.SelectionOdds = 0.0f;
        pieceType.AddVariation("bll_city_alley2");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Compound start. The middle type is ChurchB and the end type is ChurchD, with 4 to 6
        // middles; for example, 4 middles describes A, B, B, B, B, D. The PrePieces require the
        // B1/B2 pair, and ChurchD lists the same pair as PostPieces, so B straights frame the
        // church on both sides.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityChurchA;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceStart;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.CompoundPieceMiddleType = TrackPiece.PieceType.kTPCityChurchB;
        pieceType.CompoundPieceEndType = TrackPiece.PieceType.kTPCityChurchD;
        pieceType.CompoundPieceMinMiddleCount = 4;
        pieceType.CompoundPieceMaxMiddleCount = 6;
        pieceType.DifficultyLevel = 2;
        pieceType.SelectionOdds = 0.7f;
        pieceType.IsStairs = true;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightB1);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        pieceType.AddVariation("bll_city_church_a");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Compound middle whose PostPiece is kTPCityChurchCSuiDeng. It is the only compound middle
        // in this set with any PostPiece.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityChurchB;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceMiddle;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 2;
        pieceType.AddVariation("bll_city_church_b");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityChurchCSuiDeng);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Normal-category enemy piece at odds 0 and difficulty 5. In this set it is linked in only
        // as ChurchB's PostPiece.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityChurchCSuiDeng;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 5;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.SelectionOdds = 0.0f;
        pieceType.AddVariation("bll_city_church_c_suideng");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Compound end. Its B1/B2 PostPieces mirror the PrePieces of ChurchA.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityChurchD;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceEnd;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 2;
        pieceType.AddVariation("bll_city_church_d");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Sky enemy at difficulty 4 with jump and slide flags. It is one of four pieces here
        // flagged IsAttackingBaboon, with the B1/B2 pair as PrePieces.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawSkyStraightA01;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsEnemy = true;
        pieceType.SelectionOdds = 0.7f;
        pieceType.DifficultyLevel = 4;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.IsAttackingBaboon = true;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightB1);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        pieceType.AddVariation("bll_city_zaw_sky_straight_a1");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Land enemy at difficulty 1 with jump and slide flags and no links. Its sky counterpart
        // above sits at difficulty 4 with the baboon flag and PrePieces.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandStraightA01;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_zaw_land_straight_a1");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Same flags, odds and difficulty as the sky A01 piece, and it also names B2 as its
        // PostPiece. Its links therefore frame it with B1/B2 before and B2 after.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawSkyStraightB1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.SelectionOdds = 0.7f;
        pieceType.DifficultyLevel = 4;
        pieceType.IsAttackingBaboon = true;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightB1);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        pieceType.AddVariation("bll_city_zaw_sky_straight_b1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Jump-only land enemy (no IsSlideUnder), paired with the slide-only
        // kTPCityZawLandSliderStraightB1 below. Both list B2 as their only PostPiece.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandStraightB1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_zaw_Land_straight_b1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Slide-only counterpart of kTPCityZawLandStraightB1, with the same difficulty, odds and
        // PostPiece.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandSliderStraightB1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsEnemy = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_zaw_Land_slider_straight_b1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Land enemy at difficulty 4, the same level as C1, with C2 as its single PostPiece.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandStraightC1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 4;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_zaw_land_straight_c1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightC2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Bridge carrying an enemy at difficulty 1. Unlike kTPCityBridge, it lists no PostPieces.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandBridge;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsEnemy = true;
        pieceType.IsBridge = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_zaw_land_bridge");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Plain bridge at difficulty 0 and odds 1.0, followed by the B1/B2 pair.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityBridge;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.IsBridge = true;
        pieceType.AddVariation("bll_city_bridge");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Enemy-only piece at difficulty 1 with no links. It is the base of the Continue piece
        // below.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityManHole;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsEnemy = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_manhole");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Continue form that lists kTPCityManHole twice, so the run it describes is three manholes
        // counting itself.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityManHoleContiune;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.IsEnemy = true;
        pieceType.DifficultyLevel = 7;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_manhole");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityManHole); //the next piece to be chosen
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityManHole); //the next piece to be chosen
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // The two curves are the only IsCurve pieces in this set. Each combines IsCurve with the
        // slight-turn flag of its direction and is also marked IsEnemy, at difficulty 0 and odds
        // 0.7.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityCurveLeft;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 0.7f;
        pieceType.IsSlightLeft = true;
        pieceType.IsCurve = true;
        pieceType.IsEnemy = true;
        pieceType.AddVariation("bll_city_curve_left");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Mirror of kTPCityCurveLeft, with IsSlightRight in place of IsSlightLeft.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityCurveRight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 0.7f;
        pieceType.IsSlightRight = true;
        pieceType.IsCurve = true;
        pieceType.IsEnemy = true;
        pieceType.AddVariation("bll_city_curve_right");
        PieceTypes.Add(pieceType.TrackType, pieceType);


        //--------------------------------------------------CITY TO TUNNEL -------------------------------------------------------
        pieceType = new TrackPieceTypeDefinition();
        // Transition-end category piece still in Environment 1. Its PostPiece kTPCityKuanzhai2 has
        // Environment 0, so the pair spans the boundary between the city (1) and tunnel (0)
        // environments.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityKuanzhai1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionEnd;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.AddVariation("bll_city_kuanzhai1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityKuanzhai2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Transition-start category piece in Environment 1. Its PrePiece kTPCityZhaiKuan1 is in
        // Environment 0 and its PostPiece is A01, so the links describe ZhaiKuan1, this piece,
        // then A01, moving from Environment 0 back to 1.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiKuan2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionStart;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityZhaiKuan1);
        pieceType.AddVariation("bll_city_zhaikuan2");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightA01);
        PieceTypes.Add(pieceType.TrackType, pieceType);


        // Environment 0 piece that is the PostPiece of Kuanzhai1. Its difficulty comes from the
        // named constant, not a literal, so changing that constant changes this piece and
        // ZhaiKuan1 together.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityKuanzhai2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = TunnelTransitionEnvironmentSetId;
        pieceType.SelectionOdds = 0;
        pieceType.AddVariation("bll_city_kuanzhai2");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Named as a PrePiece both by ZhaiKuan2 and by the garden entry kTPCityXianjieA, so it
        // sits in front of two different transition starts.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiKuan1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = TunnelTransitionEnvironmentSetId;
        pieceType.SelectionOdds = 0;
        pieceType.AddVariation("bll_city_zhaikuan1");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        //------------------------------------------------------TUNNEL-------------------------------------------------------------
        pieceType = new TrackPieceTypeDefinition();
        // Basic tunnel straight at odds 1.0. It is the AfterJunctionPiece of kTPCityZhaiT and
        // kTPEnvSetJunction, and the PrePiece those junctions and kTPCityZawSkyZhaiStraight
        // require.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiStraight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.AddVariation("bll_city_zhai_straight");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Tunnel straight with jump, slide, enemy and IsAnimated flags, yet at difficulty 0 and
        // odds 1.0, the same values as the plain straight.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiStraightIsland;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.IsEnemy = true;
        pieceType.IsAnimated = true;
        pieceType.AddVariation("bll_city_zhai_straight_island");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Plain tunnel bend at difficulty 0 and odds 1.0. kTPCityZawLandZhaiSlightRight below is
        // its enemy form at difficulty 1 and odds 0.7.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiSlightRight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.IsSlightRight = true;
        pieceType.AddVariation("bll_city_zhai_slight_right");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandZhaiSlightRight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.IsSlightRight = true;
        pieceType.AddVariation("bll_city_zaw_land_zhai_slight_right");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Tunnel sky enemy with the baboon flag at difficulty 4. Its PrePieces list
        // kTPCityZhaiStraight twice, while the city sky enemies list two different straights.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawSkyZhaiStraight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.SelectionOdds = 0.7f;
        pieceType.DifficultyLevel = 4;
        pieceType.IsAttackingBaboon = true;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityZhaiStraight);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityZhaiStraight);
        pieceType.AddVariation("bll_city_zaw_sky_zhai_straight");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Land enemy in the tunnel at difficulty 1 with jump and slide flags. It is the base of
        // the Continue piece below.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandZhaiStraight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_zaw_land_zhai_straight");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Continue form that lists the base twice, describing three of these enemies in a row
        // counting itself.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandZhaiStraightContinue;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 7;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_zaw_land_zhai_straight");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZawLandZhaiStraight);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZawLandZhaiStraight);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Slide-only variant of the tunnel land enemy, at the same difficulty and odds.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandZhaiStraightUnder;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsEnemy = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_city_zaw_land_zhai_straight_under");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Mirror of kTPCityZhaiSlightRight. The Motianlun piece below has the same flags, odds and
        // difficulty with a different variation.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiSlightLeft;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.IsSlightLeft = true;
        pieceType.AddVariation("bll_city_zhai_slight_left");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZawLandZhaiSlightLeft;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.IsSlightLeft = true;
        pieceType.AddVariation("bll_city_zaw_land_zhai_slight_left");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiSlightLeftMotianlun;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.IsSlightLeft = true;
        pieceType.AddVariation("bll_city_zhai_slight_left_motianlun");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Left-ledge, animated tunnel piece. It and its Continue form are the only pieces with
        // odds 0.5, and unlike the city Duanya pieces neither is flagged IsGap.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiDuanya;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsLedgeLeft = true;
        pieceType.IsAnimated = true;
        pieceType.DifficultyLevel = 2;
        pieceType.SelectionOdds = 0.5f;
        pieceType.AddVariation("bll_city_zhai_duanya");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Continue form that lists the base three times. At four pieces counting itself, this is
        // the longest repeat of a single type in this set.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiDuanyaContinue;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsLedgeLeft = true;
        pieceType.IsAnimated = true;
        pieceType.DifficultyLevel = 7;
        pieceType.SelectionOdds = 0.5f;
        pieceType.AddVariation("bll_city_zhai_duanya");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZhaiDuanya);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZhaiDuanya);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZhaiDuanya);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Tunnel stair compound: this start, 1 to 2 kTPCityZhaiUp middles, then kTPCityZhaiUpFlat,
        // and all three carry IsStairs. The matching down compound below sets IsStairs on none of
        // its three pieces.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiFlatUp;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceStart;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsStairs = true;
        pieceType.CompoundPieceMiddleType = TrackPiece.PieceType.kTPCityZhaiUp;
        pieceType.CompoundPieceEndType = TrackPiece.PieceType.kTPCityZhaiUpFlat;
        pieceType.CompoundPieceMinMiddleCount = 1;
        pieceType.CompoundPieceMaxMiddleCount = 2;
        pieceType.SelectionOdds = 0.7f;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_city_zhai_flatup");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Middle of the up compound, with no links of its own. It is named only through the
        // start's CompoundPieceMiddleType.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiUp;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceMiddle;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 1;
        pieceType.IsStairs = true;
        pieceType.AddVariation("bll_city_zhai_up");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // End of the up compound, named by the start's CompoundPieceEndType.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiUpFlat;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceEnd;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 1;
        pieceType.IsStairs = true;
        pieceType.AddVariation("bll_city_zhai_upflat");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Down compound start with the same 1 to 2 middle range and difficulty as the up compound.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiFlatDown;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceStart;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.CompoundPieceMiddleType = TrackPiece.PieceType.kTPCityZhaiDown;
        pieceType.CompoundPieceEndType = TrackPiece.PieceType.kTPCityZhaiDownFlat;
        pieceType.CompoundPieceMinMiddleCount = 1;
        pieceType.CompoundPieceMaxMiddleCount = 2;
        pieceType.SelectionOdds = 0.7f;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_city_zhai_flatdown");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiDown;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceMiddle;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_city_zhai_down");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiDownFlat;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceEnd;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_city_zhai_downflat");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Tunnel junction with the same four junction fields as kTPCityJunction. It resumes with
        // kTPCityZhaiStraight and also requires that straight as its PrePiece.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiT;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsTurnLeft = true;
        pieceType.IsTurnRight = true;
        pieceType.IsJunction = true;
        pieceType.DifficultyLevel = 1;
        pieceType.AfterJunctionPiece = TrackPiece.PieceType.kTPCityZhaiStraight;
        pieceType.AllowWhenFastTravelling = false;
        pieceType.AddVariation("bll_city_zhai_t");
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityZhaiStraight);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Tunnel hard right with odds left at the class default, like the city hard turns.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiHardRight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsTurnRight = true;
        pieceType.DifficultyLevel = 0;
        pieceType.AddVariation("bll_city_zhai_hard_right");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiHardLeft;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsTurnLeft = true;
        pieceType.DifficultyLevel = 0;
        pieceType.AddVariation("bll_city_zhai_hard_left");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Tunnel Continue turn with five alternating PostPieces starting with left, one fewer than
        // the city version. Counting itself, the sequence is R L R L R L.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityZhaiHardRightLeftContinue;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsTurnRight = true;
        pieceType.DifficultyLevel = 7;
        pieceType.AddVariation("bll_city_zhai_hard_right");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZhaiHardLeft);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZhaiHardRight);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZhaiHardLeft);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZhaiHardRight);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityZhaiHardLeft);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        //--------------------------------------------------------TUNNEL TO GARDEN -------------------------------------------------
        pieceType = new TrackPieceTypeDefinition();
        // Transition-start piece in garden Environment 2. Its PrePieces name ZhaiKuan1 and
        // ZhaiKuan2, both listed from this piece's side.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityXianjieA;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionStart;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityZhaiKuan1);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityZhaiKuan2);
        pieceType.AddVariation("bll_city_xianjie_a");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Transition-end piece in Environment 2 whose PostPieces are the city B1/B2 pair in
        // Environment 1.
        pieceType.TrackType = TrackPiece.PieceType.kTPCityXianjieB;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryEnvironmentTransitionEnd;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.AddVariation("bll_city_xianjie_b");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPCityStraightB2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        //-------------------------------------------------------GARDEN-----------------------------------------------------------
        pieceType = new TrackPieceTypeDefinition();
        // Garden copy of the city A chain with the same pre/post pattern, but the head has odds
        // 1.0 instead of 0.7. A1 is also the AfterJunctionPiece of kTPGardenT2.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenStraightA1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.AddVariation("bll_garden_straight_a1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenStraightA2);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenStraightA3);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenStraightA4);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Second link: pre A1, post A3 and A4, the same coverage rule as the city chain.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenStraightA2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 0.0f;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA1);
        pieceType.AddVariation("bll_garden_straight_a2");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenStraightA3);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenStraightA4);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenStraightA3;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 0.0f;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA1);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA2);
        pieceType.AddVariation("bll_garden_straight_a3");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenStraightA4);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        // Tail of the garden chain. GardenT1 also lists all four A pieces as PrePieces, so adding
        // an A5 would touch that list too.
        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenStraightA4;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 0.0f;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA1);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA2);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA3);
        pieceType.AddVariation("bll_garden_straight_a4");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // The only piece in this set flagged IsStumble.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenStraightB;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 1;
        pieceType.IsStumble = true;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_garden_straight_b");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // First half of a two-piece turn. It carries no turn flag and leaves SelectionOdds at the
        // default, while kTPGardenHardLeft2 holds IsTurnLeft, odds 0 and a PrePiece back to this
        // piece.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenHardLeft1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_garden_hard_left1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardLeft2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenHardLeft2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsTurnLeft = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.0f;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenHardLeft1);
        pieceType.AddVariation("bll_garden_hard_left2");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Right-hand mirror of the HardLeft1/HardLeft2 pair, with the turn flag likewise on the
        // second half.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenHardRight1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_garden_hard_right1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardRight2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenHardRight2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsTurnRight = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.0f;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenHardRight1);
        pieceType.AddVariation("bll_garden_hard_right2");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Starts with HardLeft1's variation and no turn flag, then lists eleven PostPieces.
        // Counting itself, the run is L1 L2 R1 R2 L1 L2 R1 R2 L1 L2 R1 R2: twelve pieces and six
        // turns alternating left and right.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenHardLeftRightContinue;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 7;
        pieceType.AddVariation("bll_garden_hard_left1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardLeft2);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardRight1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardRight2);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardLeft1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardLeft2);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardRight1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardRight2);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardLeft1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardLeft2);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardRight1);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenHardRight2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // First half of the garden junction. It requires any of A1 to A4 before it, names GardenT2
        // after it, and carries none of the junction fields itself.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenT1;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 1;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA1);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA2);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA3);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA4);
        pieceType.AddVariation("bll_garden_t1");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenT2);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Holds the junction flags, odds 0, AfterJunctionPiece A1 and PrePiece T1. This splits the
        // junction across two pieces, the same way the garden hard turns are split.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenT2;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsTurnLeft = true;
        pieceType.IsTurnRight = true;
        pieceType.IsJunction = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.0f;
        pieceType.AfterJunctionPiece = TrackPiece.PieceType.kTPGardenStraightA1;
        pieceType.AllowWhenFastTravelling = false;
        pieceType.AddVariation("bll_garden_t2");
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenT1);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Land enemy with the baboon flag, which the city street set gives only to sky pieces. Its
        // PrePieces A1, A2 and PostPiece A4 match the links of kTPGardenStraightA3.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenZawLandStraightA3;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.SelectionOdds = 0.7f;
        pieceType.DifficultyLevel = 1;
        pieceType.IsAttackingBaboon = true;
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA1);
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPGardenStraightA2);
        pieceType.AddVariation("bll_garden_zaw_land_straight_a3");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenStraightA4);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Garden stair compound: 1 to 2 kTPGardenUp middles, then kTPGardenUpFlat, with IsStairs
        // on all three.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenFlatup;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceStart;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsStairs = true;
        pieceType.CompoundPieceMiddleType = TrackPiece.PieceType.kTPGardenUp;
        pieceType.CompoundPieceEndType = TrackPiece.PieceType.kTPGardenUpFlat;
        pieceType.CompoundPieceMinMiddleCount = 1;
        pieceType.CompoundPieceMaxMiddleCount = 2;
        pieceType.SelectionOdds = 0.7f;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_garden_flatup");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenUp;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceMiddle;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 1;
        pieceType.IsStairs = true;
        pieceType.AddVariation("bll_garden_up");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenUpFlat;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceEnd;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 1;
        pieceType.IsStairs = true;
        pieceType.AddVariation("bll_garden_upflat");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Garden down compound, with the same counts as the up compound and no IsStairs on any of
        // its three pieces.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenFlatDown;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceStart;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.CompoundPieceMiddleType = TrackPiece.PieceType.kTPGardenDown;
        pieceType.CompoundPieceEndType = TrackPiece.PieceType.kTPGardenDownFlat;
        pieceType.CompoundPieceMinMiddleCount = 1;
        pieceType.CompoundPieceMaxMiddleCount = 2;
        pieceType.SelectionOdds = 0.7f;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_garden_flatdown");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenDown;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceMiddle;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_garden_down");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenDownFlat;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryCompoundPieceEnd;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 1;
        pieceType.AddVariation("bll_garden_downflat");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Plain garden bend at odds 1.0. Its Zaw form below is the enemy version at difficulty 1
        // and odds 0.7.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenSlightLeft;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.IsSlightLeft = true;
        pieceType.AddVariation("bll_garden_slight_left");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenZawLandSlightLeft;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.IsSlightLeft = true;
        pieceType.AddVariation("bll_garden_zaw_land_slight_left");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenSlightRight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.IsSlightRight = true;
        pieceType.AddVariation("bll_garden_slight_right");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenZawLandSlightRight;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.IsSlightRight = true;
        pieceType.AddVariation("bll_garden_zaw_land_slight_right");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // The slope pieces set no turn or slope flag, so only the type and variation tell them
        // apart from a straight.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenSlightDown;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.AddVariation("bll_garden_slight_down");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenSlightUp;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.DifficultyLevel = 0;
        pieceType.SelectionOdds = 1.0f;
        pieceType.AddVariation("bll_garden_slight_up");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenZawLandSlightDown;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_garden_zaw_land_slight_down");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenZawLandSlightUp;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 1;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_garden_zaw_land_slight_up");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Continue form that lists the rising Zaw piece twice, three in a row counting itself.
        pieceType.TrackType = TrackPiece.PieceType.kTPGardenZawLandSlightUpContinue;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 2;
        pieceType.IsEnemy = true;
        pieceType.IsJumpOver = true;
        pieceType.IsSlideUnder = true;
        pieceType.DifficultyLevel = 7;
        pieceType.SelectionOdds = 0.7f;
        pieceType.AddVariation("bll_garden_zaw_land_slight_up");
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenZawLandSlightUp);
        pieceType.PostPieces.Add(TrackPiece.PieceType.kTPGardenZawLandSlightUp);
        PieceTypes.Add(pieceType.TrackType, pieceType);

        //------------------------------------------------------------------OTHER--------------------------------------------------
        pieceType = new TrackPieceTypeDefinition();
        // Kept out of regular rotation like the intro. It is in Environment 0, while its exit
        // partner below is in Environment 1, and neither sets SelectionOdds or links.
        pieceType.TrackType = TrackPiece.PieceType.kTPBeforeTunnelTransitionEntrance;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.DifficultyLevel = 0;
        pieceType.AllowInRegularRotation = false;
        pieceType.AddVariation("bll_suidao_xianjie_a");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Exit partner of the entrance above, in Environment 1, also out of regular rotation.
        pieceType.TrackType = TrackPiece.PieceType.kTPAfterTunnelTransitionExit;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 1;
        pieceType.DifficultyLevel = 0;
        pieceType.AllowInRegularRotation = false;
        pieceType.AddVariation("bll_suidao_xianjie_b");
        PieceTypes.Add(pieceType.TrackType, pieceType);

        pieceType = new TrackPieceTypeDefinition();
        // Junction in Environment 0 with the same fields and PrePiece as kTPCityZhaiT. Only its
        // type and variation name differ.
        pieceType.TrackType = TrackPiece.PieceType.kTPEnvSetJunction;
        pieceType.TrackCategory = TrackPieceTypeCategory.kTrackPieceCategoryNormal;
        pieceType.EnvironmentSet = 6;
        pieceType.Environment = 0;
        pieceType.IsTurnLeft = true;
        pieceType.IsTurnRight = true;
        pieceType.IsJunction = true;
        pieceType.DifficultyLevel = 1;
        pieceType.AfterJunctionPiece = TrackPiece.PieceType.kTPCityZhaiStraight;
        pieceType.AllowWhenFastTravelling = false;
        pieceType.AddVariation("bll_city_totunnel_t");
        pieceType.PrePieces.Add(TrackPiece.PieceType.kTPCityZhaiStraight);
        PieceTypes.Add(pieceType.TrackType, pieceType);

    }
}
