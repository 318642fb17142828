/*
 * Declares one int-backed enum of numeric codes grouped by request name. A few standalone codes
 * sit below one million. From NewAccount on, each group's base value is a multiple of one million,
 * and its suffixed entries are written as base plus a small offset, so every entry in a group lies
 * between its base and base + 1301. Members are compile-time constants, so a changed value only
 * takes effect in code rebuilt against this enum.
 */
using UnityEngine;

/// <summary>
/// No member equals 0, so default(eILSServerErrorMessage), an unassigned field of this type or a
/// cast from 0 matches no name. For such a value ToString gives "0" and Enum.IsDefined returns
/// false, as it does for any int not listed below.
/// </summary>
public enum eILSServerErrorMessage
		{
				/// <summary>
				/// The six standalone codes step by 10000 from 10000 to 60000 and have no suffixed
				/// entries, so they stay clear of every million-based group.
				/// </summary>
				ServerCheck = 10000,
				VersionUpdate = 20000,
				AccountBlock = 30000,
				AbnormalConnect  = 40000,
				DuplicateLogin = 50000, //중복로그인
				AbnormalMessage = 60000,// 비정상 메시지 처리 

				/// <summary>
				/// Suffixed entries are written relative to their base, so NewAccount_AlreadyExist
				/// is 1000000 + 1 = 1000001, and changing NewAccount would carry it along; a
				/// literal 1000001 would not.
				/// </summary>
				NewAccount = 1000000,
				NewAccount_AlreadyExist = NewAccount + 1,



				/// <summary>
				/// AccountLogin takes offsets 1 and 2, giving 2000001 for the wrong-password entry
				/// and 2000002 for the missing-account entry.
				/// </summary>
				AccountLogin = 2000000,
				AccountLogin_WrongPassword = AccountLogin + 1, 
				AccountLogin_IsNotExistAccount = AccountLogin + 2, 
				/// <summary>
				/// The bases from 3000000 to 9000000 carry no suffixed entries, so each of these
				/// groups defines only its base value.
				/// </summary>
				GuestLogin = 3000000, 
				GoogleLogin = 4000000,
				FacebookLogin = 5000000,
				WelvatixLogin = 6000000,

				GuestChangeGoogleLogin = 7000000, 
				GuestChangeFacebookLogin = 8000000, 
				GuestChangeWelvatixLogin = 9000000, 

			
		/* new-  Club ---------------------------------------------------------------- */
				DuplicateClubName           = 10000000,
				/// <summary>
				/// DuplicateClubName opens the run at 10000000, the first base above the login
				/// groups; its two outcomes are 10000001 and 10000002.
				/// </summary>
				DuplicateClubName_AvailableClubName           = DuplicateClubName + 1,
				DuplicateClubName_AlreadyExist        = DuplicateClubName + 2,

				/// <summary>
				/// CreateClub_AlreadyExist is 11000001, a different value from
				/// NewAccount_AlreadyExist (1000001) and DuplicateClubName_AlreadyExist (10000002)
				/// despite the shared suffix, so a check for that suffix must name each group's
				/// entry.
				/// </summary>
				CreateClub          = 11000000,
				CreateClub_AlreadyExist        = CreateClub + 1,


				/// <summary>
				/// Bases 12000000 through 19000000 define no outcomes; each is one million above
				/// the last, the step most groups here keep.
				/// </summary>
				MyClubTotalData           = 12000000,	
				MyClubData           = 13000000,	
				MyClubInfo           = 14000000,	
				MyClubState           = 15000000,
				MyPlayerList           = 16000000,
				MyClubAlarm           = 17000000,

				UpdateMyClubAlarm           = 18000000,
				HomeInfo           = 19000000,

				/// <summary>
				/// SendChat_IsNotExistWhisperClub is 20000001, while
				/// ChatClubInfo_IsNotExistWhisperClub further down is 98000001, so the two are not
				/// interchangeable.
				/// </summary>
				SendChat           = 20000000,
				SendChat_IsNotExistWhisperClub        = SendChat + 1,
				SendChat_ChatBlock        = SendChat + 2,

				ChatList           = 21000000,
				ChatList_ChannelIsNotExistChat        = ChatList + 1,
				ChatList_IsNotExistChat           = ChatList + 2,

				SaveSquad           = 22000000,
				SaveSquad_PlayerCardInTraining     = SaveSquad + 1,

				ShopList           = 23000000,
				BuyPlayerCard           = 24000000,
				/// <summary>
				/// BuyPlayerCard uses offsets 1 and 2, then jumps to 101:
				/// BuyPlayerCard_PlayerCardFull is 24000000 + 101 = 24000101, with nothing defined
				/// at 3 to 100.
				/// </summary>
				BuyPlayerCard_IsNotEnoughSP        = BuyPlayerCard + 1,
				BuyPlayerCard_FreeBuyDayMaxOver        = BuyPlayerCard + 2,
				/// <summary>
				/// The +101 offset for PlayerCardFull repeats in MatchReward (81000101), but
				/// ReceiveMail_PlayerCardFull uses +2, so the low digits alone do not identify that
				/// outcome.
				/// </summary>
				BuyPlayerCard_PlayerCardFull        = BuyPlayerCard + 101,

				BuyEquipment           = 25000000,
				BuyEquipment_IsNotEnoughSP        = BuyEquipment + 1,
				/// <summary>
				/// CabinetFull sits at +201 here (25000201) and in ReceiveMail and MatchReward,
				/// while DetachEquipment_CabinetFull uses +1 (175000001).
				/// </summary>
				BuyEquipment_CabinetFull          = BuyEquipment + 201,


				/// <summary>
				/// BuyETC keeps +1 for its SP shortage and then steps by 100 from +601 to +1301,
				/// eight entries in that run.
				/// </summary>
				BuyETC           = 26000000,
				BuyETC_IsNotEnoughSP        = BuyETC + 1,
				/// <summary>
				/// The offsets from 601 to 1301 recur with the same suffixes in ReceiveMail and
				/// MatchReward. For example, AutoMatchCountLimit is 26001301 here, 57001301 under
				/// ReceiveMail and 81001301 under MatchReward, so value minus base gives 1301 in
				/// all three.
				/// </summary>
				BuyETC_AlreadyMatchPointMax        = BuyETC + 601,
				BuyETC_AlreadyCondtionPointMax        = BuyETC + 701,
				BuyETC_CannotExpansionPlayerCard        = BuyETC + 801,
				BuyETC_CannotExpansionCabinet        = BuyETC + 901,
				BuyETC_AddExpStillTimeRemain        = BuyETC + 1001,
				BuyETC_QuickViewStillTimeRemain        = BuyETC + 1101,
				BuyETC_AlreadyExistChangeClubName        = BuyETC + 1201,
				BuyETC_AutoMatchCountLimit        = BuyETC + 1301,


				/// <summary>
				/// BuyGP lists eight outcomes at +1 to +8, ending at 27000008; BuyGPIOS repeats the
				/// same suffixes at the same offsets from 28000000.
				/// </summary>
				BuyGP           = 27000000,
				BuyGP_AlreadyReceive        = BuyGP + 1 ,
				BuyGP_FailedIOSVerify1        = BuyGP + 2 ,
				BuyGP_FailedIOSVerify2        = BuyGP + 3 ,
				BuyGP_FailedIOS        = BuyGP + 4 ,
				BuyGP_IsNotExistOrderID        = BuyGP + 5 ,
				BuyGP_FailedVerify1        = BuyGP + 6 ,
				BuyGP_FailedVerify2        = BuyGP + 7 ,
				BuyGP_FailedPublicKey        = BuyGP + 8 ,

	
				/// <summary>
				/// Each BuyGPIOS entry is exactly 1000000 above its BuyGP namesake, e.g.
				/// BuyGPIOS_FailedPublicKey 28000008 against BuyGP_FailedPublicKey 27000008.
				/// </summary>
				BuyGPIOS           = 28000000,
				BuyGPIOS_AlreadyReceive        = BuyGPIOS + 1 ,
				BuyGPIOS_FailedIOSVerify1        = BuyGPIOS + 2 ,
				BuyGPIOS_FailedIOSVerify2        = BuyGPIOS + 3 ,
				BuyGPIOS_FailedIOS        = BuyGPIOS + 4 ,
				BuyGPIOS_IsNotExistOrderID        = BuyGPIOS + 5 ,
				BuyGPIOS_FailedVerify1        = BuyGPIOS + 6 ,
				BuyGPIOS_FailedVerify2        = BuyGPIOS + 7 ,
				BuyGPIOS_FailedPublicKey        = BuyGPIOS + 8 ,
		




				/// <summary>
				/// This group repeats the same eight offsets from 29000000 and adds a ninth at +9,
				/// 29000009, the largest offset of the three GP purchase groups.
				/// </summary>
				BuyGPWelvatix           = 29000000,
				BuyGPWelvatix_AlreadyReceive        = BuyGPWelvatix + 1 ,
				BuyGPWelvatix_FailedIOSVerify1        = BuyGPWelvatix + 2 ,
				BuyGPWelvatix_FailedIOSVerify2        = BuyGPWelvatix + 3 ,
				BuyGPWelvatix_FailedIOS        = BuyGPWelvatix + 4 ,
				BuyGPWelvatix_IsNotExistOrderID        = BuyGPWelvatix + 5 ,
				BuyGPWelvatix_FailedVerify1        = BuyGPWelvatix + 6 ,
				BuyGPWelvatix_FailedVerify2        = BuyGPWelvatix + 7 ,
				BuyGPWelvatix_FailedPublicKey        = BuyGPWelvatix + 8 ,
				BuyGPWelvatix_FailedBuyWelvatix        = BuyGPWelvatix + 9 ,


				/// <summary>
				/// BuySP_IsNotEnoughSP is 30000001, the same offset that BuyPlayerCard,
				/// BuyEquipment and BuyETC use for their SP shortage.
				/// </summary>
				BuySP           = 30000000,
				BuySP_IsNotEnoughSP        = BuySP + 1,	

				/// <summary>
				/// GPTicket has three outcomes, 31000001 to 31000003.
				/// </summary>
				GPTicket        = 31000000,
				GPTicket_AvailableBuyLimitOverAccount        = GPTicket + 1,
				GPTicket_LowVIPLevel        = GPTicket + 2,
				GPTicket_RemainPeriodDay        = GPTicket + 3,



				/// <summary>
				/// The three list bases at 32000000 to 34000000 define no outcomes.
				/// </summary>
				FriendList           = 32000000,
				FriendReceiveList       = 33000000,
				FriendRequestList       = 34000000,

				/// <summary>
				/// From FriendAdd to FriendMatch each base steps by one million (35000000 to
				/// 43000000) and numbers its outcomes from +1 upward.
				/// </summary>
				FriendAdd         = 35000000,
				FriendAdd_StateCannotSendRequest      = FriendAdd + 1,
				FriendAdd_OpponentClubReceiveListFull      = FriendAdd + 2,
				FriendAdd_FriendListFull      = FriendAdd + 3,

				FriendCancel         = 36000000,
				FriendCancel_IsNotRequestState       = FriendCancel + 1,

				FriendDelete         = 37000000,
				FriendDelete_DeleteDayMaxOver       = FriendDelete + 1,
				FriendDelete_OpponentClubIsNotFriendState       = FriendDelete + 2,

				/// <summary>
				/// FriendAccept_FriendListFull is +2 (38000002), whereas FriendAdd_FriendListFull
				/// is +3 (35000003).
				/// </summary>
				FriendAccept         = 38000000,
				FriendAccept_IsNotReceiveState       = FriendAccept + 1,
				FriendAccept_FriendListFull       = FriendAccept + 2,
				FriendAccept_OpponentClubFriendListFull = FriendAccept + 3,

				FriendReject         = 39000000,
				FriendReject_IsNotReceiveState       = FriendReject + 1,

				FriendSearch         = 40000000,
				FriendSearch_ClubNameBlank       = FriendSearch + 1,

				FriendRecommend       = 41000000,

				FriendTrophy       = 42000000,
				FriendTrophy_TrophyReceiveDayMaxOver       = FriendTrophy + 1,

				/// <summary>
				/// FriendMatch_FriendlyMatchDayMaxOver (43000002) and
				/// FriendlyMatchTeamInfo_FriendlyMatchDayMaxOver (74000002) share the offset but
				/// not the value, because their bases differ.
				/// </summary>
				FriendMatch       = 43000000,
				FriendMatch_IsNotFriend       = FriendMatch + 1,
				FriendMatch_FriendlyMatchDayMaxOver       = FriendMatch + 2,




				/// <summary>
				/// RegisterCaptain has one outcome, 44000001.
				/// </summary>
				RegisterCaptain = 44000000, 
				RegisterCaptain_RegisterIsSquadPlayerCard = RegisterCaptain + 1,

				/// <summary>
				/// UpgradeSocial places its SP shortage at +3 (45000003), unlike the +1 used by the
				/// purchase groups; the offset of a shared suffix is set per group.
				/// </summary>
				UpgradeSocial = 45000000, 
				UpgradeSocial_UpgradeCompleteState = UpgradeSocial + 1 ,
				UpgradeSocial_UpgradeProcessState = UpgradeSocial + 2 ,
				UpgradeSocial_IsNotEnoughSP = UpgradeSocial + 3,

				/// <summary>
				/// UpgradeSocialComplete's two outcomes, 46000001 and 46000002, carry the negated
				/// forms of UpgradeSocial's +1 and +2 names.
				/// </summary>
				UpgradeSocialComplete = 46000000, 
				UpgradeSocialComplete_IsNotUpgradeCompleteState = UpgradeSocialComplete + 1 ,
				UpgradeSocialComplete_IsNotUpgradeProcessState = UpgradeSocialComplete + 2 ,

				/// <summary>
				/// Addup runs +1 to +6, so its last outcome is 47000006; Enhance below reuses
				/// several of these suffixes in a different order.
				/// </summary>
				Addup = 47000000, 
				Addup_IsNotConsumeCard = Addup + 1,
				Addup_TargetCardSameConsumeCard = Addup + 2,
				Addup_ConsumeCardIsNotReservePlayerCard = Addup + 3,
				Addup_IsNotEnoughInventoryCount = Addup + 4,
				Addup_TargetCardMaxGrade = Addup + 5,
				Addup_IsNotEnoughSP = Addup + 6,


			

				/// <summary>
				/// Combine runs +1 to +7; its SP shortage is +4 (48000004) and its inventory
				/// outcome +7 (48000007).
				/// </summary>
				Combine = 48000000, 
				Combine_IsNotConsumeCard = Combine + 1,
				Combine_PlayerCard1SamePlayerCard2 = Combine + 2,
				Combine_PlayerCard1IsNotReservePlayerCard = Combine + 3,
				Combine_IsNotEnoughSP = Combine + 4,
				Combine_PlayerCard2IsNotReservePlayerCard = Combine + 5,
				Combine_IsNotSameGrade = Combine + 6,
				Combine_IsNotEnoughInventoryCount = Combine + 7,

				TrainingCampList = 49000000, 


				TrainingCamp = 50000000, 
				TrainingCamp_IsNotReservePlayerCard = TrainingCamp + 1,
				TrainingCamp_IsNotEnoughGP = TrainingCamp + 2,
				TrainingCamp_IsNotEnoughSP = TrainingCamp + 3,
				TrainingCamp_AlreadyTrainingCamp = TrainingCamp + 4,

				/// <summary>
				/// TrainingCampComplete_PlayerCardIsNotTraining is 51000001; TrainingCampCancel
				/// repeats that suffix at 111000001.
				/// </summary>
				TrainingCampComplete = 51000000, 
				TrainingCampComplete_PlayerCardIsNotTraining = TrainingCampComplete + 1,
				TrainingCampComplete_RemainTrainingCool = TrainingCampComplete + 2,



				/// <summary>
				/// CabinetList defines no outcomes, and SellEquipment has one at 53000001.
				/// </summary>
				CabinetList = 52000000,
				SellEquipment = 53000000, 
				SellEquipment_WearEquipmentIsNotSell = SellEquipment + 1,


				/// <summary>
				/// UpgradeEquipment's three outcomes at +1 to +3 reappear with identical suffixes
				/// and offsets under PlayerUpgradeEquipment, at 88000001 to 88000003.
				/// </summary>
				UpgradeEquipment = 54000000, 
				UpgradeEquipment_EquipmentMaxLevel = UpgradeEquipment + 1 ,
				UpgradeEquipment_IsNotEnoughSP = UpgradeEquipment + 2,
				UpgradeEquipment_FailedUpgrade = UpgradeEquipment + 3,

				WearEquipment = 55000000, 




				/// <summary>
				/// The mail bases are 56000000, 57000000 and 58000000; only ReceiveMail defines
				/// outcomes.
				/// </summary>
				MailList               = 56000000,
				ReceiveMail               = 57000000,
				/// <summary>
				/// ReceiveMail starts with +1 and +2, skips to +201 for CabinetFull, and then
				/// mirrors BuyETC's +601 to +1301 run, e.g. ReceiveMail_CannotExpansionCabinet is
				/// 57000901.
				/// </summary>
				ReceiveMail_ExpiryTimeOver         = ReceiveMail + 1,
				ReceiveMail_PlayerCardFull             = ReceiveMail + 2,
				ReceiveMail_CabinetFull               = ReceiveMail + 201,
				ReceiveMail_AlreadyMatchPointMax               = ReceiveMail + 601,
				ReceiveMail_AlreadyCondtionPointMax               = ReceiveMail + 701,
				ReceiveMail_CannotExpansionPlayerCard               = ReceiveMail + 801,
				ReceiveMail_CannotExpansionCabinet               = ReceiveMail + 901,
				ReceiveMail_AddExpStillTimeRemain               = ReceiveMail + 1001,
				ReceiveMail_QuickViewStillTimeRemain               = ReceiveMail + 1101,
				ReceiveMail_AlreadyExistChangeClubName               = ReceiveMail + 1201,
				ReceiveMail_AutoMatchCountLimit               = ReceiveMail + 1301,

				DeleteMail               = 58000000,


				/// <summary>
				/// The mission bases run from 59000000 to 66000000; only the clear and complete
				/// groups define outcomes.
				/// </summary>
				MissionAllList       = 59000000,

				MissionTutorialList       = 60000000,

				MissionTutorialClear       = 61000000,
				MissionTutorialClear_AlreadyClear      = MissionTutorialClear + 1,

				MissionTutorialComplete       = 62000000,
				/// <summary>
				/// MissionTutorialComplete puts IsNotClear at +1 and AlreadyComplete at +2
				/// (62000001, 62000002), the order ArcadeMissionComplete repeats.
				/// </summary>
				MissionTutorialComplete_IsNotClear      = MissionTutorialComplete + 1,
				MissionTutorialComplete_AlreadyComplete      = MissionTutorialComplete + 2,


				MissionDailyList       = 63000000,
				MissionDailyComplete       = 64000000,
				/// <summary>
				/// MissionDailyComplete and MissionComplete reverse that order: AlreadyComplete is
				/// +1 and IsNotClear +2, giving 64000001 and 64000002 here.
				/// </summary>
				MissionDailyComplete_AlreadyComplete      = MissionDailyComplete + 1,
				MissionDailyComplete_IsNotClear      = MissionDailyComplete + 2,


				MissionList       = 65000000,

				MissionComplete       = 66000000,
				MissionComplete_AlreadyComplete      = MissionComplete + 1,
				MissionComplete_IsNotClear      = MissionComplete + 2,



				/// <summary>
				/// The arcade groups take 67000000 to 71000000; only the clear and complete groups
				/// carry outcomes.
				/// </summary>
				ArcadeInfo       = 67000000,
				ArcadeMissionList       = 68000000,


				ArcadeMissionClear       = 69000000,
				/// <summary>
				/// ArcadeMissionClear_AlreadyClear is 69000001, matching the +1 offset of
				/// MissionTutorialClear_AlreadyClear (61000001).
				/// </summary>
				ArcadeMissionClear_AlreadyClear      = ArcadeMissionClear + 1,


				ArcadeMissionComplete       = 70000000,
				ArcadeMissionComplete_IsNotClear      = ArcadeMissionComplete + 1,
				ArcadeMissionComplete_AlreadyComplete      = ArcadeMissionComplete + 2,


				ArcadeMatchTeamInfo       = 71000000,


				WorldRankingRankerList       = 72000000,
				WorldRankingMatchTeamSearch       = 73000000,	
				/// <summary>
				/// WorldRankingMatchTeamSearch defines three outcomes, 73000001 to 73000003.
				/// </summary>
				WorldRankingMatchTeamSearch_CannotSearchMatchTeam      = WorldRankingMatchTeamSearch + 1,	
				WorldRankingMatchTeamSearch_ComingSoonNewSeason      = WorldRankingMatchTeamSearch + 2,	
				WorldRankingMatchTeamSearch_MatchDayMaxOver      = WorldRankingMatchTeamSearch + 3,	





				/// <summary>
				/// FriendlyMatchTeamInfo's two outcomes, 74000001 and 74000002, take the same
				/// suffixes and offsets as FriendMatch's.
				/// </summary>
				FriendlyMatchTeamInfo       = 74000000,
				FriendlyMatchTeamInfo_IsNotFriend       = FriendlyMatchTeamInfo + 1,
				FriendlyMatchTeamInfo_FriendlyMatchDayMaxOver       = FriendlyMatchTeamInfo + 2,	

				/// <summary>
				/// MatchStart_IsNotEnoughMatchPoint is 75000001, while
				/// TournamentJoin_IsNotEnoughMatchPoint is 91000003.
				/// </summary>
				MatchStart       = 75000000,
				MatchStart_IsNotEnoughMatchPoint       = MatchStart + 1,

				/// <summary>
				/// The bases from 76000000 to 80000000 define no outcomes.
				/// </summary>
				MatchGiveup       = 76000000,
				MatchResult       = 77000000,
				MatchResultClubExp       = 78000000,
				MatchResultPlayerExp       = 79000000,
				MatchResultRewardList       = 80000000,

				/// <summary>
				/// MatchReward combines three patterns: +1 to +3 for its own outcomes, +101 and
				/// +201 as in BuyPlayerCard and BuyEquipment, and +601 to +1301 as in BuyETC.
				/// </summary>
				MatchReward       = 81000000,
				MatchReward_LoseMatch       = MatchReward + 1 ,
				MatchReward_AlreadyRewardMax       = MatchReward + 2 ,
				MatchReward_IsNotEnoughGP       = MatchReward + 3 ,

				/// <summary>
				/// MatchReward_PlayerCardFull is 81000000 + 101 = 81000101, and
				/// MatchReward_CabinetFull is 81000201.
				/// </summary>
				MatchReward_PlayerCardFull       = MatchReward + 101 ,
				MatchReward_CabinetFull       = MatchReward + 201 ,

				MatchReward_AlreadyMatchPointMax       = MatchReward + 601 ,
				MatchReward_AlreadyCondtionPointMax       = MatchReward + 701 ,
				MatchReward_CannotExpansionPlayerCard       = MatchReward + 801 ,
				MatchReward_CannotExpansionCabinet       = MatchReward + 901 ,
				MatchReward_AddExpStillTimeRemain       = MatchReward + 1001 ,
				MatchReward_QuickViewStillTimeRemain       = MatchReward + 1101 ,
				MatchReward_AlreadyExistChangeClubName       = MatchReward + 1201 ,
				MatchReward_AutoMatchCountLimit       = MatchReward + 1301 ,



				/// <summary>
				/// The history bases run from 82000000 to 86000000 and define no outcomes.
				/// </summary>
				WorldRankingSeasonHistory       = 82000000,
				ArcadeHistory       = 83000000,
				WorldRankingHistory       = 84000000,
				FriendlyHistory       = 85000000,
				TournamentHistory       = 86000000,

				TournamentMatchResultList       = 87000000,


				PlayerUpgradeEquipment      = 88000000,
				PlayerUpgradeEquipment_EquipmentMaxLevel      = PlayerUpgradeEquipment + 1,
				PlayerUpgradeEquipment_IsNotEnoughSP      = PlayerUpgradeEquipment + 2,
				PlayerUpgradeEquipment_FailedUpgrade      = PlayerUpgradeEquipment + 3,

				/// <summary>
				/// ChangePlayerSkill has two outcomes, 89000001 and 89000002, the second a GP
				/// shortage.
				/// </summary>
				ChangePlayerSkill      = 89000000,
				ChangePlayerSkill_IsNotPlayerSkill = ChangePlayerSkill + 1,
				ChangePlayerSkill_IsNotEnoughGP = ChangePlayerSkill + 2,


				TournamentInfo      = 90000000,


				/// <summary>
				/// TournamentJoin lists six outcomes ending at 91000006, with its SP shortage at
				/// +2.
				/// </summary>
				TournamentJoin      = 91000000,
				TournamentJoin_IsNotTournamentMatchTime      = TournamentJoin + 1,
				TournamentJoin_IsNotEnoughSP      = TournamentJoin + 2,
				TournamentJoin_IsNotEnoughMatchPoint      = TournamentJoin + 3,
				TournamentJoin_JoinPlayerFull      = TournamentJoin + 4,
				TournamentJoin_AlreadyTournamentJoin      = TournamentJoin + 5,
				TournamentJoin_AlreadyAnotherTournamentJoin      = TournamentJoin + 6,


				ClubIntroduce      = 92000000,

				ChangePlayerName      = 93000000,




				/// <summary>
				/// WorldRankingNewSeasonAlarm's two outcomes (94000001, 94000002) reappear with the
				/// same suffixes and offsets under DreamLeagueNewSeasonAlarm, at 103000001 and
				/// 103000002.
				/// </summary>
				WorldRankingNewSeasonAlarm      = 94000000,
				WorldRankingNewSeasonAlarm_IsNotMadeNewSeason      = WorldRankingNewSeasonAlarm + 1,
				WorldRankingNewSeasonAlarm_IsNotExistSeason      = WorldRankingNewSeasonAlarm + 2,



				SellPlayerCard      = 95000000,
				SellPlayerCard_CanSellReservePlayerCard      = SellPlayerCard + 1,



				ReviewAlarm      = 96000000,
				ReviewAlarm_IsNotReceiveState      = ReviewAlarm + 1,
				ReviewAlarm_AlreadyReceiveReward      = ReviewAlarm + 2,



				FriendInvitation      = 97000000,


				/// <summary>
				/// ChatClubInfo_IsNotExistWhisperClub is 98000001, distinct from SendChat's entry
				/// with the same suffix.
				/// </summary>
				ChatClubInfo      = 98000000,
				ChatClubInfo_IsNotExistWhisperClub      = ChatClubInfo + 1,


				DreamLeagueInfo     = 99000000,
				/// <summary>
				/// DreamLeagueClubList at 100000000 is the first nine-digit value; every later base
				/// stays a whole multiple of one million.
				/// </summary>
				DreamLeagueClubList     = 100000000,

				/// <summary>
				/// DreamLeagueMatchTeamInfo numbers its outcomes +1 to +3; its MatchDayMaxOver is
				/// +1, whereas WorldRankingMatchTeamSearch_MatchDayMaxOver is +3.
				/// </summary>
				DreamLeagueMatchTeamInfo     = 101000000,
				DreamLeagueMatchTeamInfo_MatchDayMaxOver   = DreamLeagueMatchTeamInfo + 1, 	
				DreamLeagueMatchTeamInfo_ComingSoonNewSeason   = DreamLeagueMatchTeamInfo + 2, 	
				DreamLeagueMatchTeamInfo_IsNotSameDreamLeague   = DreamLeagueMatchTeamInfo + 3, 	

				DreamLeagueSeasonHistory      = 102000000,

				DreamLeagueNewSeasonAlarm      = 103000000,
				DreamLeagueNewSeasonAlarm_IsNotMadeNewSeason      = DreamLeagueNewSeasonAlarm + 1,
				DreamLeagueNewSeasonAlarm_IsNotExistSeason      = DreamLeagueNewSeasonAlarm + 2,


				WorldRankingInfo      = 104000000,


				/// <summary>
				/// ChangeClubName_AlreadyExist is 105000001, not the BuyETC, ReceiveMail or
				/// MatchReward entries at offset 1201 whose names also mention ChangeClubName.
				/// </summary>
				ChangeClubName      = 105000000,
				ChangeClubName_AlreadyExist      = ChangeClubName + 1,


				/// <summary>
				/// Enhance keeps Addup's +1 and +2 suffixes but moves the rest: its SP shortage is
				/// +4 (106000004) where Addup's is +6, and its reserve-card outcome is +5 where
				/// Addup's is +3.
				/// </summary>
				Enhance = 106000000, 
				Enhance_IsNotConsumeCard = Enhance + 1,
				Enhance_TargetCardSameConsumeCard = Enhance + 2,
				Enhance_AlreadyMaxEnhance = Enhance + 3,
				Enhance_IsNotEnoughSP = Enhance + 4,
				Enhance_ConsumeCardIsNotReservePlayerCard = Enhance + 5,
				Enhance_IsNotEnoughInventoryCount = Enhance + 6,

				/// <summary>
				/// ATeamInfo and ATeamMatchTeamInfo, at 107000000 and 108000000, define no
				/// outcomes.
				/// </summary>
				ATeamInfo = 107000000,


				ATeamMatchTeamInfo = 108000000,




			
				/// <summary>
				/// SellEquipmentGrade has one outcome, 109000001.
				/// </summary>
				SellEquipmentGrade = 109000000, 
				SellEquipmentGrade_IsNotEquipmentGrade = SellEquipmentGrade + 1,

				LockPlayerCard = 110000000, 
				TrainingCampCancel = 111000000, 
				TrainingCampCancel_PlayerCardIsNotTraining = TrainingCampCancel + 1,


				/// <summary>
				/// The event bases take 112000000 to 115000000; only EventItemExchange defines an
				/// outcome, 113000001.
				/// </summary>
				EventInfo             = 112000000,
				EventItemExchange             = 113000000, 
				EventItemExchange_IsNotEnoughEventItem             = EventItemExchange + 1, 

				EventItemRankList             = 114000000, 
				EventItemRankReward             = 115000000, 

				/// <summary>
				/// The bases from 116000000 to 120000000 define no outcomes.
				/// </summary>
				ExpTransfer = 116000000, 
				ChangePrivateTactics = 117000000, 
				ChangeEmblem = 118000000, 
				ChangeUniform = 119000000, 
				TrainingCampEarlyComplete = 120000000, 


				/// <summary>
				/// UpdateMannerPoint and NoMannerReport, at 121000000 and 122000000, define no
				/// outcomes.
				/// </summary>
				UpdateMannerPoint = 121000000, 
				NoMannerReport = 122000000, 

				DreamLeagueOtherLeagueInfo = 123000000,


				BuffEventList = 124000000, 



				DreamLeaguePlayerRecordList = 125000000,
				WorldRankingPlayerRecordList = 126000000,


				/// <summary>
				/// The collection bases run from 127000000 to 129000000.
				/// </summary>
				CollectionInfo             = 127000000, 
				CollectionPlayerList             = 128000000, 
				CollectionPlayerRegister             = 129000000, 


				/// <summary>
				/// ChallengeInfo and ChallengeRankerList define no outcomes; the area-join and
				/// match-team groups each have one at +1.
				/// </summary>
				ChallengeInfo             = 130000000,
				ChallengeRankerList             = 131000000,

				ChallengeAreaJoin             = 132000000,
				ChallengeAreaJoin_ComingSoonNewSeason             = ChallengeAreaJoin + 1,

				ChallengeMatchTeamInfo             = 133000000,
				ChallengeMatchTeamInfo_ComingSoonNewSeason             = ChallengeMatchTeamInfo + 1,



				ChallengeNewSeasonAlarm             = 134000000,




				/// <summary>
				/// Bases 135000000 to 138000000 define no outcomes.
				/// </summary>
				InventoryItemList             = 135000000, 
				SocketExpansion = 136000000, 
				SocketEnhance = 137000000, 
				CombineEquipment = 138000000, 


				/// <summary>
				/// WorldRankingJoin_ComingSoonNewSeason is 139000001; the same suffix appears at +2
				/// in WorldRankingMatchTeamSearch and DreamLeagueMatchTeamInfo, and at +1 in the
				/// challenge groups.
				/// </summary>
				WorldRankingJoin      = 139000000,
				WorldRankingJoin_ComingSoonNewSeason      = WorldRankingJoin + 1,


				LastSeasonRankInfo     = 140000000,




				/// <summary>
				/// AdvertisementReward has two outcomes, 142000001 and 142000002.
				/// </summary>
				AdvertisementList      = 141000000,
				AdvertisementReward      = 142000000,
				AdvertisementReward_IsNotCanRewardCool      = AdvertisementReward + 1,
				AdvertisementReward_RewardCountLimit      = AdvertisementReward + 2,


				/// <summary>
				/// The association groups fill 143000000 through 167000000, one million apart, each
				/// numbering its outcomes from +1.
				/// </summary>
				AssociationInfo      = 143000000,
				AssociationSearchList      = 144000000,
				AssociationMemberList      = 145000000,
				AssociationMemberList_IsNotJoinAssociation      = AssociationMemberList + 1,

				/// <summary>
				/// AssociationFound runs +1 to +4, with its SP shortage at 146000003.
				/// </summary>
				AssociationFound      = 146000000,
				AssociationFound_AlreadyJoinOtherAssociation      = AssociationFound + 1,
				AssociationFound_IsNotClubLevelAssociationFound      = AssociationFound + 2,
				AssociationFound_IsNotEnoughSP      = AssociationFound + 3,
				AssociationFound_AlreadyExistName      = AssociationFound + 4,
															
				AssociationClose      = 147000000,
				AssociationClose_IsNotJoinAssociation      = AssociationClose + 1,
				AssociationClose_IsNotAssociationLeader      = AssociationClose + 2,

				/// <summary>
				/// AssociationInvite has six outcomes, the most of the association groups, ending
				/// at 148000006. Most association groups put IsNotJoinAssociation at +1, but here
				/// it is +2 (148000002).
				/// </summary>
				AssociationInvite      = 148000000,
				AssociationInvite_IsNotExistClub      = AssociationInvite + 1,
				AssociationInvite_IsNotJoinAssociation      = AssociationInvite + 2,
				AssociationInvite_IsNotAssociationLeaderOrSubLeader      = AssociationInvite + 3,
				AssociationInvite_AssociationMemberFull      = AssociationInvite + 4,
				AssociationInvite_AlreadyJoinOtherAssociation      = AssociationInvite + 5,
				AssociationInvite_LowTargetClubLevel      = AssociationInvite + 6,

				/// <summary>
				/// AssociationJoinAccept_AssociationMemberFull is 149000003, while the same suffix
				/// is +4 under AssociationInvite and AssociationJoin and +3 under
				/// AssociationInviteAccept.
				/// </summary>
				AssociationJoinAccept      = 149000000,
				AssociationJoinAccept_IsNotJoinAssociation      = AssociationJoinAccept + 1,
				AssociationJoinAccept_IsNotAssociationLeader      = AssociationJoinAccept + 2,
				AssociationJoinAccept_AssociationMemberFull      = AssociationJoinAccept + 3,
				AssociationJoinAccept_AlreadyJoinOtherAssociation      = AssociationJoinAccept + 4,


				AssociationExpulsion      = 150000000,
				AssociationExpulsion_IsNotJoinAssociation      = AssociationExpulsion + 1,
				AssociationExpulsion_IsNotAssociationLeader      = AssociationExpulsion + 2,
				AssociationExpulsion_IsNotSameAssociationMember      = AssociationExpulsion + 3,
															
				AssociationLevelUp      = 151000000,
				AssociationLevelUp_IsNotJoinAssociation      = AssociationLevelUp + 1,
				AssociationLevelUp_IsNotAssociationLeader      = AssociationLevelUp + 2,
				AssociationLevelUp_IsNotEnoughContribution      = AssociationLevelUp + 3,
															
				AssociationLeaderChange      = 152000000,
				AssociationLeaderChange_IsNotJoinAssociation      = AssociationLeaderChange + 1,
				AssociationLeaderChange_IsNotAssociationLeader      = AssociationLeaderChange + 2,
				AssociationLeaderChange_IsNotSameAssociationMember      = AssociationLeaderChange + 3,
															
				AssociationSubLeaderChange      = 153000000,
				AssociationSubLeaderChange_IsNotJoinAssociation      = AssociationSubLeaderChange + 1,
				AssociationSubLeaderChange_IsNotAssociationLeader      = AssociationSubLeaderChange + 2,
				AssociationSubLeaderChange_IsNotSameAssociationMember      = AssociationSubLeaderChange + 3,
															
				AssociationNameChange      = 154000000,
				AssociationNameChange_IsNotJoinAssociation      = AssociationNameChange + 1,
				AssociationNameChange_IsNotAssociationLeader      = AssociationNameChange + 2,
				AssociationNameChange_AlreadyExistName      = AssociationNameChange + 3,
				/// <summary>
				/// AssociationNameChange_IsNotEnoughContribution is 154000004. Contribution
				/// shortages are +3 in AssociationLevelUp, +4 in the building upgrade and buff
				/// groups, and +2 in AssociationBuyItem.
				/// </summary>
				AssociationNameChange_IsNotEnoughContribution      = AssociationNameChange + 4,
															
				AssociationNoticeChange      = 155000000,
				AssociationNoticeChange_IsNotJoinAssociation      = AssociationNoticeChange + 1,
				AssociationNoticeChange_IsNotAssociationLeader      = AssociationNoticeChange + 2,
															
				AssociationIntroduceChange      = 156000000,
				AssociationIntroduceChange_IsNotJoinAssociation      = AssociationIntroduceChange + 1,
				AssociationIntroduceChange_IsNotAssociationLeader      = AssociationIntroduceChange + 2,
															
				AssociationEmblemChange      = 157000000,
				AssociationEmblemChange_IsNotJoinAssociation      = AssociationEmblemChange + 1,
				AssociationEmblemChange_IsNotAssociationLeader      = AssociationEmblemChange + 2,


				/// <summary>
				/// AssociationJoin's four outcomes run from 158000001 to 158000004.
				/// </summary>
				AssociationJoin      = 158000000,
				AssociationJoin_LowTargetClubLevel      = AssociationJoin + 1,
				AssociationJoin_AlreadyJoinOtherAssociation      = AssociationJoin + 2,
				AssociationJoin_IsNotExistAssociation      = AssociationJoin + 3,
				AssociationJoin_AssociationMemberFull      = AssociationJoin + 4,

				AssociationInviteAccept      = 159000000,
				AssociationInviteAccept_AlreadyJoinOtherAssociation      = AssociationInviteAccept + 1,
				AssociationInviteAccept_IsNotExistAssociation      = AssociationInviteAccept + 2,
				AssociationInviteAccept_AssociationMemberFull      = AssociationInviteAccept + 3,

				AssociationLeave      = 160000000,
				AssociationLeave_IsNotJoinAssociation      = AssociationLeave + 1,

				/// <summary>
				/// AssociationDonation has three outcomes, with its SP shortage at 161000003.
				/// </summary>
				AssociationDonation      = 161000000,
				AssociationDonation_IsNotJoinAssociation      = AssociationDonation + 1,
				AssociationDonation_IsNotCanDonationCool      = AssociationDonation + 2,
				AssociationDonation_IsNotEnoughSP      = AssociationDonation + 3,
															
				AssociationAttendance      = 162000000,
				AssociationAttendance_IsNotJoinAssociation      = AssociationAttendance + 1,
				AssociationAttendance_IsNotCanAttendanceCool      = AssociationAttendance + 2,
															
				AssociationBuildingInfo      = 163000000,
				AssociationBuildingInfo_IsNotJoinAssociation      = AssociationBuildingInfo + 1,

				AssociationBuildingUpgrade      = 164000000,
				AssociationBuildingUpgrade_IsNotJoinAssociation      = AssociationBuildingUpgrade + 1,
				AssociationBuildingUpgrade_IsNotAssociationLeaderOrSubLeader      = AssociationBuildingUpgrade + 2,
				AssociationBuildingUpgrade_AlreadyBuildingMaxLevel      = AssociationBuildingUpgrade + 3,
				AssociationBuildingUpgrade_IsNotEnoughContribution      = AssociationBuildingUpgrade + 4,
															
				AssociationBuildingBuff      = 165000000,
				AssociationBuildingBuff_IsNotJoinAssociation      = AssociationBuildingBuff + 1,
				AssociationBuildingBuff_IsNotAssociationLeaderOrSubLeader      = AssociationBuildingBuff + 2,
				AssociationBuildingBuff_AlreadyUseBuff      = AssociationBuildingBuff + 3,
				AssociationBuildingBuff_IsNotEnoughContribution      = AssociationBuildingBuff + 4,
															
				AssociationShopList      = 166000000,
															
				AssociationBuyItem      = 167000000,
				AssociationBuyItem_IsNotJoinAssociation      = AssociationBuyItem + 1,
				AssociationBuyItem_IsNotEnoughContribution      = AssociationBuyItem + 2,

				/// <summary>
				/// The memo bases run from 168000000 to 171000000 and define no outcomes.
				/// </summary>
				MemoList      = 168000000,
				SendMemo      = 169000000,
				ReadMemo      = 170000000,
				DeleteMemo      = 171000000,

				UsingAutoMatch      = 172000000,

				EventMatchCool      = 173000000,

				SocketRemove = 174000000, 

				/// <summary>
				/// DetachEquipment numbers its two outcomes from +1, so its CabinetFull is
				/// 175000001 rather than the +201 used in the purchase, mail and reward groups.
				/// </summary>
				DetachEquipment = 175000000, 
				DetachEquipment_CabinetFull = DetachEquipment + 1 , 
				DetachEquipment_IsNotWearEquipment = DetachEquipment + 2 , 
		
				/// <summary>
				/// The bases from 176000000 to 181000000 define no outcomes.
				/// </summary>
				BingoInfo = 176000000, 
				BingoLineComplete = 177000000, 

				HeroUpgrade = 178000000, 

				SellPlayerCardGrade = 179000000, 


				UsingMatchPoints = 180000000, 
				UsingConditions = 181000000, 


				/// <summary>
				/// The auction bases run from 182000000 to 188000000; only the register, cancel and
				/// tender groups define outcomes.
				/// </summary>
				AuctionInfo = 182000000, 
				AuctionRegister = 183000000, 
				AuctionRegister_IsNotEnoughSP = AuctionRegister + 1,
				AuctionRegisterCancel = 184000000, 
				AuctionRegisterCancel_IsNotCancelTime = AuctionRegisterCancel + 1,
				AuctionRegisterList = 185000000, 
				AuctionTender = 186000000, 
				/// <summary>
				/// AuctionTender has three outcomes, 186000001 to 186000003, with its SP shortage
				/// at +2.
				/// </summary>
				AuctionTender_LessThanLowest = AuctionTender + 1,
				AuctionTender_IsNotEnoughSP = AuctionTender + 2,
				AuctionTender_IsNotTenderTime = AuctionTender + 3,
				AuctionTenderList = 187000000, 
				AuctionCloseList = 188000000, 




				/// <summary>
				/// The tournament bases run from 189000000 to 199000000.
				/// </summary>
				TournamentSquadInfo      = 189000000,
				TournamentSquadInfo_IsNotMatchList      = TournamentSquadInfo + 1,
				TournamentCarryover      = 190000000,
				TournamentBetting      = 191000000,
				TournamentBettingRequest      = 192000000,
				/// <summary>
				/// TournamentBettingRequest lists four outcomes, 192000001 to 192000004.
				/// </summary>
				TournamentBettingRequest_IsNotMinRound      = TournamentBettingRequest + 1,
				TournamentBettingRequest_WrongBetting      = TournamentBettingRequest + 2,
				TournamentBettingRequest_AlreadyBetting      = TournamentBettingRequest + 3,
				TournamentBettingRequest_FailedPaymentNo      = TournamentBettingRequest + 4,
				TournamentBettingCheck      = 193000000,
				/// <summary>
				/// These two entries are offset from TournamentBettingCheck, not from
				/// TournamentBetting. TournamentBetting_IsNotMinRound is 193000000 + 1 = 193000001
				/// and TournamentBetting_WrongBetting is 193000002, while TournamentBetting itself
				/// stays 191000000.
				/// </summary>
				TournamentBetting_IsNotMinRound      = TournamentBettingCheck + 1,
				TournamentBetting_WrongBetting      = TournamentBettingCheck + 2,
				TournamentBettingComplete      = 194000000,
				/// <summary>
				/// TournamentBettingComplete repeats TournamentBettingRequest's first three
				/// suffixes at the same offsets, giving 194000001 to 194000003.
				/// </summary>
				TournamentBettingComplete_IsNotMinRound      = TournamentBettingComplete + 1,
				TournamentBettingComplete_WrongBetting      = TournamentBettingComplete + 2,
				TournamentBettingComplete_AlreadyBetting      = TournamentBettingComplete + 3,
				TournamentDividend      = 195000000,
				TournamentAdjustment      = 196000000,
				TournamentAdjustmentResult      = 197000000,
				TournamentAdjustmentResult_WrongBetting      = TournamentAdjustmentResult + 1,
				TournamentAdjustmentRequest      = 198000000,
				/// <summary>
				/// TournamentAdjustmentRequest has six outcomes, 198000001 to 198000006.
				/// </summary>
				TournamentAdjustmentRequest_AlreadyReceiveHitPrice      = TournamentAdjustmentRequest + 1,
				TournamentAdjustmentRequest_IsNotHit      = TournamentAdjustmentRequest + 2,
				TournamentAdjustmentRequest_WrongBetting      = TournamentAdjustmentRequest + 3,
				TournamentAdjustmentRequest_IsExistWalletAddress      = TournamentAdjustmentRequest + 4,
				TournamentAdjustmentRequest_FailedTransferNo      = TournamentAdjustmentRequest + 5,
				TournamentAdjustmentRequest_IsBlockWalletAddress      = TournamentAdjustmentRequest + 6,
				TournamentAdjustmentCheck      = 199000000,





				/// <summary>
				/// The transfer market bases run from 200000000 to 208000000.
				/// </summary>
				TransferMarketPlayerList              = 200000000,	
				TransferMarketBuyPlayerRequest              = 201000000,	
				/// <summary>
				/// TransferMarketBuyPlayerRequest has six outcomes, ending at 201000006.
				/// </summary>
				TransferMarketBuyPlayerRequest_IsNotExistTransferMarket              = TransferMarketBuyPlayerRequest + 1,	
				TransferMarketBuyPlayerRequest_PeriodTimeOver              = TransferMarketBuyPlayerRequest + 2,	
				TransferMarketBuyPlayerRequest_AlreadyBuyRequest              = TransferMarketBuyPlayerRequest + 3,	
				TransferMarketBuyPlayerRequest_AlreadyBuyComplete              = TransferMarketBuyPlayerRequest + 4,	
				TransferMarketBuyPlayerRequest_IsNotBuy              = TransferMarketBuyPlayerRequest + 5,	
				TransferMarketBuyPlayerRequest_FailedPaymentNo              = TransferMarketBuyPlayerRequest + 6,	
				TransferMarketBuyPlayerCheck              = 202000000,	
				TransferMarketBuyPlayerComplete              = 203000000,	
				/// <summary>
				/// TransferMarketBuyPlayerComplete and TransferMarketBuyPlayerCancel share three
				/// suffixes at the same offsets, e.g. AlreadyBuyComplete is 203000003 and
				/// 204000003.
				/// </summary>
				TransferMarketBuyPlayerComplete_IsNotBuyRequest              = TransferMarketBuyPlayerComplete + 1,	
				TransferMarketBuyPlayerComplete_IsNotMyBuyRequest              = TransferMarketBuyPlayerComplete + 2,	
				TransferMarketBuyPlayerComplete_AlreadyBuyComplete              = TransferMarketBuyPlayerComplete + 3,	
				TransferMarketBuyPlayerCancel              = 204000000,	
				TransferMarketBuyPlayerCancel_IsNotBuyRequest              = TransferMarketBuyPlayerCancel + 1,	
				TransferMarketBuyPlayerCancel_IsNotMyBuyRequest              = TransferMarketBuyPlayerCancel + 2,	
				TransferMarketBuyPlayerCancel_AlreadyBuyComplete              = TransferMarketBuyPlayerCancel + 3,	
				TransferMarketSellPlayer              = 205000000,	
				/// <summary>
				/// TransferMarketSellPlayer has four outcomes, 205000001 to 205000004.
				/// </summary>
				TransferMarketSellPlayer_IsNotSell              = TransferMarketSellPlayer + 1,	
				TransferMarketSellPlayer_IsExistEquipment              = TransferMarketSellPlayer + 2,	
				TransferMarketSellPlayer_LessThanMinimum              = TransferMarketSellPlayer + 3,	
				TransferMarketSellPlayer_SellPlayerMaxOver              = TransferMarketSellPlayer + 4,	
				TransferMarketAdjustment              = 206000000,	
				TransferMarketAdjustmentRequest              = 207000000,	
				/// <summary>
				/// TransferMarketAdjustmentRequest counts +1 to +10, the longest consecutive
				/// outcome run in the enum, ending at 207000010.
				/// </summary>
				TransferMarketAdjustmentRequest_PeriodTimeOver              = TransferMarketAdjustmentRequest + 1,	
				TransferMarketAdjustmentRequest_ImpossibleCancel              = TransferMarketAdjustmentRequest + 2,	
				TransferMarketAdjustmentRequest_AlreadyAdjustmentComplete              = TransferMarketAdjustmentRequest + 3,	
				TransferMarketAdjustmentRequest_AlreadySellCancel              = TransferMarketAdjustmentRequest + 4,	
				TransferMarketAdjustmentRequest_RemainPeriodTime              = TransferMarketAdjustmentRequest + 5,	
				TransferMarketAdjustmentRequest_IsNotSellCancel              = TransferMarketAdjustmentRequest + 6,	
				TransferMarketAdjustmentRequest_AlreadyBuyRequest              = TransferMarketAdjustmentRequest + 7,	
				/// <summary>
				/// IsExistWalletAddress, FailedTransferNo and IsBlockWalletAddress sit at +8 to +10
				/// here (207000008 to 207000010), but at +4 to +6 under
				/// TournamentAdjustmentRequest.
				/// </summary>
				TransferMarketAdjustmentRequest_IsExistWalletAddress              = TransferMarketAdjustmentRequest + 8,	
				TransferMarketAdjustmentRequest_FailedTransferNo              = TransferMarketAdjustmentRequest + 9,	
				TransferMarketAdjustmentRequest_IsBlockWalletAddress              = TransferMarketAdjustmentRequest + 10,	
				TransferMarketAdjustmentCheck              = 208000000,	



				/// <summary>
				/// ExternalEventInfo at 209000000 ends the run of consecutive million-step bases;
				/// the next entry jumps to 700000000.
				/// </summary>
				ExternalEventInfo = 209000000, 




				/// <summary>
				/// DeleteAccount_AlreadyJoinOtherAssociation is 700000001.
				/// </summary>
				DeleteAccount      = 700000000 ,
				DeleteAccount_AlreadyJoinOtherAssociation      = DeleteAccount + 1 ,



				



				/// <summary>
				/// CheckWalletAddress and RefreshPlayCoin continue at 701000000 and 702000000;
				/// nothing is defined between 702000000 and 711000000.
				/// </summary>
				CheckWalletAddress      = 701000000 ,


				RefreshPlayCoin      = 702000000 ,




				/// <summary>
				/// The bases from 711000000 to 714000000 form a separate run; RefreshGameCash and
				/// CreateGamePurchases each add one outcome at +1, 713000001 and 714000001.
				/// </summary>
				WelvatixAccountLogin      = 711000000 ,
				WelvatixAccountLogout      = 712000000 ,
				RefreshGameCash      = 713000000 ,
				RefreshGameCash_Failed = RefreshGameCash + 1,
				CreateGamePurchases      = 714000000 ,
				CreateGamePurchases_Failed = CreateGamePurchases + 1,

				/// <summary>
				/// Test sits alone at 801000000.
				/// </summary>
				Test      = 801000000,


				/// <summary>
				/// The last run starts at 900000000 and steps by one million up to 904000000.
				/// </summary>
				ChatBlock      = 900000000 ,


				ReceiveCoupon      = 901000000 ,
				/// <summary>
				/// ReceiveCoupon has four outcomes, 901000001 to 901000004.
				/// </summary>
				ReceiveCoupon_IsNotAvailableCouponNumber = ReceiveCoupon + 1,
				ReceiveCoupon_AlreadyUseCouponNumber = ReceiveCoupon + 2,
				ReceiveCoupon_SameTypeReceiveOnce = ReceiveCoupon + 3,
				ReceiveCoupon_IsNotReceiveCreateTime = ReceiveCoupon + 4,



				PriceInfo = 902000000,


				RefreshPush = 903000000,


				/// <summary>
				/// FCMRegister at 904000000 is the largest value, below int.MaxValue of 2147483647.
				/// A value above that would not compile unless the enum declared a wider underlying
				/// type such as long.
				/// </summary>
				FCMRegister = 904000000,

		}
