// Renrafen.Tool.ComModule.Export.IDao.IExportPackageDao: the export's Dao interface, written from ExportPackageDao and its callers.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Export.IDao
{
    public interface IExportPackageDao : ICommonDaoBase
    {
        void UpdateItemContent(int itemId, string itemContent);
        List<ProductItem> GetProductList(int sysId, string renrafenUserName);
        List<ProductItem> GetProductList(int sysId, string renrafenUserName, IList<int> itemsIdList);
        List<ProductItem> GetWirelessProductList(int sysId, string renrafenUserName, IList<int> itemsIdList);
        string GetSortKeyBySortId(int sysId, int sysSortId);
        IList<Sp_pictures> GetPhotos(int itemId);
        IList<Sp_property> GetPropertyByPrdIdAndSysId(int itemId, int sysId);
        IList<Sp_sellProperty> GetSellProperty(int itemId, int sysId);
        IList<Sp_property> GetPropertyByItemIdAndPropertyId(int itemId, int propertyId);
        IList<Sp_property> GetPropertyListByItemId(int itemId);
        IList<Sys_sysProperty> GetPropertyAllTopLevelProperty(string propertyId);
        Sp_foodSecurity GetFoodSecurityByItemId(string id);
        Sp_ixvonexItem GetSpIxvonexItemByItemId(string itemId);
        IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId, int sysId);
    }
}
