// Stand-in for the game server: the answers of mail and memos from the world.
using System;
using System.Collections.Generic;

public partial class GameServer
{
	void AddMailHandlers()
	{
		// P0 0: newest first, 1: oldest first
		m_mapHandler[eILSMessage.MailList] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			m_world.ExpireMails(club);
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.Mail mail in club.m_listMail)
			{
				string[] r = GameAnswer.Row((int)eILSMSGMail.Num);
				r[(int)eILSMSGMail.ID] = mail.m_iID.ToString();
				r[(int)eILSMSGMail.ClubID] = club.m_iID.ToString();
				r[(int)eILSMSGMail.SendUserName] = mail.m_szSender;
				r[(int)eILSMSGMail.Title] = mail.m_szTitle;
				r[(int)eILSMSGMail.ItemID] = mail.m_iItemID.ToString();
				r[(int)eILSMSGMail.ItemCount] = mail.m_iItemCount.ToString();
				r[(int)eILSMSGMail.Param] = mail.m_iParam.ToString();
				r[(int)eILSMSGMail.RemainTime] = GameWorld.SecondsLeft(mail.m_dtEnd).ToString();
				if (req.PInt(0) == 0)
					list.Insert(0, r);
				else
					list.Add(r);
			}
			answer.SetList("MailList", list);
		};
		// the attachment into the club, shown by ReceiveItemList (eILSMSGReceiveItem; a made card or equipment
		// has no ItemID there, only its kind); Param 1: the card list changed
		m_mapHandler[eILSMessage.ReceiveMail] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Mail mail = m_world.FindMail(club, req.PInt(0));
			if (mail == null)
			{
				answer.Refuse(eILSServerErrorMessage.ReceiveMail_ExpiryTimeOver);
				return;
			}
			int iType = m_world.ItemType(mail.m_iItemID);
			string[] r = GameAnswer.Row((int)eILSMSGReceiveItem.Num);
			r[(int)eILSMSGReceiveItem.ItemType] = iType.ToString();
			r[(int)eILSMSGReceiveItem.Count] = mail.m_iItemCount.ToString();
			r[(int)eILSMSGReceiveItem.Param] = mail.m_iParam.ToString();
			if (iType == 1 || iType == 4)
			{
				if (club.m_listPlayer.Count >= GameWorld.CardMax(club))
				{
					answer.Refuse(eILSServerErrorMessage.ReceiveMail_PlayerCardFull);
					return;
				}
				GameWorld.Player player = m_world.MailCard(club, mail.m_iItemID);
				if (player == null)
					throw new FormatException("no license for item " + mail.m_iItemID);
				r[(int)eILSMSGReceiveItem.LicenseID] = player.m_iLicense.ToString();
				r[(int)eILSMSGReceiveItem.Grade] = player.m_iGrade.ToString();
				answer.m_iParam = 1;
				answer.SetList("PlayerList", PlayerRows(club));
			}
			else if (iType >= 11 && iType <= 13)
			{
				if (club.m_listEquip.Count >= GameWorld.CABINET_BASE + club.m_iExpansionCabinet)
				{
					answer.Refuse(eILSServerErrorMessage.ReceiveMail_CabinetFull);
					return;
				}
				m_world.NewEquipment(club, mail.m_iItemID);
				// the world keeps no ability, wear or position of an equipment yet (the cabinet job's): drawn for the show
				Random rand = new Random();
				r[(int)eILSMSGReceiveItem.CabinetType] = rand.Next(1, 9).ToString();
				r[(int)eILSMSGReceiveItem.CabinetWearType] = rand.Next(3).ToString();
				r[(int)eILSMSGReceiveItem.CabinetPosType] = rand.Next(4).ToString();
				r[(int)eILSMSGReceiveItem.Grade] = (mail.m_iItemID % 10).ToString();
			}
			else
			{
				if (!m_world.Give(club, mail.m_iItemID, mail.m_iItemCount))
					throw new FormatException("mail " + mail.m_iID + " has nothing to receive");
				r[(int)eILSMSGReceiveItem.ItemID] = mail.m_iItemID.ToString();
			}
			club.m_listMail.Remove(mail);
			answer.SetList("ReceiveItemList", new List<string[]> { r });
			answer.Set("ClubInfo", ClubInfoRow(club));
		};
		m_mapHandler[eILSMessage.DeleteMail] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Mail mail = m_world.FindMail(club, req.PInt(0));
			if (mail == null)
				answer.m_iResult = 1;		// gone (expired): the client drops it, as after ReceiveMail_ExpiryTimeOver
			else
				club.m_listMail.Remove(mail);
		};
		AddMemoHandlers();
	}

	void AddMemoHandlers()
	{
		m_mapHandler[eILSMessage.MemoList] = (req, answer) => {
			List<string[]> list = new List<string[]>();
			foreach (GameWorld.Memo memo in req.MyClub().m_listMemo)
			{
				string[] r = GameAnswer.Row((int)eILSMSGMemo.Num);
				r[(int)eILSMSGMemo.ID] = memo.m_iID.ToString();
				r[(int)eILSMSGMemo.ClubID] = memo.m_iSenderID.ToString();
				r[(int)eILSMSGMemo.SendUserName] = memo.m_szSender;
				r[(int)eILSMSGMemo.RegTime] = memo.m_dtReg.ToString("yyyy-MM-dd HH:mm");
				list.Insert(0, r);
			}
			answer.SetList("MemoList", list);
		};
		m_mapHandler[eILSMessage.ReadMemo] = (req, answer) => {
			GameWorld.Memo memo = m_world.FindMemo(req.MyClub(), req.PInt(0));
			if (memo == null)
				throw new FormatException("no memo " + req.P(0));
			string[] r = GameAnswer.Row((int)eILSMSGMemoDetail.Num);
			r[(int)eILSMSGMemoDetail.ID] = memo.m_iID.ToString();
			r[(int)eILSMSGMemoDetail.ClubID] = memo.m_iSenderID.ToString();
			r[(int)eILSMSGMemoDetail.SendUserName] = memo.m_szSender;
			r[(int)eILSMSGMemoDetail.Text] = memo.m_szText;
			answer.Set("MemoDetail", r);
		};
		m_mapHandler[eILSMessage.DeleteMemo] = (req, answer) => {
			GameWorld.Club club = req.MyClub();
			GameWorld.Memo memo = m_world.FindMemo(club, req.PInt(0));
			if (memo == null)
				throw new FormatException("no memo " + req.P(0));
			club.m_listMemo.Remove(memo);
		};
		// P0 the receiving club's name, P1 the text; the protocol has no code for an unknown club: 1
		m_mapHandler[eILSMessage.SendMemo] = (req, answer) => {
			GameWorld.Club to = m_world.FindClub(req.P(0));
			if (to == null || req.P(1).Trim() == string.Empty)
				answer.m_iResult = 1;
			else
				m_world.SendMemo(req.MyClub(), to, req.P(1));
		};
	}
}
