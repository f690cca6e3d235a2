using System.IO;
using Xunit;

namespace Renrafen.CommonUtil.Tests
{
    public class UtilTests
    {
        [Fact]
        public void UrlParametersAreAddedReadAndRemoved()
        {
            string url = UrlUtil.AddParmToUrl("http://127.0.0.1/oauth", "client_id", "k1");
            url = UrlUtil.AddParmToUrl(url, "code", "c2");
            Assert.Equal("http://127.0.0.1/oauth?client_id=k1&code=c2", url);
            Assert.Equal("c2", UrlUtil.GetParmValueFromUrl(url, "code"));
            Assert.Equal("t", UrlUtil.GetParmValueFromUrl("access_token=t&useruin=9", "access_token"));
            Assert.Equal(string.Empty, UrlUtil.GetParmValueFromUrl(url, "sign"));
            Assert.Equal("http://127.0.0.1/oauth?code=c2", UrlUtil.RemoveParmFromUrl(url, "client_id"));
            Assert.Equal("http://127.0.0.1/oauth?client_id=k1", UrlUtil.RemoveParmFromUrl(url, "code"));
        }

        [Fact]
        public void UpdateConfigVersionIsSavedAndReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "cu-update-" + System.Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<config><proCode>TB</proCode><curVer>1.0</curVer><lastVer>1.2</lastVer></config>");
            try
            {
                XmlConfigUtil config = new XmlConfigUtil(file);
                Assert.Equal("1.2", config.GetSeletedNode("lastVer").InnerText);
                config.SaveXmlConfig("curVer", "1.2");
                XmlConfigUtil reread = new XmlConfigUtil(file);
                Assert.Equal("1.2", reread.GetXmlConfig("curVer"));
                Assert.Equal("TB", reread.GetXmlConfig("proCode"));
                Assert.Null(reread.GetSeletedNode("noSuch"));
                Assert.Throws<FileNotFoundException>(() => new XmlConfigUtil(file + ".missing"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LogIsWrittenBesideTheProgram()
        {
            string marker = "log-test-" + System.Guid.NewGuid().ToString("N");
            Log.WriteLog(marker, new System.InvalidOperationException("boom"));
            string[] files = Directory.GetFiles(Path.Combine(AppConfig.CurrentDomainDirectory, "Log"), "*.log");
            bool found = false;
            foreach (string f in files)
            {
                string text = File.ReadAllText(f);
                found |= text.Contains(marker) && text.Contains("boom");
            }
            Assert.True(found);
        }

        [Fact]
        public void QuotedValuesAreEscapedForSql()
        {
            Assert.Equal("O''Brien", DbUtil.OerateSpecialChar("O'Brien"));
            Assert.Equal(string.Empty, DbUtil.OerateSpecialChar(null));
        }
    }
}
