/*
 * Reads the single HomeDreamLeagueInfo object through SetData, with eILSMSGHomeDreamLeagueInfo.Num
 * and no index.
 */
using LitJson;

public class CHomeDreamLeagueInfo : CMessageBase {
	private string szIndex = "HomeDreamLeagueInfo";

	public CHomeDreamLeagueInfo(JsonData jData) {
		SetData(jData, szIndex, (int)eILSMSGHomeDreamLeagueInfo.Num);
	}
}
