/*
 * Checks that AppDatas survives a save-and-open round trip through an in-memory stream, and that
 * opening refuses content whose types or root object do not fit. Values go into the last channel,
 * two settings and one display pixel, are written with SaveToFile, read back with CreatObjFromFile
 * and compared.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace MELLATIA.Tests
{
    public class AppDatasTests
    {
        [Fact]
        public void SaveThenOpenBringsBackChannelsSettingsAndFrames()
        {
            AppDatas data = new AppDatas();
            data.Chanlist[15].RxFreq = "446.00625";
            data.Chanlist[15].TxCtsDcs = "D754I";
            data.Chanlist[15].TxPower = 0;
            data.Sql = 7;
            data.Compand = 1;
            data.DisplayDatas.DisplayContents[9].Bitmap.SetPixel(131, 10, Color.Black);

            MemoryStream file = new MemoryStream();
            data.SaveToFile(file);
            // SaveToFile leaves the stream at its end; without rewinding, opening would start
            // reading there and find nothing.
            file.Position = 0;
            AppDatas opened = AppDatas.CreatObjFromFile(file);

            Assert.Equal(16, opened.Chanlist.Length);
            Assert.Equal("446.00625", opened.Chanlist[15].RxFreq);
            Assert.Equal("D754I", opened.Chanlist[15].TxCtsDcs);
            Assert.Equal(0, opened.Chanlist[15].TxPower);
            Assert.Equal(7, opened.Sql);
            Assert.Equal(1, opened.Compand);
            Assert.Equal(Color.Black.ToArgb(), opened.DisplayDatas.DisplayContents[9].Bitmap.GetPixel(131, 10).ToArgb());
            // The untouched corner pixel must still be white, so the whole frame came back and not
            // only the marked pixel.
            Assert.Equal(Color.White.ToArgb(), opened.DisplayDatas.DisplayContents[9].Bitmap.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void OpenRefusesForeignTypesAndOtherRoots()
        {
            // A type outside the binder's allowed set is refused before it is created.
            MemoryStream foreign = new MemoryStream();
            new BinaryFormatter().Serialize(foreign, new ArrayList { 1 });
            foreign.Position = 0;
            Assert.Throws<SerializationException>(() => AppDatas.CreatObjFromFile(foreign));

            // An allowed type as the root is no AppDatas.
            MemoryStream frames = new MemoryStream();
            new Display().SaveToFile(frames);
            frames.Position = 0;
            // Here the root object is built and only the cast to AppDatas fails, hence a different
            // exception from the first case.
            Assert.Throws<System.InvalidCastException>(() => AppDatas.CreatObjFromFile(frames));
        }
    }
}
