using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace studyBLL
{
    /// <summary>
    /// 授权验证. A registration code is one line "yyyyMMdd-signature": the last day it is good for, then the
    /// base64 RSA signature (PKCS#1, SHA-1) of "machine code|yyyyMMdd" made with the maker's private key.
    /// The maker's public key is not in this repository: <see cref="PublicKey"/> is a placeholder modulus whose
    /// factors nobody knows, so here no code passes until the maker's public key stands in its place.
    /// </summary>
    public class z_authorize
    {
        private const string PublicKey = "vQ6lQOlaKuUv4pvj9QZQWMxa5NKe2n/f/qQxIEOhhJpS/zmpztv1n7YGZFR3cZMOB4BeGJcCiC4+YNiiUDqTw6tPOn+l+80nlAxIi+EcRSBznb6z8sCE2v0NCO0m68R9JbatD4PP6EPeeMHsd1ATwImIYao578tJ6LOlmBDjazNvaRY7Yolv30qBvSFr4wTcBWIdYNrPTinWjA0ZkW+bDqMTPftRAi15dm70JwAOHYSPtKDkboXGjIeAX/j91f8Jfo6BsIPCjAX+TeFi6COAOJVAHGoTv3TvbKT14OIF+fwyORFiEBhXY7eyxtfzp7WCzMayUF9teugLePh2T4amrQ==";

        /// <summary>the file that Public/Register.aspx saves the uploaded code to.</summary>
        private static string codeFile()
        {
            return Path.Combine(HttpRuntime.AppDomainAppPath ?? "", "Public", "regiCode", "code.bin");
        }

        /// <summary>
        /// 检查注册码: 0 failed (the signature does not fit this machine), 1 accepted, 2 expired, 3 illegal (not a code).
        /// </summary>
        public static int checkRegister(string line, string info)
        {
            return check(line, info, DateTime.Today);
        }

        private static int check(string line, string info, DateTime today)
        {
            string[] parts = (line ?? "").Trim().Split(new[] { '-' }, 2);
            DateTime end;
            byte[] signature;
            if (parts.Length != 2 || !DateTime.TryParseExact(parts[0], "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out end))
                return 3;
            try
            {
                signature = Convert.FromBase64String(parts[1]);
            }
            catch (FormatException)
            {
                return 3;
            }
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(new RSAParameters { Modulus = Convert.FromBase64String(PublicKey), Exponent = new byte[] { 1, 0, 1 } });
                byte[] data = Encoding.UTF8.GetBytes(info + "|" + parts[0]);
                bool signed;
                try
                {
                    signed = rsa.VerifyData(data, new SHA1CryptoServiceProvider(), signature);
                }
                catch (CryptographicException)
                {
                    signed = false;
                }
                if (!signed) return 0;
            }
            return end < today ? 2 : 1;
        }

        /// <summary>
        /// 是否授权: 1 when the saved registration code fits <paramref name="info"/> and is good on <paramref name="date"/>, else 0.
        /// </summary>
        public static int getAuthorize(string info, string date)
        {
            string file = codeFile();
            if (!File.Exists(file)) return 0;
            string[] lines = File.ReadAllLines(file);
            return check(lines.Length > 0 ? lines[0] : "", info, DateTime.Parse(date)) == 1 ? 1 : 0;
        }
    }
}
