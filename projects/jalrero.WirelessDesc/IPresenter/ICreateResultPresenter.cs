using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.DbEntity.Enum;

namespace jalrero.WirelessDesc.IPresenter
{
    /// <summary>
    /// CreateResultPresenter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface ICreateResultPresenter
    {
        void Start();
        IList<ItemWirelessDescViewEntity> Search(GenerateItemStateEnum stateEnum, string itemNameOrCode);
        void DeleteGenerateItem(IList<string> listOnlineKey);
        void ViewResult(string onlineKey, List<string> listOnlinKey);
        void GenerateMobileDesc(IList<string> listOnlineKey);
        void ShowExportCSV();
        void StartExport(List<int> listItemId, string outputFilePath);
        List<int> GetExportItem();
        void GoHomePage();
        void RefreshGenerate(IList<Sp_generateItem> listGenerateItem);
        void IncrementUpdate(List<string> onlinekeyList);
    }
}
