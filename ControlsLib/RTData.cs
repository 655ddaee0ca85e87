using System;

namespace ControlsLib
{
    /// <summary>
    /// Fixed-size ring buffer of live samples; once full, each new sample overwrites the oldest.
    /// </summary>
    public class RTData
    {
        double[] m_Data;
        int m_Limit;
        int m_Count;
        int m_Index;
        int m_StartIdx;
        public int m_NewCnt;
        double NULL_DATA = GlobalFunctions.NULL_DATA;
        public TimeSpan m_ZoomTime = new TimeSpan(1 * 10000000);   // time per Zoom pixel

        long m_RTCnt;

        public RTData(int Limit)
        {
            m_Limit = Limit;
            m_Data = new double[m_Limit];
            Reset();
        }

        public void Reset()
        {
            Array.Clear(m_Data, 0, m_Limit);
            m_Count = 0;
            m_Index = 0;
            m_StartIdx = 0;
            m_NewCnt = 0;
            m_RTCnt = 0;
        }

        public int GetDataCount()
        {
            return m_Count;
        }

        /// <summary>
        /// Adds 100 ms per call and returns true once a full zoom period has built up, keeping the
        /// remainder, so with a one-second zoom time every tenth call returns true.
        /// </summary>
        public bool CheckCount()
        {
            m_RTCnt += GlobalFunctions.m_100ms.Ticks;
            if (m_RTCnt < m_ZoomTime.Ticks) return false;

            m_RTCnt -= m_ZoomTime.Ticks;
            return true;
        }

        /// <summary>
        /// Until the buffer is full, samples go in order at m_Count; after that m_StartIdx marks
        /// the oldest sample, which is overwritten and then advanced, wrapping at m_Limit.
        /// </summary>
        public void AddData(double Value)
        {
            if (m_Count >= m_Limit)
            {
                m_Index = m_StartIdx;
                m_StartIdx++;
                if (m_StartIdx >= m_Limit)
                    m_StartIdx = 0;
            }
            else
            {
                m_Index = m_Count;
            }

            m_Data[m_Index] = Value;
            if (m_Count < m_Limit)
                m_Count++;
            m_NewCnt++;
        }

        /// <summary>
        /// 새로이 쌓인 Section만큼만 Buf에 저장한다
        /// 예를 들어서 1주일간의 데이터를 2분씩 저장하면
        /// 첫번째 rt screen에 표시하는 시간만큼 Count 된 상태에서,
        /// 1/30초마다 체크(1분이면 2,000개 데이타)하면서, 
        /// 이 걸 반복하며 Y축을 반동안 고정시킨다.
        /// 반이 다돌면 Y축이동
        /// </summary>
        /// <param name="DataBuf">1주일간의 데이터를 담는 버퍼</param>
        /// <param name="Range">표시하는 Range</param>
        /// <param name="RightEnd"></param>
        public void GetNewPeriod(double[] DataBuf, int Range, bool RightEnd) // trend cursor가 Right End이거나 NEXT가 눌러지면 실행
        {
            // RightEnd copies the newest Range samples oldest-first; with fewer samples than Range
            // the front is padded with NULL_DATA so data stays right-aligned. Range 5, 3 samples
            // gives NULL, NULL, s0, s1, s2.
            int index;
            int dlen = m_Count;

            for (int i = 0; i < Range; i++)
            {
                if (RightEnd)   // RightEnd data
                {
                    if (Range <= dlen)       // Range area에 데이터가 다 있는 경우(데이터 수가 x2인 경우(Range:2600, dlen:5200)
                    {
                        index = GetOrderIndex(dlen - Range + i);
                        DataBuf[i] = m_Data[index];
                    }
                    else    // Range area에 데이터가 없는 경우
                    {
                        if (i < Range - dlen) // 데이터가 없으면
                            DataBuf[i] = NULL_DATA;

                        if (i < dlen) // 데이터가 있으면
                        {
                            index = GetOrderIndex(i);
                            DataBuf[Range - dlen + i] = m_Data[index];
                        }
                    }
                }
                else            // LeftEnd Data
                {
                    // This branch reads samples in time order, oldest first.
                    if (i < dlen)// 데이터가 있으면(전부)
                        DataBuf[i] = m_Data[GetOrderIndex(i)];
                    else        // 데이터가 없으면
                        DataBuf[i] = NULL_DATA;
                }
            }
            // Clears the new-sample count so the next call reflects only samples added after this
            // copy.
            m_NewCnt = 0;
        }

        /// <summary>
        /// Maps a logical position, where 0 is the oldest sample, to a storage slot. Limit 10,
        /// start 7, position 5 gives slot 2.
        /// </summary>
        private int GetOrderIndex(int index)
        {
            index = m_StartIdx + index;
            if (index >= m_Limit)
                index -= m_Limit;

            return index;
        }
    }
}
