namespace Renrafen.SmsAdapter.WebAdapter
{
    /// <summary>
    /// 签名用的 MD5 摘要，取 Renrafen.CommonUtil.MD5Crypt 的结果。
    /// </summary>
    internal static class MD5Crypt
    {
        public static string Encrypt(string source)
        {
            return Renrafen.CommonUtil.MD5Crypt.Encrypt(source);
        }
    }
}
