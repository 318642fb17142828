/*
 * Plays background music by switching between AudioSources in m_audioBGM, with a crossfade that
 * Update drives frame by frame. OnShuffleBGM picks the next source, starts it at zero volume and
 * sets m_bChangeBGM. Update then lowers the previous source and raises the current one toward
 * ILSDataManager.m_fVolumeBGM. Update also picks a new track when the current one stops, or when a
 * looping track has run past 240 seconds. Volume settings live in static fields of ILSDataManager,
 * and effect clips are played through NGUITools.
 */
using System;
using UnityEngine;

namespace ILoveSoccer
{
	public class ILSAudioManager : ILSSingleton<ILSAudioManager>
	{
		public AudioSource[]	m_audioBGM;
		public AudioClip[]		m_audioClip;

		public eILSBGM			m_eCurBGM;
		protected bool			m_bChangeBGM	= false;

		protected AudioSource	m_prevBGM		= null;
		protected AudioSource	m_curBGM		= null;

		protected float			m_fBGMTimeOut	= 0f;
		
		float									m_fSaveVolum = 0.0f;

		/// <summary>
		/// Volume change per second while fading: at 0.5, a fade from 0 to 1 takes 2 seconds.
		/// </summary>
		float					fChangeTime		= 0.5f;
		
		/// <summary>
		/// Offset from BGM1 used for RANDOM, which cycles through the tracks in order rather than
		/// picking at random.
		/// </summary>
		int						iSuffleCount = 0;
		void Awake() 
		{
			m_prevBGM = new AudioSource();
			m_curBGM = new AudioSource();
			
			SetVolumeBGM(ILSDataManager.m_fVolumeBGM);
			SetVolumeEffect(ILSDataManager.m_fVolumeEffect);
		}
	
		void Update()
		{
			if (m_curBGM) 
			{
				if (!m_curBGM.isPlaying || ((m_curBGM.loop == true) && (m_fBGMTimeOut > 240f)))
				{
					OnShuffleBGM(m_eCurBGM);
				}
			}

			m_fBGMTimeOut += Time.deltaTime;

			if (m_bChangeBGM)
			{
				// The timeout stays at zero until the fade-in finishes, so the 240-second limit
				// counts from the end of a change.
				m_fBGMTimeOut = 0f;

				if (m_prevBGM != null)
				{
				    m_prevBGM.volume -= fChangeTime * Time.deltaTime;

                    if(m_prevBGM.volume <= 0f)
                    {
                        m_prevBGM.volume = 0f;
                        m_prevBGM.Stop();
                    }
				}

				if ((m_curBGM != null) && (m_curBGM.volume != ILSDataManager.m_fVolumeBGM))
				{
					m_curBGM.volume += fChangeTime * Time.deltaTime;

					// For example, with a target of 0.8 and deltaTime 0.1, volume rises by 0.05
					// per frame, so the fade takes 16 frames and then clears the flag.
					if (m_curBGM.volume >= ILSDataManager.m_fVolumeBGM)
					{
						m_curBGM.volume = ILSDataManager.m_fVolumeBGM;
						m_bChangeBGM = false;
					}
				}
			}
		}

		public void SetVolumeBGM(float fValue)
		{
			ILSDataManager.m_fVolumeBGM	= fValue;

			if (m_curBGM != null)
			{
				m_curBGM.volume = ILSDataManager.m_fVolumeBGM;
			}
		}
	
		public void SetBGMEnable(bool bEnable)
		{
			if(bEnable)
			{
				// Enabling restores the volume saved on disable. A second enable in a row restores
				// 0, because the saved value is reset here.
				SetVolumeBGM(m_fSaveVolum);			
				m_fSaveVolum = 0.0f;
			}
			else
			{
				m_fSaveVolum = ILSDataManager.m_fVolumeBGM;
				SetVolumeBGM(0.0f);
			}
		}
	
		public void SetVolumeEffect(float fValue)
		{
			ILSDataManager.m_fVolumeEffect = fValue;

			NGUITools.soundVolume = ILSDataManager.m_fVolumeEffect;
		}

		public void OnShuffleBGM(eILSBGM eBGM)		// Game Play Random BGM
		{
			if (m_prevBGM != null)
			{
				m_prevBGM.volume = 0f;
				m_prevBGM.Stop();
			}

			m_prevBGM = m_curBGM;
			
			if(eBGM == eILSBGM.RANDOM) 
			{
				m_curBGM = m_audioBGM[(int)eILSBGM.BGM1 + iSuffleCount];
				iSuffleCount++;
				// Wraps once BGM1 plus the offset reaches END, so the sources from BGM1 up to
				// END-1 play in turn.
				if((int)eILSBGM.BGM1 + iSuffleCount >= (int)eILSBGM.END)
				{
					iSuffleCount = 0;
				}
			}
			else
			{
				m_curBGM = m_audioBGM[(int)eBGM];
			}

			// If the same source is picked again, it is not treated as previous, so the fade-out
			// cannot stop the source that is now playing.
			if (m_prevBGM == m_curBGM)
			{
				m_prevBGM = null;
			}

			if (m_curBGM != null)
			{
				m_curBGM.volume = 0f;
				m_curBGM.Play();
			}

			m_bChangeBGM = true;
		}

		public void UpdateBGM(eILSBGM eCurBGM)
		{
			if (m_eCurBGM == eCurBGM) 
			{
				return;
			}

			eILSBGM	ePrevBGM	= m_eCurBGM;
			m_eCurBGM			= eCurBGM;
			
			if ((ePrevBGM == eILSBGM.LOGIN) && (eCurBGM == eILSBGM.LOGIN)) 
			{
				return;
			}
			
			// If that track's source is already current, only the enum is recorded and the track
			// is not restarted.
			if (m_curBGM == m_audioBGM[(int)eCurBGM])
			{
				return;
			}
			
			OnShuffleBGM(eCurBGM);
		}

		public AudioSource PlayAudioClip(eILSAudioClip eAudioClip, float volume = 1f, float pitch = 1f)
		{
			if (eAudioClip == eILSAudioClip.None) 
			{
				return null;
			}

            AudioSource source = new AudioSource();

            AudioClip clip = m_audioClip[(int)eAudioClip];
		
			if (clip) 
			{
                // NGUITools.PlaySound plays the clip with the given volume and pitch, and its
                // source is returned to the caller.
                source = NGUITools.PlaySound(clip, volume, pitch);
			}

			return source;
		}
	}
}
