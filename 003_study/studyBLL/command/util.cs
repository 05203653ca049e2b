using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace studyBLL.command
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class util
    {
        /// <summary>请求参数: the query string's value, else the form's, else "".</summary>
        public static string getRequestValue(string name)
        {
            HttpRequest request = HttpContext.Current.Request;
            return request.QueryString[name] ?? request.Form[name] ?? "";
        }

        public static int toInt(string value)
        {
            int i;
            return int.TryParse(value, out i) ? i : 0;
        }

        /// <summary>防注入: doubles single quotes so the text can stand inside a quoted SQL string.</summary>
        public static string protectString(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        private static DESCryptoServiceProvider des(string key)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            provider.Key = new byte[] { hash[0], hash[1], hash[2], hash[3], hash[4], hash[5], hash[6], hash[7] };
            provider.IV = new byte[] { hash[8], hash[9], hash[10], hash[11], hash[12], hash[13], hash[14], hash[15] };
            return provider;
        }

        /// <summary>加密: DES under a key made from the MD5 of <paramref name="key"/>, as upper-case hex.</summary>
        public static string MD5Encrypt(string value, string key)
        {
            byte[] input = Encoding.UTF8.GetBytes(value ?? "");
            byte[] output = des(key).CreateEncryptor().TransformFinalBlock(input, 0, input.Length);
            StringBuilder sb = new StringBuilder();
            foreach (byte b in output) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        /// <summary>解密: the reverse of <see cref="MD5Encrypt"/>; "" for text it did not make.</summary>
        public static string MD5Decrypt(string value, string key)
        {
            try
            {
                byte[] input = new byte[value.Length / 2];
                for (int i = 0; i < input.Length; i++) input[i] = Convert.ToByte(value.Substring(i * 2, 2), 16);
                return Encoding.UTF8.GetString(des(key).CreateDecryptor().TransformFinalBlock(input, 0, input.Length));
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>日期格式化: the date in the given format, or the text as it is when it is no date.</summary>
        public static string format(string value, string format)
        {
            DateTime d;
            return DateTime.TryParse(value, out d) ? d.ToString(format) : value;
        }

        public static string GetStandardDate(string value)
        {
            return format(value, "yyyy-MM-dd");
        }

        public static string GetStandardDateTime(string value)
        {
            return format(value, "yyyy-MM-dd HH:mm");
        }

        /// <summary>截取: the first <paramref name="length"/> characters, with "..." when there were more.</summary>
        public static string trim(string value, int length)
        {
            if (value == null || value.Length <= length) return value;
            return value.Substring(0, length) + "...";
        }

        public static string UrlEncode(string value)
        {
            return HttpUtility.UrlEncode(value);
        }

        public static string UrlDecode(string value)
        {
            return HttpUtility.UrlDecode(value);
        }

        /// <summary>弹出提示</summary>
        public static void alert(Page page, string message)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "alert", "<script>alert('" + message.Replace("'", "\\'") + "');</script>");
        }

        /// <summary>记住的登录名</summary>
        public static string getClientEmail()
        {
            return getPubCookes("name", "szClientEmail");
        }

        public static void setClientEmail(string name)
        {
            setPubCookes(name, "name", 30, "szClientEmail");
        }

        /// <summary>the value <paramref name="key"/> of the cookie <paramref name="cookieName"/>, or "".</summary>
        public static string getPubCookes(string key, string cookieName)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[cookieName];
            return cookie == null ? "" : HttpUtility.UrlDecode(cookie.Values[key] ?? "");
        }

        /// <summary>sets the value <paramref name="key"/> of the cookie <paramref name="cookieName"/>, kept until the end of the day <paramref name="days"/> days on.</summary>
        public static void setPubCookes(string value, string key, int days, string cookieName)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[cookieName] ?? new HttpCookie(cookieName);
            cookie.Values[key] = HttpUtility.UrlEncode(value);
            cookie.Expires = DateTime.Today.AddDays(days);
            cookie.Path = "/";
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        /// <summary>服务器日期</summary>
        public static string getDateByServer()
        {
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 文件类型检查: whether an uploaded file with the extension <paramref name="extension"/> (".csv", lower case)
        /// may be taken. Its one caller, the students' import (User/uRegister_student), reads CSV files.
        /// </summary>
        public static bool isCsvFile(string extension)
        {
            return extension == ".csv";
        }

        /// <summary>
        /// 课件地址: the web address of the page of the courseware <paramref name="wareName"/> (a zip, with or without
        /// ".zip", or the folder it was unpacked to) in the user's courseware folder, unpacking the zip first; its
        /// index or default page, else its first web page, else its first file. "" when it is no zip that unpacks.
        /// </summary>
        public static string getHttpUrl(string uId, string wareName)
        {
            string url = pageWeb.coursewareRar + uId + "/";
            string dirPath = url;
            if (pageWeb.coursewarePathType.Equals("2"))
                dirPath = HttpContext.Current.Server.MapPath(url);
            else
                url = ConfigurationManager.AppSettings["coursewareHtml"] + uId + "/";
            string zip = wareName.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) ? wareName : wareName + ".zip";
            string folder = zip.Substring(0, zip.Length - 4);
            if (File.Exists(dirPath + zip) && !decompression(dirPath, zip, dirPath + folder + "/")) return "";
            if (folder.Length == 0 || !Directory.Exists(dirPath + folder)) return "";
            string[] files = Directory.GetFiles(dirPath + folder, "*", SearchOption.AllDirectories);
            if (files.Length == 0) return "";
            Array.Sort(files, StringComparer.Ordinal);
            string page = Array.Find(files, f => Regex.IsMatch(Path.GetFileName(f), @"^(index|default)\.html?$", RegexOptions.IgnoreCase))
                ?? Array.Find(files, f => Regex.IsMatch(f, @"\.html?$", RegexOptions.IgnoreCase)) ?? files[0];
            return url + folder + "/" + page.Substring((dirPath + folder).Length + 1).Replace('\\', '/');
        }

        /// <summary>
        /// 解压: unpacks the zip <paramref name="fileName"/> of the folder <paramref name="dirPath"/> into the folder
        /// <paramref name="toFolder"/> (replacing it) and deletes the zip; false, leaving all as it was, when the file is no zip.
        /// </summary>
        public static bool decompression(string dirPath, string fileName, string toFolder)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(dirPath + fileName))
                {
                    if (Directory.Exists(toFolder)) Directory.Delete(toFolder, true);
                    zip.ExtractToDirectory(toFolder);
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
            File.Delete(dirPath + fileName);
            return true;
        }
    }
}
