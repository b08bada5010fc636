/*
 * Describes one display frame: its text, font, offsets and scroll settings, a 132 x 11 bitmap for
 * preview, and a 264-byte buffer. The constructor paints the bitmap white so a new frame previews
 * blank. AppDataBinder admits Bitmap and primitive arrays, so both of these fields can be read
 * back from a saved file.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;

namespace MELLATIA
{
    [Serializable]
    public class DisplayContent
    {
        bool selected = false;
        bool invert = false;

        string content = "";
        bool fontIsCustome = true;
        /// <summary>
        /// Default font name for text frames, used together with FontSize only when drawing on the
        /// PC.
        /// </summary>
        string font = "宋体";
        bool disFromImage = false;
        int disMode = 0;
        /// <summary>
        /// Default 3 lies between 1 (fast) and 5 (slow); 0 turns scrolling off.
        /// </summary>
        int speed = 3;
        int width=0;
        //增加的内容
        int offsetX = 0;
        int offsetY = 0;
        int fontSize = 12;

        /// <summary>
        /// Fixed at 132 by 11 pixels. The constructor loop bounds repeat these numbers, so changing
        /// one requires changing the other.
        /// </summary>
        Bitmap bitmap = new Bitmap(132, 11);
        /// <summary>
        /// Zero-filled on creation; nothing in this class writes to it or ties its length to the
        /// bitmap.
        /// </summary>
        byte[] buffer = new byte[264];

        public DisplayContent()
        {
            // Calls SetPixel on all 132 × 11 = 1452 pixels, turning the new bitmap's transparent
            // black into white. Deserialization does not run this constructor, so a loaded frame
            // keeps its saved image.
            for (int i = 0; i < 132; i++)
            {
                for (int j = 0; j < 11; j++)
                {
                    bitmap.SetPixel(i, j, Color.White);
                }
            }
        }
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        /// <summary>
        /// 反显
        /// </summary>
        public bool Invert
        {
            get { return invert; }
            set { invert = value; }
        }
        /// <summary>
        /// 内容，显示TEXT时存储TEXT值
        /// </summary>
        public string Content
        {
            get { return content; }
            set { content = value; }
        }
        /// <summary>
        /// 是否从图片中获取结果实时绘制保持
        /// </summary>
        public bool DisFromImage
        {
            get { return disFromImage; }
            set { disFromImage = value; }
        }
        /// <summary>
        /// 显示模式 
        /// </summary>
        public int DisMode
        {
            get { return disMode; }
            set { disMode = value; }
        }
        /// <summary>
        /// 字幕滚动速度  设置为0 表示不打字幕。  1 速度较快  5速度较慢
        /// </summary>
        public int Speed
        {
            get { return speed; }
            set { speed= value; }
        }
        /// <summary>
        /// 字幕宽度
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }
        /// <summary>
        /// 每个显示对象均有一个图片与之对应，用于编程时候的实时预览
        /// </summary>
        public Bitmap Bitmap
        {
            get { return bitmap; }
            // Accepts a bitmap of any size; a size other than 132 x 11 is not rejected here.
            set { bitmap = value; }
        }
        public byte[] Buffer
        {
            // Accepts any array, including null or one of a different length.
            get { return buffer; }
            set { buffer = value; }
        }

        /// <summary>
        /// 当disMode=0表示打文字时，打文字是使用的字体
        /// </summary>
        public string Font
        {
            get { return font; }
            set { font = value; }
        }
        /// <summary>
        /// 横向偏移量
        /// </summary>
        public int OffsetX
        {
            get { return offsetX; }
            set { offsetX = value; }
        }
        /// <summary>
        /// 竖向偏移量
        /// </summary>
        public int OffsetY
        {
            get { return offsetY; }
            set { offsetY = value; }
        }
        /// <summary>
        /// 编程时显示文字的字号，对显示时没有影响
        /// </summary>
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }
        /// <summary>
        /// 是否使用自建字库--上位机显示用的。 true--15点阵  false--11点阵
        /// </summary>
        public bool FontIsCustome
        {
            // Default true selects the 15-dot font for PC display; false selects the 11-dot font.
            get { return fontIsCustome; }
            set { fontIsCustome = value; }
        }
    }
}
