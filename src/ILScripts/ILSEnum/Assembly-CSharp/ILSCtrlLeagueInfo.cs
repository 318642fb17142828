/*
 * Draws daily bars from a world-ranking list: entry day d fills slider d − 1, with power clamped
 * to 800–2100 as a fraction. Below day 7 the next day's slider uses the own club's param[25] power
 * and StartDraw animates bars in order; otherwise a coming-soon text shows. Awake and OnDisable
 * empty and hide all bars.
 */
using UnityEngine;
using System.Collections;

using ILoveSoccer;

public class ILSCtrlLeagueInfo : ILSCtrl
{
    public UILabel m_lblDay;
    public UISlider[] m_ctrlSlider;
    public UISprite[] m_ctrlForground;
    public Color m_Color1;
    public Color m_Color2;

    /// <summary>
    /// Sized in Awake to the slider count.
    /// </summary>
    private float[] m_destValue;
    private int index;

    void Awake()
    {
        m_destValue = new float[m_ctrlSlider.Length];

        for (int i = 0; i < m_ctrlSlider.Length; i++)
        {
            m_destValue[i] = 0.0f;
            m_ctrlSlider[i].sliderValue = 0.0f;
            m_ctrlSlider[i].gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < m_ctrlSlider.Length; i++)
        {
            m_destValue[i] = 0.0f;
            m_ctrlSlider[i].sliderValue = 0.0f;
            m_ctrlSlider[i].gameObject.SetActive(false);
        }

        StopCoroutine("StartDraw");
    }

    public void SetData(CWorldRankingDailyList list)
    {
        StopCoroutine("StartDraw");

        var lastDay = 0;

        for (int i = 0; i < m_ctrlSlider.Length; i++)
        {
            // Unmatched sliders keep 1.0 but stay hidden, so StartDraw skips them.
            m_destValue[i] = 1.0f;

            for (int j = 0; j < list.nCount; j++)
            {
                var iDay = System.Convert.ToInt32(list.cWorldRankingDaily[j].param[0]);
                var iPower = System.Convert.ToInt32(list.cWorldRankingDaily[j].param[1]);

                if (i == (iDay - 1))
                {
                    m_ctrlSlider[i].gameObject.SetActive(true);

                    if (iPower < 800)
                    {
                        m_destValue[i] = 0.0f;
                    }
                    else
                        if (iPower > 2100)
                    {
                        m_destValue[i] = 1.0f;
                    }
                    else
                    {
                        // Power 1450 gives (1450 − 800) / 1300 = 0.5.
                        m_destValue[i] = (iPower - 800) / 1300.0f;
                    }

                    // Ends as the highest matched day; days outside 1 to the slider count match
                    // nothing.
                    lastDay = iDay;
                }
            }
        }

        // Needs lastDay + 1 sliders; with no entries lastDay is 0 and the label reads day 1.
        if (lastDay < 7)
        {
            m_lblDay.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("label", "days"), lastDay + 1);

            var iMyPower = System.Convert.ToInt32(ILSSingleton<ILSClubManager>.inst.m_cMyClubInfo.param[25]);

            m_ctrlSlider[lastDay].gameObject.SetActive(true);

            if (iMyPower < 800)
            {
                m_destValue[lastDay] = 0.0f;
            }
            else
                if (iMyPower > 2100)
            {
                m_destValue[lastDay] = 1.0f;
            }
            else
            {
                m_destValue[lastDay] = (iMyPower - 800) / 1300.0f;
            }

            StartCoroutine("StartDraw");
        }
        else
        {
            m_lblDay.text = ILSSingleton<ILSDataManager>.inst.GetString("dsleague", "comingsoon");
        }
    }

    public IEnumerator StartDraw()
    {
        index = 0;
        for (int i = 0; i < m_ctrlSlider.Length; i++)
        {
            m_ctrlSlider[i].sliderValue = 0.0f;
        }

        // Each bar rises Time.deltaTime per frame, about one bar per second, so 0.5 takes half a
        // second; a hidden slider costs one frame.
        while (index < m_ctrlSlider.Length)
        {
            var delta = Time.deltaTime;

            if (!m_ctrlSlider[index].gameObject.active)
            {
                index++;
            }
            // 증가중임
            else if (m_ctrlSlider[index].sliderValue + delta < m_destValue[index])
            {
                m_ctrlSlider[index].sliderValue += delta;
            }
            // 완료됨.
            else
            {
                m_ctrlSlider[index].sliderValue = m_destValue[index];
                index++;
            }

            yield return null;
        }

        for (int i = 0; i < m_ctrlSlider.Length; i++)
        {
            m_destValue[i] = 0.0f;
        }

        index = 0;
        yield break;
    }
}
