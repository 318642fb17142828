/*
 * Dresses a uniform preview from a uniform set. A set index of 0 leaves the sprites untouched.
 * Otherwise each of the four parts with a positive index gets its sprite name and uniform color,
 * and parts with index 0 or below are hidden. m_sprPart needs at least four entries.
 */
using UnityEngine;

public class ILSCtrlUniform : ILSCtrl
{
	public UISprite[]	m_sprPart;

	public void SetUniform( int iUniformSet )
	{
		sDataUniformSet cUniformSet	= ILSSingleton<ILSDataManager>.inst.GetUniformSet( iUniformSet );
		if( cUniformSet.iIndex == 0 )
			return;

		for(int i = 0; i < 4; ++i)
		{
			if( cUniformSet.iPartsIndex[i] > 0 )
			{
				sDataUniformParts cUniformParts	= ILSSingleton<ILSDataManager>.inst.GetUniformParts( cUniformSet.iPartsIndex[i] );

				m_sprPart[i].gameObject.SetActive( true );
				m_sprPart[i].spriteName	= cUniformParts.szSpriteName;
				m_sprPart[i].color		= ILSSingleton<ILSColorManager>.inst.GetUniformColor( cUniformParts.iColorIndex );
			}
			else
			{
				m_sprPart[i].gameObject.SetActive( false );
			}
		}
	}
}
