/// <summary>
/// Fills one VIP row and keeps its level in m_iLevel. When the first benefit's type is "GP" its raw
/// value precedes the localized unit; otherwise value and type are both item strings. The second
/// benefit is shown as given.
/// </summary>
public class ILSCtrlItemVIP : ILSCtrl
{
    public UILabel m_lblLevel;
    public UILabel m_lblUsedGP;
    public UILabel m_lblBenefit1;
    public UILabel m_lblBenefit2;

    public int m_iLevel;

    public void SetData(sDataVIP data)
    {
        m_iLevel = data.iLevel;

        m_lblLevel.text = string.Format("Lv.{0}", data.iLevel);
        m_lblUsedGP.text = string.Format("{0:n0} GP", data.iNeedGP);

        if (data.szKeyBenefit1_Type == "GP")
        {
            m_lblBenefit1.text = data.szKeyBenefit1 + " " + ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyBenefit1_Type);
        }
        else
        {
            m_lblBenefit1.text = ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyBenefit1) + " " + ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyBenefit1_Type);
        }

        m_lblBenefit2.text = data.szKeyBenefit2;
    }
}
