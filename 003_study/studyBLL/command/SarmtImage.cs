using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace studyBLL.command
{
    /// <summary>
    /// 图片缩放
    /// </summary>
    public class SarmtImage
    {
        /// <summary>
        /// 缩放图片: the picture read from <paramref name="stream"/> is saved as a JPEG at <paramref name="savePath"/>:
        /// with <paramref name="mode"/> "W" <paramref name="width"/> wide, "H" <paramref name="height"/> high, keeping its
        /// proportions; otherwise ("") stretched to <paramref name="width"/> × <paramref name="height"/>.
        /// </summary>
        public void CutImage(Stream stream, string savePath, int width, int height, string mode)
        {
            using (Image original = Image.FromStream(stream))
            {
                if (mode == "W") height = original.Height * width / original.Width;
                if (mode == "H") width = original.Width * height / original.Height;
                using (Bitmap resized = new Bitmap(original, width, height))
                {
                    resized.Save(savePath, ImageFormat.Jpeg);
                }
            }
        }
    }
}
