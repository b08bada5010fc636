/*
 * Stores the settings of one channel and is serialized inside AppDatas.Chanlist. Frequencies, tone
 * codes and BreakCode are kept as text, with no format enforced. A new channel starts with empty
 * frequencies and "OFF" tones. The integer fields use the 0/1 meanings noted on each property, and
 * no setter checks their range.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
namespace MELLATIA
{
    [Serializable]
    public class CHInfoData
    {
        /// <summary>
        /// Both frequencies start empty, which a caller must handle before treating them as
        /// numbers.
        /// </summary>
        string rxFreq = "";
        string txFreq = "";
        string rxCtsDcs = "OFF";
        string txCtsDcs = "OFF";
        int txPower = 1;
        int bandwide = 1;
        /// <summary>
        /// Defaults to 1, which per the property comment means busy lockout is off. This is the
        /// reverse of Fhss, where 1 means on.
        /// </summary>
        int busyLock = 1;
        int fhss = 0;
        /// <summary>
        /// Empty by default, like the frequencies.
        /// </summary>
        string breakCode = "";
        /// <summary>
        /// Stored per channel, independent of AppDatas.Compand; both values are serialized.
        /// </summary>
        int compand =0;

        /// <summary>
        /// 接收频段
        /// </summary>
        public string RxFreq
        {
            get { return rxFreq; }
            set { rxFreq = value; }
        }
        /// <summary>
        /// 发射频段
        /// </summary>
        public string TxFreq
        {
            get { return txFreq; }
            set { txFreq = value; }
        }
        /// <summary>
        /// 接收亚音
        /// </summary>
        public string RxCtsDcs
        {
            get { return rxCtsDcs; }
            set { rxCtsDcs = value; }
        }
        /// <summary>
        /// 发射亚音
        /// </summary>
        public string TxCtsDcs
        {
            get { return txCtsDcs; }
            set { txCtsDcs = value; }
        }
        /// <summary>
        /// 发射功率 0低功率 1高功率
        /// </summary>
        public int TxPower
        {
            get { return txPower; }
            set { txPower = value; }
        }
        /// <summary>
        /// 带宽 0 窄带 1 宽带
        /// </summary>
        public int Bandwide
        {
            get { return bandwide; }
            set { bandwide = value; }
        }
        /// <summary>
        /// 忙禁发射功能 =1不开启忙禁功能 =0开启忙禁功能
        /// </summary>
        public int BusyLock
        {
            get { return busyLock; }
            set { busyLock = value; }
        }
        /// <summary>
        /// 跳频开启 =0关闭 =1开启
        /// </summary>
        public int Fhss
        {
            get { return fhss; }
            set { fhss = value; }
        }
        /// <summary>
        /// QT反极性
        /// </summary>
        public string BreakCode
        {
            get { return breakCode; }
            set { breakCode = value; }
        }
        public int Compand
        {
            get { return compand; }
            set { compand = value; }
        }
    }
}
