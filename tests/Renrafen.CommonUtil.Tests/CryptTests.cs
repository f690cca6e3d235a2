using Xunit;

namespace Renrafen.CommonUtil.Tests
{
    public class CryptTests
    {
        [Fact]
        public void StoredSecretRoundTripsAndPlainTextPassesDecrypt()
        {
            string cipher = RijndaelCrypt.EncryptTo("密码pass123");
            Assert.NotEqual("密码pass123", cipher);
            Assert.Equal("密码pass123", RijndaelCrypt.DecryptTo(cipher));
            Assert.Equal(string.Empty, RijndaelCrypt.DecryptTo(null));
            Assert.Equal("13800138000", RijndaelCrypt.DecryptTo("13800138000"));

            RijndaelCryptThreaSafe a = new RijndaelCryptThreaSafe("KEY_A_0123456789ABCDEF0123456789", "IV_A_0123456789A");
            RijndaelCryptThreaSafe b = new RijndaelCryptThreaSafe("KEY_B_0123456789ABCDEF0123456789", "IV_B_0123456789A");
            string data = a.EncryptTo("{\"orderCode\":\"1\"}");
            Assert.Equal("{\"orderCode\":\"1\"}", a.DecryptTo(data));
            Assert.NotEqual("{\"orderCode\":\"1\"}", b.DecryptTo(data));
        }

        [Fact]
        public void Md5IsLowerHexLikeTheUpgradeFileList()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Crypt.Encrypt("abc"));
            Assert.Equal(MD5Crypt.Encrypt("abc"), MD5Crypt.Encrypt(System.Text.Encoding.UTF8.GetBytes("abc")));
        }
    }
}
