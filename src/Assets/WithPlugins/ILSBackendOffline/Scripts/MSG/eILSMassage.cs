/// <summary>
/// Each enum lists the named fields of one kind of record in a fixed order. No member has an
/// explicit value, so members count up from 0 as declared and the trailing Num equals the number of
/// fields before it. Reordering, inserting or removing a member changes the value of every member
/// after it. The same name can carry different values in different enums, as Level is 3 in
/// eILSMSGChatClubInfo but 8 in eILSMSGClubInfo, so a member only has meaning within its own enum.
/// </summary>
public enum eILSMSGATeamInfo
{
    ATeamID,
    ATeamLevel,

    Num,
}


/// <summary>
/// Rank sits at 4, after the four club fields and before TotalLevel and Emblem, so Num is 7.
/// </summary>
public enum eILSMSGATeamRanker
{
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    Rank,
    TotalLevel,
    Emblem,

    Num
}

public enum eILSMSGAdvertisement
{
    Type,
    CoolTime,
    PlayCount,
    PlayLimitCount,
    Num
}

public enum eILSMSGArcade
{
    ID,
    CompleteProgress,

    Num,
}

/// <summary>
/// ID takes 0, then Clear and Complete alternate per slot, so slot n has Clear at 2n+1 and Complete
/// at 2n+2; for example Clear2 is 5 and Complete2 is 6, and Num is 11.
/// </summary>
public enum eILSMSGArcadeMission
{
    ID,
    Clear0,
    Complete0,
    Clear1,
    Complete1,
    Clear2,
    Complete2,
    Clear3,
    Complete3,
    Clear4,
    Complete4,

    Num
}

/// <summary>
/// Each building is followed by its matching Time member, so FootballStadium is 4 and
/// FootballStadiumTime is 5, up to ClubOfficeTime at 13; Num is 14.
/// </summary>
public enum eILSMSGAssociationBuildingInfo
{
    ID,
    Name,
    TotalContribution,
    UseContribution,
    FootballStadium,
    FootballStadiumTime,
    TrainingCenter,
    TrainingCenterTime,
    TicketOffice,
    TicketOfficeTime,
    HallOfFame,
    HallOfFameTime,
    ClubOffice,
    ClubOfficeTime,

    Num
}

/// <summary>
/// Repeats the building and Time block of eILSMSGAssociationBuildingInfo after sixteen more
/// members, so FootballStadium is 20 here rather than 4; Num is 31.
/// </summary>
public enum eILSMSGAssociationInfo
{
    ID,
    Name,
    FounderName,
    CreateTime,
    LeaderClubID,
    LeaderClubName,
    LeaderClubNation,
    LeaderClubLevel,
    LeaderClubEmblem,
    SubLeaderClubID,
    SubLeaderClubName,
    SubLeaderClubNation,
    SubLeaderClubLevel,
    SubLeaderClubEmblem,
    Notice,
    Introduce,
    Level,
    Emblem,
    TotalContribution,
    UseContribution,
    FootballStadium,
    FootballStadiumTime,
    TrainingCenter,
    TrainingCenterTime,
    TicketOffice,
    TicketOfficeTime,
    HallOfFame,
    HallOfFameTime,
    ClubOffice,
    ClubOfficeTime,
    MemberCount,

    Num
}

/// <summary>
/// Leader and SubLeader come first at 0 and 1, ahead of the club's own fields; Num is 13.
/// </summary>
public enum eILSMSGAssociationMember
{
    Leader,
    SubLeader,
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    ClubIntroduce,
    ClubEmblem,
    TotalContribution,
    UseContribution,
    Attendance,
    Donation,
    ConnectTime,

    Num
}

/// <summary>
/// Has the same members in the same order as eILSMSGAuctionRegister, so each name has equal values
/// in the two enums; Num is 16 in both.
/// </summary>
public enum eILSMSGAuctionClose
{
    ID,
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    ClubEmblem,
    PlayerID,
    License,
    CardType,
    Grade,
    Level,
    MaxLevel,
    Enhance,
    Lowest,
    RegTime,
    CloseTime,

    Num
}

public enum eILSMSGAuctionRegister
{
    ID,
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    ClubEmblem,
    PlayerID,
    License,
    CardType,
    Grade,
    Level,
    MaxLevel,
    Enhance,
    Lowest,
    RegTime,
    CloseTime,

    Num
}

/// <summary>
/// Tender is 7 and RegTime is 8, after AuctionID and the five club fields; Num is 9.
/// </summary>
public enum eILSMSGAuctionTender
{
    ID,
    AuctionID,
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    ClubEmblem,
    Tender,
    RegTime,

    Num
}

public enum eILSMSGBingoInfo
{
    EventFlag,
    EventCool,

    Num
}

public enum eILSMSGBingoLine
{
    Line,
    Complete,

    Num
}

public enum eILSMSGBingoPlayer
{
    License,
    Complete,

    Num
}

public enum eILSMSGBuffEventInfo
{
    BuffEventID,
    BuffEventCool,
    BuffEventAddValue,

    Num
}

public enum eILSMSGCabinet
{
    ID,
    Type,
    WearType,
    PosType,
    Grade,
    Level,
    LevelFail,

    Num
}

/// <summary>
/// The winning club fields take 2 to 7 and the MaxCount club fields take 8 to 13; Num is 14.
/// </summary>
public enum eILSMSGChallengeAreaInfo
{
    AreaID,
    AreaJoinCount,
    WinClubID,
    WinClubName,
    WinClubNation,
    WinClubLevel,
    Win,
    WinEmblem,
    MaxCountClubID,
    MaxCountClubName,
    MaxCountClubNation,
    MaxCountClubLevel,
    MaxCount,
    MaxCountEmblem,

    Num
}
public enum eILSMSGChallengeInfo
{
    Year,
    Round,
    Off,
    AreaID,
    Win,
    CurCount,
    MaxCount,

    Num
}

public enum eILSMSGChallengeNewSeason
{
    SeasonYear,
    SeasonRound,
    SeasonAreaID,
    SeasonWin,
    SeasonWinRank,
    SeasonWinTotalRank,
    SeasonMaxCount,
    SeasonMaxCountRank,
    SeasonMaxCountTotalRank,

    Num,
}

public enum eILSMSGChallengeRanker
{
    RangeID,
    AreaID,
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    Rank,
    Count,
    Emblem,

    Num
}

/// <summary>
/// Sender fields occupy 3 to 6 and receiver fields 7 to 10, leaving ChatMsg at 11 and Num at 12.
/// </summary>
public enum eILSMSGChat
{
    ChatID,
    ChannelID,
    ChatType,
    SendClubID,
    SendClubName,
    SendClubNation,
    SendClubBadge,
    ReceiveClubID,
    ReceiveClubName,
    ReceiveAssociationID,
    ReceiveAssociationName,
    ChatMsg,

    Num
}

/// <summary>
/// Tournament512WinCount and Tournament1024WinCount end the list at 13 and 14; the same pair closes
/// eILSMSGClubInfo at 63 and 64.
/// </summary>
public enum eILSMSGChatClubInfo
{
    ID,
    Name,
    Nation,
    Level,
    Emblem,
    AssociationID,
    AssociationName,
    AssociationEmblem,
    WorldRankingPoint,
    WorldRankingRank,
    DreamLeagueLeagueID,
    DreamLeagueGroupID,
    DreamLeagueRank,
    Tournament512WinCount,
    Tournament1024WinCount,

    Num
}

public enum eILSMSGChatInfo
{
    UpdateMannerPoint,

    Num
}

/// <summary>
/// The longest enum here, with Num at 65; inserting a member just after GP at 19, for example,
/// would move SP from 20 to 21 and shift every later member by one.
/// </summary>
public enum eILSMSGClubInfo
{
    ID,
    Name,
    CreateTime,
    ClubIntroduce,
    Admin,
    MannerPoint,
    MannerPointCool,
    Nation,
    Level,
    Exp,
    AssociationID,
    AssociationName,
    AssociationEmblem,
    PlayerCardCount,
    CabinetCount,
    ExpansionPlayerCardCount,
    ExpansionCabinetCount,
    PlayerCardMaxCount,
    CabinetMaxCount,
    GP,
    SP,
    TP,
    HP,
    VIP,
    DreamLeagueLeagueID,
    WorldRankingPoint,
    MatchPoint,
    MatchPointCool,
    MatchPointCount,
    ConditionPoint,
    ConditionPointCool,
    ConditionPointCount,
    TeamEmblem,
    TeamUniform,
    TeamColor,
    TeamInstructionAttack,
    TeamInstructionDefense,
    Captain,
    Striker,
    PlayMaker,
    ThrowerLeft,
    ThrowerRight,
    FreeKickerLeft,
    FreeKickerRight,
    CornerKickerLeft,
    CornerKickerRight,
    /// <summary>
    /// Each social entry is a value, Cool and Success triple: SocialSponser covers 46 to 48,
    /// SocialStadium 49 to 51 and SocialStaff 52 to 54.
    /// </summary>
    SocialSponser,
    SocialSponserCool,
    SocialSponserSuccess,
    SocialStadium,
    SocialStadiumCool,
    SocialStadiumSuccess,
    SocialStaff,
    SocialStaffCool,
    SocialStaffSuccess,
    SubscriptionCool,
    SubscriptionDay,
    AddExpItem,
    AddExpCool,
    QuickViewItem,
    QuickViewCool,
    FriendInvite,
    ChangeClubName,
    Tournament512WinCount,
    Tournament1024WinCount,

    Num
}



public enum eILSMSGCollection
{
    PlayerLicenseBaseID,
    PlayerRegisterProgress,

    Num
}

/// <summary>
/// PlayerLicenseBaseID takes 0, so each PlayerRegisterN member has the value N, from 1 to 10, and
/// Num is 11.
/// </summary>
public enum eILSMSGCollectionPlayer
{
    PlayerLicenseBaseID,
    PlayerRegister1,
    PlayerRegister2,
    PlayerRegister3,
    PlayerRegister4,
    PlayerRegister5,
    PlayerRegister6,
    PlayerRegister7,
    PlayerRegister8,
    PlayerRegister9,
    PlayerRegister10,

    Num,
}

public enum eILSMSGCreateClub
{
    Account,
    ClubID,
    ClubName,
    CreateTime,
    Num,
}

public enum eILSMSGDaily
{
    DailyCount,
    DailyReward,
    Banner,
    LoginKey,
    Num
}

/// <summary>
/// Win, Draw and Lose are 7, 8 and 9, followed by Goals and Conceded at 10 and 11; Num is 13.
/// </summary>
public enum eILSMSGDreamLeagueClub
{
    Daily,
    Rank,
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    Emblem,
    Win,
    Draw,
    Lose,
    Goals,
    Conceded,
    MatchState,

    Num,
}

public enum eILSMSGDreamLeagueInfo
{
    Year,
    Round,
    Off,
    League,
    Group,
    Daily,

    Num,
}

public enum eILSMSGDreamLeagueNewSeason
{
    SeasonYear,
    SeasonRound,
    SeasonLeagueID,
    SeasonGroupID,
    SeasonRank,

    Num,
}

public enum eILSMSGDreamLeagueSeasonHistory
{
    Year,
    Round,
    LeagueID,
    GroupID,
    Win,
    Draw,
    Lose,
    Rank,
    Num
}

public enum eILSMSGEvent
{
    EventID,
    EventFlag,
    EventCool,
    EventExchageCool,
    EventUseCount,
    EventRankCount,
    EventReward,
    Num
}

public enum eILSMSGEventMatchCool
{
    ArcadeEvent,
    ATeamEvent,
    Num
}

/// <summary>
/// Rank and EventCount lead at 0 and 1, with the club fields from 2 to 6; Num is 7.
/// </summary>
public enum eILSMSGEventRanker
{
    Rank,
    EventCount,
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    Emblem,
    Num
}

public enum eILSMSGExternalEventInfo
{
    EventFlag,
    EventCool,

    Num
}

/// <summary>
/// Win, Draw and Lose close the list at 14 to 16, so Num is 17.
/// </summary>
public enum eILSMSGFriend
{
    ClubID,
    ClubName,
    ClubNation,
    ClubLevel,
    ClubIntroduce,
    WorldRankingPoint,
    State,
    RequestTime,
    Emblem,
    ConnectTime,
    Match,
    MatchCool,
    Trophy,
    TrophyCool,
    Win,
    Draw,
    Lose,

    Num
}

public enum eILSMSGGPTicket
{
    ID,
    GPTicket,
    GPID,

    Num,
}

/// <summary>
/// PrevRank and PrevTotalRank sit at 8 and 9 after CurCount and MaxCount; Num is 10.
/// </summary>
public enum eILSMSGHomeChallengeInfo
{
    Year,
    Round,
    Off,
    AreaID,
    Rank,
    TotalRank,
    CurCount,
    MaxCount,
    PrevRank,
    PrevTotalRank,
    Num,
}

public enum eILSMSGHomeDreamLeagueInfo
{
    Year,
    Round,
    Off,
    LeagueID,
    GroupID,
    Rank,
    Win,
    Draw,
    Lose,
    MatchCount,
    PrevRank,
    Num,
}

public enum eILSMSGHomeTournamentInfo
{
    Season,
    Type,
    Open,
    Join,
    Round,
    Rank,
    WinnerClubID,
    WinnerClubName,
    WinnerClubNation,
    Num,
}

public enum eILSMSGHomeWorldRankingInfo
{
    Year,
    Round,
    Off,
    Join,
    Point,
    Rank,
    Win,
    Draw,
    Lose,
    MatchCount,
    PrevPoint,
    Num,
}

public enum eILSMSGInventory
{
    InventoryItemID,
    InventoryItemCount,
    InventoryItemCountLimit,
    Num

}

public enum eILSMSGWelvatixAccount
{
    Mode,
    Result,
    Message,
    USN,
    NationCode,
    Num
}

/// <summary>
/// ClubID at 0 precedes seven rank fields numbered 1 to 7, so Num is 8.
/// </summary>
public enum eILSMSGLastSeasonRankInfo
{
    ClubID,
    ATeamRank,
    WorldRankingRank,
    DreamLeagueRank,
    ChallengeRank,
    ChallengeTotalRank,
    Tournament512Rank,
    Tournament1024Rank,
    Num
}

public enum eILSMSGLogin
{
    Account,
    ClubID,
    Num
}

/// <summary>
/// RemainTime is the last field at 7, so Num is 8.
/// </summary>
public enum eILSMSGMail
{
    ID,
    ClubID,
    SendUserName,
    Title,
    ItemID,
    ItemCount,
    Param,
    RemainTime,
    Num
}

/// <summary>
/// ClubID and PlayerID take 0 and 1, and the eight stats run from Attack at 2 to Goalkeeper at 9;
/// Num is 10.
/// </summary>
public enum eILSMSGMatchAddStats
{
    ClubID,
    PlayerID,
    Attack,
    Defense,
    Dribble,
    Pass,
    Strength,
    Technique,
    Teamwork,
    Goalkeeper,

    Num

}

public enum eILSMSGMatchExp
{
    ClubExp,
    PlayerExp,
    Num,
}

/// <summary>
/// Five fields, from MatchClubID at 0 to MatchTime at 4, give Num 5.
/// </summary>
public enum eILSMSGMatchHistory
{
    MatchClubID,
    MatchClubName,
    HomeScore,
    AwayScore,
    MatchTime,

    Num
}
