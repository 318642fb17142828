/*
 * Declares only enumerations and no behaviour, so all meaning lies in member values. Three kinds
 * appear. Some are small state or category lists, a few starting at -1 for "no value". Two tables
 * carry a fixed amount per match kind. One is a large table of widely spaced codes. The rest, in
 * the CS_SPR_MSGTYPE region, are positional layouts numbered from 0 and closed by a Num member
 * equal to the number of fields before it, so casting a member to int gives a position within a
 * Num-long sequence.
 */
using UnityEngine;

/// <summary>
/// GK through ST take 0 to 3 implicitly; inserting a member before ST would shift any stored
/// integer value of the later members.
/// </summary>
public enum eILSPosition
{
    GK, DF, MF, ST
}

/// <summary>
/// After None = -1, members run from Login = 0 to MatchTourAdjustment = 27, so Count is 28.
/// SharpshooterConfirm and SharpshooterResult come after Count and take 29 and 30, which places
/// them outside the range 0 to Count - 1.
/// </summary>
public enum eILSPanel
{
    None = -1,
    Login,
    CreateClub,  
    Home,
    ClubManage,
    Squad,
    Player,
    Mission,
    Match,
    MatchArcade,
    MatchWorldRaking,
    MatchAMatch,
    MatchTournament,
    MatchDreamLeague,
    MatchChallenge,
    LivePrevious,
    Live,
    LiveReward,
    Shop,
    Mail,   
    Cabinet,
    Friend,
    Option,
    Assosiation,
    TransferMarket,
    MatchTourLobby,
    MatchTourBetting,
    MatchTourDividend,
    MatchTourAdjustment,
    Count,
    SharpshooterConfirm,
    SharpshooterResult
}
/// <summary>
/// Captain = 0 through CornerKickerRight = 7, and Num = 8 counts those eight roles; None = -1 stays
/// outside that range. Left and right variants sit in adjacent pairs, e.g. FreeKickerLeft = 5 and
/// FreeKickerRight = 6.
/// </summary>
public enum eILSRollPos
{
    None = -1,
    Captain,
    Striker,
    PlayMaker,
    ThrowerLeft,
    ThrowerRight,
    FreeKickerLeft,
    FreeKickerRight,
    CornerKickerLeft,
    CornerKickerRight,
    Num,
}
/// <summary>
/// Implicit values: eMatchReward is 0 and eEventReward is 1.
/// </summary>
public enum eILSReceiveItemType
{
    eMatchReward,
    eEventReward
}

/// <summary>
/// None = -1, then Arcade = 0 through Challenge = 6. These values do not line up with eILSPanel:
/// Arcade is 0 here while MatchArcade is 8 there, so a cast between the two enums does not map one
/// match kind to its panel.
/// </summary>
public enum eILSMatchType
{
    None = -1,
    Arcade,
    WorldRanking,
    Friendly,
    Tournament,
    DreamLeague,
    AMatch,
    Challenge
}

/// <summary>
/// Each member carries an explicit amount rather than a position, read with a cast such as
/// (int)eILSMatchConditionDecrement.Arcade giving 5. Several members share a value: Friendlies,
/// Friendlies_Rematch and Tournament are all 0, and WorldRanking, DreamLeague, AMatch and Challenge
/// are all 10. Members with equal values compare equal, and converting such a value back to a name
/// may yield any of them.
/// </summary>
public enum eILSMatchConditionDecrement
{
    Arcade = 5,
    Friendlies = 0,
    Friendlies_Rematch = 0,
    WorldRanking = 10,
    Tournament = 0,
    DreamLeague = 10,
	AMatch = 10,
	Challenge = 10
}

/// <summary>
/// Same pattern with different amounts: Friendlies is 1 while Friendlies_Rematch is 5, equal to
/// Arcade, and Challenge is 7 against 10 for WorldRanking, Tournament, DreamLeague and AMatch.
/// Because Arcade and Friendlies_Rematch share 5, parsing or printing the value 5 cannot tell them
/// apart.
/// </summary>
public enum eILSMatchPointDecrement
{
    Arcade = 5,
    Friendlies=1,
    Friendlies_Rematch =5,
    WorldRanking =10,
    Tournament=10,
    DreamLeague=10,
	AMatch = 10,
	Challenge = 7
}

#region CS_SPR_MESSAGE
/// <summary>
/// Values use the default int underlying type; the largest, FCMRegister = 904000000, stays below
/// int.MaxValue (2147483647). The first group steps by 10000 from ServerCheck = 10000 to
/// AbnormalMessage = 60000, all below NewAccount = 1000000, so the two ranges never overlap.
/// </summary>
public enum eILSMessage
{
    ServerCheck = 10000,             
    VersionUpdate = 20000,
    AccountBlock = 30000,
    AbnormalConnect = 40000,
    DuplicateLogin = 50000,
    AbnormalMessage = 60000,

    /// <summary>
    /// From here each code steps by 1000000 in declaration order, e.g. CreateClub = 11000000
    /// directly follows DuplicateClubName = 10000000. A new member needs a value no other member
    /// uses, because a duplicate would compare equal to the existing one.
    /// </summary>
    NewAccount = 1000000,             
    AccountLogin = 2000000,           
    GuestLogin = 3000000,               
    GoogleLogin = 4000000,              
    FacebookLogin = 5000000,            
    WelvatixLogin = 6000000,              
    GuestChangeGoogleLogin = 7000000,   
    GuestChangeFacebookLogin = 8000000,  
    GuestChangeWelvatixLogin = 9000000,   

    DuplicateClubName = 10000000,       
    CreateClub = 11000000,              
    MyClubTotalData = 12000000,         
    MyClubData = 13000000,              
    MyClubInfo = 14000000,              
    MyClubState = 15000000,             
    MyPlayerList = 16000000,            
    MyClubAlarm = 17000000,             
    UpdateMyClubAlarm = 18000000,       

    HomeInfo = 19000000,

    SendChat = 20000000,
    ChatList = 21000000,

    SaveSquad = 22000000,
    ShopList = 23000000,
    BuyPlayerCard = 24000000,
    BuyEquipment = 25000000,
    BuyETC = 26000000,
    BuyGP = 27000000,
    BuyGPIOS = 28000000,
    BuyGPWelvatix = 29000000,
    BuySP = 30000000,
    GPTicket = 31000000,

    FriendList = 32000000,
    FriendReceiveList = 33000000,
    FriendRequestList = 34000000,
    FriendAdd = 35000000,
    FriendCancel = 36000000,
    FriendDelete = 37000000,
    FriendAccept = 38000000,
    FriendReject = 39000000,
    FriendSearch = 40000000,
    FriendRecommend = 41000000,
    FriendTrophy = 42000000,
    FriendMatch = 43000000,

    RegisterCaptain = 44000000,

    UpgradeSocial = 45000000,
    UpgradeSocialComplete = 46000000,
    Addup = 47000000,
    Combine = 48000000,
    TrainingCampList = 49000000,
    TrainingCamp = 50000000,
    TrainingCampComplete = 51000000,
    CabinetList = 52000000,
    SellEquipment = 53000000,
    UpgradeEquipment = 54000000,
    WearEquipment = 55000000,

    MailList = 56000000,
    ReceiveMail = 57000000,
    DeleteMail = 58000000,

    MissionAllList = 59000000,
    MissionTutorialList = 60000000,
    MissionTutorialClear = 61000000,
    MissionTutorialComplete = 62000000,
    MissionDailyList = 63000000,
    MissionDailyComplete = 64000000,
    MissionList = 65000000,
    MissionComplete = 66000000,

    ArcadeInfo = 67000000,
    ArcadeMissionList = 68000000,
    ArcadeMissionClear = 69000000,
    ArcadeMissionComplete = 70000000,
    ArcadeMatchTeamInfo = 71000000,

    WorldRankingRankerList = 72000000,
    WorldRankingMatchTeamSearch = 73000000,

    FriendlyMatchTeamInfo = 74000000,

    MatchStart = 75000000,
    MatchGiveup = 76000000,
    MatchResult = 77000000,
    MatchResultClubExp = 78000000,
    MatchResultPlayerExp = 79000000,
    MatchResultRewardList = 80000000,
    MatchReward = 81000000,

    WorldRankingSeasonHistory = 82000000,
    ArcadeHistory = 83000000,
    WorldRankingHistory = 84000000,
    FriendlyHistory = 85000000,
    TournamentHistory = 86000000,
    TournamentMatchResultList = 87000000,

    PlayerUpgradeEquipment = 88000000,
    ChangePlayerSkill = 89000000,

    TournamentInfo = 90000000,
    TournamentJoin = 91000000,

    ClubIntroduce = 92000000,
    ChangePlayerName = 93000000,
    WorldRankingNewSeasonAlarm = 94000000,
    SellPlayerCard = 95000000,
    ReviewAlarm = 96000000,
    FriendInvitation = 97000000,
    ChatClubInfo = 98000000,
    DreamLeagueInfo = 99000000,
    DreamLeagueClubList = 100000000,
    DreamLeagueMatchTeamInfo = 101000000,
    DreamLeagueSeasonHistory = 102000000,
    DreamLeagueNewSeasonAlarm = 103000000,
    WorldRankingInfo = 104000000,
    ChangeClubName = 105000000,
    Enhance = 106000000,
    ATeamInfo = 107000000,
    ATeamMatchTeamInfo = 108000000,
    SellEquipmentGrade = 109000000,
    LockPlayerCard = 110000000,
    TrainingCampCancel = 111000000,
    EventInfo = 112000000,
    EventItemExchange = 113000000,
    EventItemRankList = 114000000,
    EventItemRankReward = 115000000,
    ExpTransfer = 116000000,
    ChangePrivateTactics = 117000000,
    ChangeEmblem = 118000000,
    ChangeUniform = 119000000,
    TrainingCampEarlyComplete = 120000000,
    UpdateMannerPoint = 121000000,
    NoMannerReport = 122000000,
    DreamLeagueOtherLeagueInfo = 123000000,
    BuffEventList = 124000000,
    DreamLeaguePlayerRecordList = 125000000,
    WorldRankingPlayerRecordList = 126000000,
    CollectionInfo = 127000000,
    CollectionPlayerList = 128000000,
    CollectionPlayerRegister = 129000000,
    ChallengeInfo = 130000000,
    ChallengeRankerList = 131000000,
    ChallengeAreaJoin = 132000000,
    ChallengeMatchTeamInfo = 133000000,
    ChallengeNewSeasonAlarm = 134000000,
    InventoryItemList = 135000000,
    SocketExpansion = 136000000,
    SocketEnhance = 137000000,
    CombineEquipment = 138000000,
    WorldRankingJoin = 139000000,
    LastSeasonRankInfo = 140000000,
    AdvertisementList = 141000000,
    AdvertisementReward = 142000000,
    AssociationInfo = 143000000,
    AssociationSearchList = 144000000,
    AssociationMemberList = 145000000,
    AssociationFound = 146000000,
    AssociationClose = 147000000,
    AssociationInvite = 148000000,
    AssociationJoinAccept = 149000000,
    AssociationExpulsion = 150000000,
    AssociationLevelUp = 151000000,
    AssociationLeaderChange = 152000000,
    AssociationSubLeaderChange = 153000000,
    AssociationNameChange = 154000000,
    AssociationNoticeChange = 155000000,
    AssociationIntroduceChange = 156000000,
    AssociationEmblemChange = 157000000,
    AssociationJoin = 158000000,
    AssociationInviteAccept = 159000000,
    AssociationLeave = 160000000,
    AssociationDonation = 161000000,
    AssociationAttendance = 162000000,
    AssociationBuildingInfo = 163000000,
    AssociationBuildingUpgrade = 164000000,
    AssociationBuildingBuff = 165000000,
    AssociationShopList = 166000000,
    AssociationBuyItem = 167000000,
    MemoList = 168000000,
    SendMemo = 169000000,
    ReadMemo = 170000000,
    DeleteMemo = 171000000,
    UsingAutoMatch = 172000000,
    EventMatchCool = 173000000,
    SocketRemove = 174000000,
    DetachEquipment = 175000000,
    BingoInfo = 176000000,
    BingoLineComplete = 177000000,
    HeroUpgrade = 178000000,
    SellPlayerCardGrade = 179000000,
    UsingMatchPoints = 180000000,
    UsingConditions = 181000000,
    AuctionInfo = 182000000,
    AuctionRegister = 183000000,
    AuctionRegisterCancel = 184000000,
    AuctionRegisterList = 185000000,
    AuctionTender = 186000000,
    AuctionTenderList = 187000000,
    AuctionCloseList = 188000000,
    TournamentSquadInfo = 189000000,
    TournamentCarryover = 190000000,
    TournamentBetting = 191000000,
    TournamentBettingRequest = 192000000,
    TournamentBettingCheck = 193000000,
    TournamentBettingComplete = 194000000,
    TournamentDividend = 195000000,
    TournamentAdjustment = 196000000,
    TournamentAdjustmentResult = 197000000,
    TournamentAdjustmentRequest = 198000000,
    TournamentAdjustmentCheck = 199000000,
    TransferMarketPlayerList = 200000000,
    TransferMarketBuyPlayerRequest = 201000000,
    TransferMarketBuyPlayerCheck = 202000000,
    TransferMarketBuyPlayerComplete = 203000000,
    TransferMarketBuyPlayerCancel = 204000000,
    TransferMarketSellPlayer = 205000000,
    TransferMarketAdjustment = 206000000,
    TransferMarketAdjustmentRequest = 207000000,
    TransferMarketAdjustmentCheck = 208000000,
    ExternalEventInfo = 209000000,

    #region EXT
    /// <summary>
    /// This group breaks the even spacing: 700000000 to 702000000, then 711000000 to 714000000,
    /// Test at 801000000 and 900000000 to 904000000, leaving unused gaps between the runs.
    /// </summary>
    DeleteAccount = 700000000,
    CheckWalletAddress = 701000000,
    RefreshPlayCoin = 702000000,
    WelvatixAccountLogin = 711000000,
    WelvatixAccountLogout = 712000000,
    RefreshGameCash = 713000000,
    CreateGamePurchases = 714000000,
    Test = 801000000,
    ChatBlock = 900000000,
    ReceiveCoupon = 901000000,
    PriceInfo = 902000000,
    RefreshPush = 903000000,
    FCMRegister = 904000000
    #endregion
}

#endregion CS_SPR_MESSAGE

#region CS_SPR_MSGTYPE
/// <summary>
/// Positions are written out explicitly and run without gaps from ID = 0 to MatchTime = 21, so Num
/// = 22 is the field count. Home fields take 1 to 4 and away fields 5 to 8, so each away field is
/// its home counterpart plus 4.
/// </summary>
public enum eILSMSGMatchResult
{
    ID=0,

    HomeClubID=1,
    HomeClubName=2,
    HomeClubEmblem=3,
    HomeScore=4,

    AwayClubID=5,
    AwayClubName=6,
    AwayClubEmblem=7,
    AwayScore=8,

    /// <summary>
    /// Reward k (0 to 2) occupies four slots starting at 9 + 4k: for k = 2 that is RewardItem2 =
    /// 17, RewardItemType2 = 18, RewardItemCount2 = 19 and RewardItemParam2 = 20.
    /// </summary>
    RewardItem0 =9,
    RewardItemType0 =10,
    RewardItemCount0 =11,
    RewardItemParam0 = 12,

    RewardItem1 = 13,
    RewardItemType1 = 14,
    RewardItemCount1 = 15,
    RewardItemParam1 = 16,

    RewardItem2 = 17,
    RewardItemType2 = 18,
    RewardItemCount2 = 19,
    RewardItemParam2 = 20,

    MatchTime =21,
    Num = 22
}

/// <summary>
/// Implicit numbering: ID = 0, ClubID = 1, SendUserName = 2, RegTime = 3, Num = 4.
/// eILSMSGMemoDetail keeps the same first three positions with Text in place of RegTime.
/// </summary>
public enum eILSMSGMemo
{
    ID,

    ClubID,
    SendUserName,
    RegTime,

    Num
}

public enum eILSMSGMemoDetail
{
    ID,

    ClubID,
    SendUserName,
    Text,

    Num
}

/// <summary>
/// MaxID = 0, Count = 1, CompleteID = 2, Num = 3; the daily and tutorial layouts below also have
/// three fields each with Num = 3.
/// </summary>
public enum eILSMSGMission
{
    MaxID,

    Count,
    CompleteID,
    Num
}

public enum eILSMSGMissionDaily
{
    ID,

    Count,
    Complete,
    Num
}

public enum eILSMSGMissionTutorial
{
    ID,

    Clear,
    Complete,
    Num
}

/// <summary>
/// Tutorial = 0 through Review = 11, so Num = 12 counts the twelve alarm kinds.
/// </summary>
public enum eILSMSGMyClubAlarm
{
    Tutorial,   
    Mail,
    Memo,
    Cabinet,
    Friend,
    Shop,
    TransferMarket,
    Mission,
    WorldRankingNewSeason,
    DreamLeagueNewSeason,
    ChallengeNewSeason,
    Review,
    Num
}


/// <summary>
/// Explicit positions run from 0 to 82 without gaps, so Num = 83. Numbered groups inside repeat at
/// fixed strides.
/// </summary>
public enum eILSMSGPlayer
{
    ID=0,

    ClubID=1,
    ClubName=2,

    License=3,
    CardType=4,
    Grade=5,
    GradeExp=6,
    Name=7,
    Retire=8,
    Nation=9,

    Level=10,
    LevelExp = 11,
    MaxLevel=12,

    Enhance=13,

    Formation=14,
    PrivateTactics=15,

    /// <summary>
    /// Each equipment slot spans six positions, so EquipNType = 16 + 6(N - 1): Equip3Type is 16 +
    /// 12 = 28, and Equip3Socket ends that block at 33.
    /// </summary>
    Equip1Type=16,
    Equip1PosType=17,
    Equip1Grade=18,
    Equip1Level=19,
    Equip1LevelFail=20,
    Equip1Socket=21,

    Equip2Type=22,
    Equip2PosType=23,
    Equip2Grade=24,
    Equip2Level=25,
    Equip2LevelFail=26,
    Equip2Socket=27,

    Equip3Type =28,
    Equip3PosType=29,
    Equip3Grade=30,
    Equip3Level=31,
    Equip3LevelFail=32,
    Equip3Socket=33,

    No=34,
    Height=35,
    Weight=36,
    Age=37,
    Position=38,
    Race=39,
    Attack=40,
    Defense=41,
    Dribble=42,
    Pass=43,
    Strength=44,
    Technique=45,
    Teamwork=46,
    Goalkeeper=47,

    /// <summary>
    /// Skill slots span three positions from 48, so SkillN = 48 + 3(N - 1): Skill3 = 54,
    /// SkillLevel3 = 55, SkillSocket3 = 56.
    /// </summary>
    Skill1=48,
    SkillLevel1=49,
    SkillSocket1=50,

    Skill2=51,
    SkillLevel2=52,
    SkillSocket2=53,

    Skill3=54,
    SkillLevel3=55,
    SkillSocket3=56,

    /// <summary>
    /// TrainingCampCool sits alone at 57. The three camp slots after it span four positions each,
    /// so TrainingCampN = 58 + 4(N - 1), giving TrainingCamp3 = 66 and TrainingCampSocket3 = 69.
    /// </summary>
    TrainingCampCool=57,

    TrainingCamp1=58,
    TrainingCampAd1 = 59,
    TrainingCampPn1 = 60,
    TrainingCampSocket1 = 61,

    TrainingCamp2=62,
    TrainingCampAd2 = 63,
    TrainingCampPn2 = 64,
    TrainingCampSocket2 = 65,


    TrainingCamp3=66,
    TrainingCampAd3 = 67,
    TrainingCampPn3 = 68,
    TrainingCampSocket3 = 69,

    /// <summary>
    /// League and ranking statistics take 70 to 81 in two blocks of six, with totals before season
    /// figures in each block.
    /// </summary>
    DreamLeagueTotalMatch = 70,
    DreamLeagueTotalGoal = 71,
    DreamLeagueTotalAssist = 72,
    DreamLeagueSeasonMatch = 73,
    DreamLeagueSeasonGoal = 74,
    DreamLeagueSeasonAssist = 75,

    WorldRankingTotalMatch = 76,
    WorldRankingTotalGoal = 77,
    WorldRankingTotalAssist = 78,
    WorldRankingSeasonMatch = 79,
    WorldRankingSeasonGoal = 80,
    WorldRankingSeasonAssist=81,

    Locking = 82,

    Num=83
}

/// <summary>
/// eILSMSGPlayCoin, eILSMSGPlayCoinCheck and eILSMSGPlayCoinReceipt each hold two fields at 0 and 1
/// with Num = 2.
/// </summary>
public enum eILSMSGPlayCoin
{
    WalletAddress,
    PlayCoin,

    Num
}

public enum eILSMSGPlayCoinCheck
{
    Message,
    MessageNumber,

    Num
}

public enum eILSMSGPlayCoinReceipt
{
    Number,
    Price,

    Num
}

/// <summary>
/// Nine price entries numbered 0 to 8 in declaration order, so Num = 9; SocialUpgradeSP = 0 and
/// TournamentJoinSP = 8.
/// </summary>
public enum eILSMSGPriceChangeInfo
{
    SocialUpgradeSP,
    AddupSP,
    CombineSP,
    TrainingCampSP,
    CabinetUpgradeSP,
    CabinetSellSP,
    ChangePlayerSkillGP,
    ChangeTrainingCampGP,
    TournamentJoinSP,
    Num
}

/// <summary>
/// ItemID = 0 through Param = 8, so Num = 9.
/// </summary>
public enum eILSMSGReceiveItem
{
    ItemID,
    ItemType,

    LicenseID,
    Grade,

    CabinetType,
    CabinetWearType,
    CabinetPosType,

    Count,
    Param,
    Num
}

/// <summary>
/// A shorter player layout with its own numbering, so positions differ from eILSMSGPlayer. Level is
/// 7 here and 10 there, and Position is 10 here and 38 there, so a member of one enum cannot index
/// a sequence laid out by the other. Num = 17.
/// </summary>
public enum eILSMSGRecordPlayer
{
    ID=0,

    ClubID=1,
    ClubName=2,

    License=3,
    CardType=4,
    Grade=5,
    Name=6,

    Level=7,

    Enhance=8,

    Formation=9,
    Position=10,

    DreamLeagueSeasonMatch =11,
    DreamLeagueSeasonGoal =12,
    DreamLeagueSeasonAssist =13,

    WorldRankingSeasonMatch = 14,
    WorldRankingSeasonGoal = 15,
    WorldRankingSeasonAssist = 16,

    Num=17
}

/// <summary>
/// ItemID = 0 through BuyCount = 7, so Num = 8.
/// </summary>
public enum eILSMSGShop
{
    ItemID,
    ItemType,
    ShopCategory,
    PayType,
    Price,
    PriceUSD,
    BuyLimitCount,
    BuyCount,

    Num
}

public enum eILSMSGShopBuyCool
{
    BuyItemID,
    BuyCool,
    Num
}

/// <summary>
/// Five fields, TransferMarketrID = 0 to BuyRequest = 4, Num = 5. eILSMSGTransferMarketAdjustment
/// keeps the same first two positions and extends to nine fields, Num = 9.
/// </summary>
public enum eILSMSGTransferMarket
{
    TransferMarketrID,
	PlayerID,
    ReaminTime,
	Price,
    BuyRequest,
    Num
}

public enum eILSMSGTransferMarketAdjustment
{
    TransferMarketrID,
	PlayerID,
    License,
    Grade,
    Level,
    Enhance,
    Time,
    Price,
    Type,
    Num
}

/// <summary>
/// Seasnon = 0, so HitStateN has value N for N from 1 to 6, and Num = 7.
/// </summary>
public enum eILSMSGTournamentAdjustment
{
    Seasnon,
    HitState1,
    HitState2,
    HitState3,
    HitState4,
    HitState5,
    HitState6,
    Num
}

/// <summary>
/// DividendBettingTicketN = 1 + N (2 to 5) and BettingTicketN = 5 + N (6 to 9); MyRank = 10 and Num
/// = 14.
/// </summary>
public enum eILSMSGTournamentAdjustmentResult
{
    TotalBettingTicket,
    PrevBettingTicket,
    DividendBettingTicket1,
    DividendBettingTicket2,
    DividendBettingTicket3,
    DividendBettingTicket4,
    BettingTicket1,
    BettingTicket2,
    BettingTicket3,
    BettingTicket4,
    MyRank,
    MyBettingTicket,
    MyReceiveBettingTicket,
    MyReceive,
    Num
}

/// <summary>
/// BettingTicket = 0, so MatchN has value N for N from 1 to 8, and Num = 9.
/// </summary>
public enum eILSMSGTournamentBetting
{
    BettingTicket,
    Match1,
    Match2,
    Match3,
    Match4,
    Match5,
    Match6,
    Match7,
    Match8,
    Num
}

/// <summary>
/// TotalBettingTicket = 0, DividendRate = 1, MyBetting = 2, Num = 3.
/// </summary>
public enum eILSMSGTournamentDividendRate
{
    TotalBettingTicket,
    DividendRate,
    MyBetting,
    Num
}

public enum eILSMSGTournamentDividendTeam
{
    ClubID,

    Param,
    Num
}

/// <summary>
/// Season = 0 through WinnerClubNation = 11, so Num = 12. Round and the opponent fields take 4 to
/// 7, and Rank and the winner fields take 8 to 11.
/// </summary>
public enum eILSMSGTournamentInfo
{
    Season,
    Type,
    Open,
    Join,

    Round,
    MatchClubID,
    MatchClubName,
    MatchClubNation,

    Rank,
    WinnerClubID,
    WinnerClubName,
    WinnerClubNation,
    Num
}

/// <summary>
/// The home block runs from HomeClubID = 1 to HomeParam = 6 and the away block from 7 to 12, so
/// each away field is its home counterpart plus 6. Round = 13, Match = 14, MatchTime = 15, Num =
/// 16.
/// </summary>
public enum eILSMSGTournamentMatchResult
{
    ID,

    HomeClubID,
    HomeClubName,
    HomeClubNation,
    HomeClubEmblem,
    HomeScore,
    HomeParam,
    AwayClubID,
    AwayClubName,
    AwayClubNation,
    AwayClubEmblem,
    AwayScore,
    AwayParam,
    Round,
    Match,
    MatchTime,
    Num
}

/// <summary>
/// ClubID = 0 through Param = 4, Num = 5.
/// </summary>
public enum eILSMSGTournamentTeam
{
    ClubID,
    ClubName,
    ClubNation,
    ClubEmblem,
    Param,
    Num
}

/// <summary>
/// Daily = 0, Point = 1, Num = 2.
/// </summary>
public enum eILSMSGWorldRankingDaily
{
    Daily,
    Point,
    Num
}

/// <summary>
/// Year = 0, Round = 1, Off = 2, Join = 3, DailyMatchCount = 4, Num = 5.
/// </summary>
public enum eILSMSGWorldRankingInfo
{
    Year,
    Round,
    Off,
    Join,

    DailyMatchCount,
    Num
}

/// <summary>
/// SeasonYear = 0 through SeasonRank = 3, Num = 4.
/// </summary>
public enum eILSMSGWorldRankingNewSeason
{
    SeasonYear,
    SeasonRound,
    SeasonPoint,
    SeasonRank,
    Num
}

/// <summary>
/// Club identity takes 0 to 4, match record (Point through Conceded) 5 to 10, and previous standing
/// 11 and 12, so Num = 13.
/// </summary>
public enum eILSMSGWorldRankingRanker
{
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    Emblem,

    Point,
    Win,
    Draw,
    Lose,
    Goals,
    Conceded,

    PrevPoint,
    PrevRank,

    Num
}

/// <summary>
/// Year = 0 through Rank = 6 in declaration order, so Num = 7.
/// </summary>
public enum eILSMSGWorldRankingSeasonHistory
{
    Year,
    Round,
    Point,
    Win,
    Draw,
    Lose,
    Rank,
    Num
}
#endregion CS_SPR_MSGTYPE
