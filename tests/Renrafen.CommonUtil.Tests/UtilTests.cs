using System.IO;
using Xunit;

namespace Renrafen.CommonUtil.Tests
{
    public class UtilTests
    {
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
    }
}
