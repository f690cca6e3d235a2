// Renrafen.Tool.ComModule.Import.IDao.IImportPackageDao: the import's Dao interface, written from ImportPackageService and the row parsers.
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Import.IDao
{
    public interface IImportPackageDao : ICommonDaoBase
    {
        Sp_task GetTask(int taskId);
        Sp_childTask GetChildTaskByTaskId(int taskId);
        void AddProduct(Sp_item spItem, out int productId);
        void AddProductDescription(Sp_itemContent spItemContent, out int rows);
        void AddAliItem(Sp_ixvonexItem aliItem);
        void AddPicture(Sp_pictures picture);
        void AddSysSort(Sp_sysSort sysSort);
        void AddProperty(Sp_property property);
        void AddSellProperty(Sp_sellProperty sellProperty);
    }
}
