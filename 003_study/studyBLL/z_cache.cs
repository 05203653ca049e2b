using System.Web;

namespace studyBLL
{
    /// <summary>
    /// 缓存
    /// </summary>
    public class z_cache
    {
        /// <summary>drops <paramref name="key"/> from the ASP.NET cache.</summary>
        public static void RemoveObject(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
    }
}
