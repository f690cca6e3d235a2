// Renrafen.Tool.ComModule.Import.Dao.ImportPackageDao: writes an imported item into the tool's item tables (missing from the part), written from IImportPackageDao's callers.
using System;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Import.IDao;

namespace Renrafen.Tool.ComModule.Import.Dao
{
    public class ImportPackageDao : CommonBaseDao, IImportPackageDao
    {
        public Sp_task GetTask(int taskId)
        {
            return Session.GetEntityByKey<Sp_task>(taskId);
        }

        public Sp_childTask GetChildTaskByTaskId(int taskId)
        {
            return Session.GetFristEntityByWhere<Sp_childTask>("taskId={0}", taskId);
        }

        public void AddProduct(Sp_item spItem, out int productId)
        {
            productId = Session.Insert(spItem).Id;
        }

        public void AddProductDescription(Sp_itemContent spItemContent, out int rows)
        {
            rows = Session.Insert(spItemContent).Id > 0 ? 1 : 0;
        }

        public void AddAliItem(Sp_ixvonexItem aliItem)
        {
            aliItem.Createtime = DateTime.Now;
            aliItem.Modifytime = DateTime.Now;
            Session.Insert(aliItem);
        }

        /// <summary>
        /// 记下商品图片；第一张（序号0）是商品主图（Photo）
        /// </summary>
        public void AddPicture(Sp_pictures picture)
        {
            Session.Insert(picture);
            if (picture.Picindex == 0)
            {
                Session.UpdateByKey(new Sp_item { Photo = picture.Localpath }, picture.Itemid);
            }
        }

        public void AddSysSort(Sp_sysSort sysSort)
        {
            Session.Insert(sysSort);
        }

        public void AddProperty(Sp_property property)
        {
            Session.Insert(property);
        }

        public void AddSellProperty(Sp_sellProperty sellProperty)
        {
            Session.Insert(sellProperty);
        }
    }
}
