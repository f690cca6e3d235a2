// IUserConfigDao: the interface of UserConfigDao (projects/jalrero.YHDOrderPrint/Dao/UserConfigDao.cs), written from that implementer; no part holds it.
namespace jalrero.YHDOrderPrint.IDao
{
    public interface IUserConfigDao
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
