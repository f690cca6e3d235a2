using System.Collections.Generic;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 配置数据接口（由外壳程序 Renrafen.ToolBox.Presenter.ToolServer.ConfigData 实现，经 ToolServer.ConfigData 取得）
    /// </summary>
    public interface IConfigData
    {
        string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue = "");

        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue = "");

        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);

        Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section);

        void DeleteUserConfigBySection(string sectionGroup, string section);
    }
}
