/*
 * Draws a club emblem from four layered sprite parts. SetEmblem decodes every part from one packed
 * value through the emblem manager, then looks up the sprite and colour. SetEmblemPreview sets one
 * part from a data index, and SetEmblemOther sets a raw sprite name in white.
 */
using UnityEngine;

public class ILSCtrlEmblem : ILSCtrl
{
    //----< variables >----
    public UISprite[]		m_sprPart;

    //----< functions >----------------
    public void SetEmblem(int iEmblemParam)
    {
        // Parts 0 to 3 follow the eEmblemPart order, so m_sprPart needs at least four entries.
        for(int i=0; i<4; ++i)
        {
            int					iPart			= ILSSingleton<ILSEmblemManager>.inst.GetEmblemPart((eEmblemPart)i, iEmblemParam);
            sDataEmblem			data			= ILSSingleton<ILSDataManager>.inst.GetEmblemData(i, iPart);
            m_sprPart[i].spriteName				= data.szSpriteName;
            m_sprPart[i].color					= ILSSingleton<ILSColorManager>.inst.GetEmblemColor(data.iParam);
        }
    }

    public void SetEmblemPreview(eEmblemPart ePart, int index)
    {
        sDataEmblem	data			= ILSSingleton<ILSDataManager>.inst.GetEmblemData((int)ePart, index);
        m_sprPart[(int)ePart].spriteName	= string.Format("{0}", data.szSpriteName);
        m_sprPart[(int)ePart].color		= ILSSingleton<ILSColorManager>.inst.GetEmblemColor(data.iParam);
    }

    public void SetEmblemOther(eEmblemPart ePart, string spritName, bool bClearAll)
    {
        // Clearing all parts first leaves only the given part visible.
        if(bClearAll == true)
        {
            for(int i=0; i<4; ++i)
            {
                m_sprPart[i].spriteName	= string.Empty;
            }
        }
        m_sprPart[(int)ePart].spriteName	= spritName;
        m_sprPart[(int)ePart].color		= Color.white;
    }
}
