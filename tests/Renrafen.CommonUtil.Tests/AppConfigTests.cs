using System.IO;
using Xunit;

namespace Renrafen.CommonUtil.Tests
{
    public class AppConfigTests
    {
        [Fact]
        public void ShippedSettingsPointTheUpgradeAtThisMachine()
        {
            Assert.True(File.Exists(Path.Combine(AppConfig.CurrentDomainDirectory, AppConfig.ConfigFileName)));
            string domain = AppConfig.GetConfig("AppConfig", "Basic", "UpgradeDomain");
            Assert.StartsWith("http://127.0.0.1", domain);
            Assert.StartsWith("http://127.0.0.1", AppConfig.GetConfig("AppConfig", "Domain", "Login"));
        }

        [Fact]
        public void MissingKeySectionGroupOrFileGivesEmpty()
        {
            Assert.Equal(string.Empty, AppConfig.GetConfig("AppConfig", "Basic", "NoSuchKey"));
            Assert.Equal(string.Empty, AppConfig.GetConfig("AppConfig", "NoSuchSection", "UpgradeDomain"));
            Assert.Equal(string.Empty, AppConfig.GetConfig("NoSuchGroup", "Basic", "UpgradeDomain"));

            string saved = AppConfig.ConfigFile;
            string dir = Path.Combine(Path.GetTempPath(), "cu-appconfig-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                AppConfig.ConfigFile = Path.Combine(dir, "missing.xml");
                Assert.Equal(string.Empty, AppConfig.GetConfig("AppConfig", "Basic", "UpgradeDomain"));

                AppConfig.ConfigFile = Path.Combine(dir, "broken.xml");
                File.WriteAllText(AppConfig.ConfigFile, "<configuration><AppConfig>");
                Assert.Equal(string.Empty, AppConfig.GetConfig("AppConfig", "Basic", "UpgradeDomain"));
            }
            finally
            {
                AppConfig.ConfigFile = saved;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DbTypeDefaultsToSqliteAndMainDbLivesUnderDb()
        {
            Assert.Equal(DbTypeEnum.Sqlite, AppConfig.DbType);
            Assert.Contains(AppConfig.SqlServerCeDataSource, AppConfig.SqlServer_Conn);
        }
    }
}
