/// <summary>
/// Fills one training-nation row: the nation number is both sprite name and string key, iAdven and
/// iPanal are lowered by one before the ability lookup (1 reads entry 0) and shown with a red up or
/// blue down arrow, then hours and the SP price with separators.
/// </summary>
public class ILSCtrlItemTrainingNation : ILSCtrl
{
    public UISprite m_sprNation;
    public UILabel m_lblNation;
    public UILabel m_lblAdven;
    public UILabel m_lblPanal;
    public UILabel m_lblPeriod;
    public UILabel m_lblPrice;

    public void SetData(sDataTraining data)
    {
        m_sprNation.spriteName = string.Format("{0}", data.iNation);
        m_lblNation.text = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("nation", data.iNation));
        m_lblAdven.text = string.Format("{0}[FF3333]▲[-]", ILSSingleton<ILSDataManager>.inst.GetString("ability", data.iAdven - 1));
        m_lblPanal.text = string.Format("[3333FF]▼[-]{0}", ILSSingleton<ILSDataManager>.inst.GetString("ability", data.iPanal - 1));
        m_lblPeriod.text = string.Format("{0}{1}", data.iPerid, ILSSingleton<ILSDataManager>.inst.GetString("time", "hour"));
        m_lblPrice.text = string.Format("{0:n0} SP", data.iPrice);
    }
}
