/*
 * Fills one mail row from a CMail whose param array holds strings. The attached item is looked up
 * first, and its key type picks how the content line is built and which value goes into the
 * inherited m_category. The sender line, the remaining-time label and the item icon are then set.
 * Both buttons receive the mail number as their parameter. The finished content text is also
 * stored in the inherited m_szItemName.
 */
using System;
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemMail : ILSCtrl
{
	// Value
	private sDataItem	sItem;
	
	// Components
	public UILabel	m_lblContent1;
	public UILabel	m_lblContent2;
	public UILabel	m_lblLimit;
	
	public UISprite 				m_sprItem;
	public ILSButtonMessage			m_btnGet;
	public ILSButtonMessage			m_btnDel;
	
	public string					m_szSendName;
	
	public int						m_iParam;
	public int						m_iTilte;

	public bool						m_bIsSkipEnable = false;

	public sDataItem GetMailData()
	{
		return sItem;
	}

	public void SetData(CMail data)
	{
		// param[4] is parsed as the item id. Convert.ToInt32 throws FormatException on a
		// non-numeric string.
		int iItemID = System.Convert.ToInt32(data.param[4]);
		sItem = ILSSingleton<ILSDataManager>.inst.GetItem(iItemID);
		m_szSendName = data.param[2];
		m_iParam = System.Convert.ToInt32(data.param[6]);
		// An empty subject becomes 0 here instead of reaching Convert.ToInt32, which would throw
		// on "".
		m_iTilte = data.param[3] != string.Empty ? System.Convert.ToInt32(data.param[3]) : 0;

		string szTempItem = string.Empty;
		string szSubject = data.param[3];
		// Mail-type items take their content from mail strings rather than item strings, and they
		// always land in category 3.
		if (sItem.szKeyType == "Mail")
		{
			if (sItem.szKeyName == "Association") // 협회
			{
				szTempItem = ILSSingleton<ILSDataManager>.inst.GetMailString("mail", szSubject);
			}
			else if (sItem.szKeyName == "Tournament")
			{
				// 신청한 토너먼트
				int iSeason		= m_iParam / 100;
				// m_iParam packs three digits' worth of data. For example, 1234 gives season 12,
				// tour type (34 / 10) = 3 and bet type (34 % 10) = 4.
				int iTourType	= (m_iParam %100) / 10;
				int iBetType	= (m_iParam %100) % 10;

				szTempItem =
					string.Format("{0}{1} {2} {3}",
								  iSeason,
								  ILSSingleton<ILSDataManager>.inst.GetString("label", "season"),
								  ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("tourName{0}", iTourType)),
								  ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("betTypeName{0}", iBetType)));
				// For tournament mails, the sender line shows the subject's mail string in place
				// of the sender name from param[2].
				m_szSendName = ILSSingleton<ILSDataManager>.inst.GetMailString("mail", szSubject); ;
			}			
			
			m_category = 3;
		}
		else
		{
			
			// 메일 제목
			if(szSubject != string.Empty)
			{
				// Subject "110" keeps the original sender, giving "<mail string>(sender)". Any
				// other non-empty subject replaces the sender with its mail string.
				if (szSubject == "110")
				{
					m_szSendName = ILSSingleton<ILSDataManager>.inst.GetMailString("mail", szSubject) +
									string.Format("({0})", m_szSendName);
				}
				else
				{
					m_szSendName = ILSSingleton<ILSDataManager>.inst.GetMailString("mail", szSubject);
				}
			}
			// 메일 내용
			int iItemCount	= System.Convert.ToInt32(data.param[5]);
			// This is the default content, the item's localized name. The branches below may
			// decorate it.
			szTempItem		= ILSSingleton<ILSDataManager>.inst.GetString("item", sItem.szKeyName);

			string szTempItemType	= ILSSingleton<ILSDataManager>.inst.GetString("item", sItem.szKeyType);
			string szTempItemDesc1	= ILSSingleton<ILSDataManager>.inst.GetString("item", sItem.szKeyDes1);

			// 아이템 인지 카드 인지 확인
			if (sItem.szKeyType == "card" || sItem.szKeyType == "herocard" ||
				sItem.szKeyType == "equip" || sItem.szKeyType == "magicequip" ||
                sItem.szKeyType == "rareequip")
            {
                m_category = 1;

                // Card and equipment items whose ids fall in these ranges set m_bIsSkipEnable.
                // Nothing in this method sets it back to false.
                if ((sItem.iID >= 1010 && sItem.iID <= 1015) || 
                    (sItem.iID >= 1310 && sItem.iID <= 1315) ||
                    (sItem.iID >= 2010 && sItem.iID <= 2014) ||
                    (sItem.iID >= 2110 && sItem.iID <= 2114) ||
                    (sItem.iID >= 2210 && sItem.iID <= 2214)
                    )
                {
                    m_bIsSkipEnable = true;
                }
            }
			// 에너지
			else if (sItem.iType > 20 && sItem.iType < 27) {
				// Types 21 to 26 fall here, since both bounds are exclusive.
				m_category = 2;
			}
			else
			{
				m_category = 3;
			}

			// Category 2 shows the count only when it isn't 1. For example, 1500 gives "1,500
			// name"; the separator follows the current culture.
			if (m_category == 2)
			{
				if (iItemCount == 1)
				{
					szTempItem = string.Format("{0}", szTempItem);
				}
				else
				{
					szTempItem = string.Format("{0:n0} {1}", iItemCount, szTempItem);
				}
			}
			else if (sItem.iType == 27)
			{
				// Type 27 items append their first description for expcard and jokercard. A count
				// above 1 adds the count and the "EA" string.
				if (sItem.szKeyType == "expcard" || sItem.szKeyType == "jokercard")
				{
					szTempItem	= string.Format("{0}({1})", szTempItem, szTempItemDesc1);
				}
				else
				{
					szTempItem	= string.Format("{0}", szTempItem);
				}

				if (iItemCount > 1)
				{
					szTempItem = string.Format("{0} {1:n0} {2}", szTempItem, iItemCount, ILSSingleton<ILSDataManager>.inst.GetString("item", "EA"));
				}
			}
			else
			{
				// The other items append their description unless the lookup returned "_empty". A
				// nonzero m_iParam also adds a player name taken from its last three digits; for
				// example, 12345 gives player 345.
				if (szTempItemDesc1 != "_empty")
				{
					if (m_iParam == 0)
					{
						szTempItem = string.Format("{0}({1})", szTempItem, szTempItemDesc1);
					}
					else
					{
						string szPlayer = ILSSingleton<ILSDataManager>.inst.GetString("player", m_iParam % 1000);
						szTempItem = string.Format("{0}({1}-{2})", szTempItem, szTempItemDesc1, szPlayer);
					}
				}
			}
		}

		m_lblContent1.text = string.Format("{0}", szTempItem);

		// Right-aligned languages put the sender before the dash. The [RRGGBB]…[-] pairs are NGUI
		// color tags.
		if (ILSDataManager.IsAlignRight())
		{
			m_lblContent2.text = string.Format("[FF602b]{0}[-] [999999]-[-]", m_szSendName);
		}
		else
		{
			m_lblContent2.text = string.Format("[999999]-[-] [FF602b]{0}[-]", m_szSendName);
		}

		// 남은 시간
		int iTime = System.Convert.ToInt32(data.param[7]);

		// param[7] is a number of seconds split into days, hours and minutes, with seconds
		// dropped. For example, 93784 gives 1 day, then 7384 gives 2 hours, then 184 gives 3
		// minutes.
		int iDay	= (int) (iTime / (24 * 60 * 60));
		iTime		= (int) (iTime % (24 * 60 * 60));

		int iHour	= (int) (iTime / (60 * 60));
		iTime		= (int) (iTime % (60 * 60));

		int iMin	= (int) (iTime / (60));

		// The label uses minutes alone below one hour, hours and minutes below one day, and
		// otherwise days and hours.
		if (iDay == 0 && iHour == 0)
		{
			m_lblLimit.text = string.Format("{0}{1}", iMin, ILSSingleton<ILSDataManager>.inst.GetString("time", "min"));
		}
		else if (iDay == 0)
		{
			m_lblLimit.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "hour"), iHour, iMin);
		}
		else
		{
			m_lblLimit.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("remainTime", "day"), iDay, iHour);
		}

		m_szItemName = szTempItem;

		// The sprite name is built from the key type, for example "Icon_Item_card".
		m_sprItem.spriteName = string.Format("Icon_Item_{0}", sItem.szKeyType);

		if( m_btnGet != null )
		{
			m_btnGet.parameter = System.Convert.ToInt32(data.param[0]);
		}

		if( m_btnDel != null )
		{
			m_btnDel.parameter = System.Convert.ToInt32(data.param[0]);
		}
	}
}
