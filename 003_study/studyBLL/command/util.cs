using System;
using System.Security.Cryptography;
using System.Text;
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
        public static bool isImageFile(string extension)
        {
            return extension == ".csv";
        }
    }
}
