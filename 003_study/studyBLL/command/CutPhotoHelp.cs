using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace studyBLL.command
{
    /// <summary>
    /// 头像剪切
    /// </summary>
    public class CutPhotoHelp
    {
        /// <summary>
        /// 剪切图片: the picture <paramref name="picPath"/>, shown at <paramref name="imageWidth"/> × <paramref name="imageHeight"/>,
        /// is cut at (<paramref name="origX"/>, <paramref name="origY"/>) to a part of <paramref name="partWidth"/> × <paramref name="partHeight"/>,
        /// drawn at (<paramref name="partX"/>, <paramref name="partY"/>) and saved in the folder <paramref name="savePath"/>
        /// as <paramref name="name"/>.jpg; a name that ends in "max" also gets its 50 × 50 copy, ending in "min", for the lists.
        /// Answers the saved file's name.
        /// </summary>
        public static string SaveCutPic(string picPath, string savePath, int partX, int partY, int partWidth, int partHeight,
            int origX, int origY, int imageWidth, int imageHeight, string name)
        {
            string fileName = name + ".jpg";
            using (Image original = Image.FromFile(picPath))
            using (Bitmap zoomed = new Bitmap(original, imageWidth, imageHeight))
            using (Bitmap part = new Bitmap(partWidth, partHeight))
            {
                using (Graphics g = Graphics.FromImage(part))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.Clear(Color.White);
                    g.DrawImage(zoomed, new Rectangle(partX, partY, partWidth, partHeight), new Rectangle(origX, origY, partWidth, partHeight), GraphicsUnit.Pixel);
                }
                part.Save(Path.Combine(savePath, fileName), ImageFormat.Jpeg);
                if (name.EndsWith("max"))
                {
                    using (Bitmap small = new Bitmap(part, 50, 50))
                    {
                        small.Save(Path.Combine(savePath, name.Substring(0, name.Length - 3) + "min.jpg"), ImageFormat.Jpeg);
                    }
                }
            }
            return fileName;
        }
    }
}
