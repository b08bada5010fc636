/*
 * Holds the whole radio configuration as one serializable graph: sixteen channel records, the
 * global settings, and a Display with its frames. SaveToFile writes the object and everything it
 * references with BinaryFormatter. CreatObjFromFile reads it back through AppDataBinder, so every
 * type reachable from here must be one the binder accepts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace MELLATIA
{
    [Serializable]
   public class AppDatas
    {

        /// <summary>
        /// Sixteen distinct instances, one per channel, so editing one channel cannot change
        /// another.
        /// </summary>
        CHInfoData[] chanlist = new CHInfoData[] {
                new CHInfoData(),
               new CHInfoData(),
               new CHInfoData(),
               new CHInfoData(),
               
               new CHInfoData(),
               new CHInfoData(),
               new CHInfoData(),
               new CHInfoData(),
               
               new CHInfoData(),
               new CHInfoData(),
               new CHInfoData(),
               new CHInfoData(),
               
               new CHInfoData(),
               new CHInfoData(),
               new CHInfoData(),
               new CHInfoData()
               };
       
        /// <summary>
        /// These are defaults for a new configuration only. BinaryFormatter restores fields without
        /// running initializers, so a loaded file keeps its saved values.
        /// </summary>
        int sql = 3;
        int tot = 4;
        int voice = 1;
        int beep = 1;
        int saveMode = 1;
        int compand = 0;
        Display displayDatas = new Display();

        public int Sql
        {
            get { return sql; }
            set { sql = value; }
        }
        public int Tot
        {
            get { return tot; }
            set { tot = value; }
        }
        public int Voice
        {
            get { return voice; }
            set { voice = value; }
        }
        public int Beep
        {
            get { return beep; }
            set { beep = value; }
        }
        public int SaveMode
        {
            get { return saveMode; }
            set { saveMode = value; }
        }
        /// <summary>
        /// 存储信道1-16的信息
        /// </summary>
        public CHInfoData[] Chanlist
        {
            get { return chanlist; }
            // Accepts any array, including null or a length other than sixteen; nothing here
            // checks it.
            set { chanlist = value; }
        }
        /// <summary>
        /// 存储开机图像和按键屏幕保护图像的
        /// </summary>
        public Display DisplayDatas
        {
            get { return displayDatas; }
            set { displayDatas = value; }
        }

        public int Compand
        {
            get { return compand; }
            set { compand = value; }
        }

        public void SaveToFile(Stream s)
        {

            BinaryFormatter bf = new BinaryFormatter();
            // Writes the full graph at the stream's current position, including every
            // DisplayContent bitmap and buffer; the stream is not closed.
            bf.Serialize(s, this);
        }

        public static AppDatas CreatObjFromFile(Stream s)
        {
            BinaryFormatter b = new BinaryFormatter();
            b.Binder = new AppDataBinder();

            // If the root object in the stream is another allowed type, such as a Display saved on
            // its own, this cast throws InvalidCastException.
            return (AppDatas)b.Deserialize(s);
        }


    }
}
