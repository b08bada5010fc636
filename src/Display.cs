/*
 * Groups the display settings: brightness, frame count, invert flag, the current frame index, and
 * ten frame contents. It can be saved and loaded on its own using the same BinaryFormatter and
 * AppDataBinder pattern as AppDatas, or it can travel inside an AppDatas graph.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace MELLATIA
{
    [Serializable]
   public class Display
    {
        int bright = 1;
        /// <summary>
        /// Starts at 0 and is not tied to the array length, which is ten at creation.
        /// </summary>
        int count = 0;
        bool invert = false;
        /// <summary>
        /// Used as an index into DisplayContents; nothing here bounds it to 0-9.
        /// </summary>
        int indexCurDis = 0;
        /// <summary>
        /// Ten separate frame objects, each with its own bitmap and buffer.
        /// </summary>
        DisplayContent[] displayContents = new DisplayContent[] {new DisplayContent(),new DisplayContent(),new DisplayContent(),new DisplayContent(),new DisplayContent(),new DisplayContent(),new DisplayContent(),new DisplayContent(),new DisplayContent(),new DisplayContent()};

        public int Bright
        {
            get { return bright; }
            set { bright = value; }
        }
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        /// <summary>
        /// 显示对象，分为10帧，每一帧都有一个显示对象与之对应
        /// </summary>
        public DisplayContent[] DisplayContents
        {
            get { return displayContents; }
            set { displayContents = value; }
        }
        /// <summary>
        ///反显
        /// </summary>
        public bool Invert
        {
            get { return invert; }
            set { invert = value; }
        }
        public int IndexCurDis
        {
            get { return indexCurDis; }
            set { indexCurDis = value; }
        }

        public void SaveToFile(Stream s)
        {

            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(s, this);
        }

        public static Display CreatObjFromFile(Stream s)
        {
            BinaryFormatter b = new BinaryFormatter();
            b.Binder = new AppDataBinder();

            // Throws InvalidCastException if the stream's root object is an AppDatas rather than a
            // Display.
            return (Display)b.Deserialize(s);
        }

    }
}
