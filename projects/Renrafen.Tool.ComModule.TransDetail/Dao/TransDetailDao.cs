// Renrafen.Tool.ComModule.TransDetail.Dao.TransDetailDao: data of the detail-transfer screen (transfer records, check results, task state), written from ITransDetailDao and its service; item reads are CommonTransDetailDao's.
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Dao
{
    public class TransDetailDao : CommonTransDetailDao, ITransDetailDao, IDaoBase
    {
        /// <summary>
        /// 所有转换记录, 每条按源商品的平台和目标平台给出转换类型
        /// </summary>
        public IList<Sp_transferRecord> GetSpTransferRecordList()
        {
            Session session = this.Session;
            IList<Sp_transferRecord> records = session.GetEntityListByWhere<Sp_transferRecord>("1=1 order by id asc");
            foreach (Sp_transferRecord record in records)
            {
                Sp_item source = session.GetFristEntityByWhere<Sp_item>("id={0}", record.Sourceitemid);
                record.TransDetailType = GetTransDetailType(source == null ? 0 : source.Sysid, record.Targetsysid);
            }
            return records;
        }

        /// <summary>
        /// 源平台+目标平台 -> 转换类型(平台编号同ViewEntity.SysEnum), 没有对应的转换为None
        /// </summary>
        public static Sp_transferRecord.TransDetailTypeEnum GetTransDetailType(int sourceSysId, int targetSysId)
        {
            string[] names = { null, "淘宝", "拍拍", null, null, null, null, "阿里国际站", null, "京东" };
            string from = sourceSysId > 0 && sourceSysId < names.Length ? names[sourceSysId] : null;
            string to = targetSysId > 0 && targetSysId < names.Length ? names[targetSysId] : null;
            if (from == null || to == null)
            {
                return Sp_transferRecord.TransDetailTypeEnum.None;
            }
            string name = from + (sourceSysId == 7 ? "" : "店铺") + "到" + to + (targetSysId == 7 ? "" : "店铺");
            object type;
            try
            {
                type = System.Enum.Parse(typeof(Sp_transferRecord.TransDetailTypeEnum), name);
            }
            catch (System.ArgumentException)
            {
                return Sp_transferRecord.TransDetailTypeEnum.None;
            }
            return (Sp_transferRecord.TransDetailTypeEnum)type;
        }

        /// <summary>
        /// 保存目标商品的发布前验证结果(空串:验证通过)
        /// </summary>
        public void SaveCheckResult(int targetItemId, string checkMsg)
        {
            Session session = this.Session;
            Sp_itemContent content = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", targetItemId);
            if (content == null)
            {
                session.Insert(new Sp_itemContent { Itemid = targetItemId, Content = string.Empty, Faultreason = checkMsg ?? string.Empty });
                return;
            }
            content.Faultreason = checkMsg ?? string.Empty;
            session.UpdateByKey(content);
        }

        public int GetTransferRecordCount()
        {
            return Session.GetCount<Sp_transferRecord>("1=1");
        }

        /// <summary>
        /// 已转换且验证结果为空的记录数
        /// </summary>
        public int GetValidItemsCount()
        {
            return Session.ExecuteScalarToInt("select count(*) from sp_transferRecord r where r.targetitemid>0 and not exists "
                + "(select 1 from sp_itemContent c where c.itemid=r.targetitemid and c.faultreason is not null and c.faultreason<>'')");
        }

        public int GetShopIdByItemId(int itemId)
        {
            Sp_item item = GetItem(itemId);
            return item == null ? 0 : item.Shopid;
        }

        public IList<Sp_pictures> GetPhotos(int itemId)
        {
            return GetItemPictures(itemId);
        }

        public Sp_ixvonexItem GetSpIxvonexItemByItemId(string itemId)
        {
            return GetSpAliItemByItemId(Renrafen.CommonUtil.DataConvert.ToInt(itemId));
        }

        public IList<Sp_property> GetProductProperty(int itemId)
        {
            return GetItemProperties(itemId);
        }

        public Sp_sysSort GetSourceProductSort(int itemId)
        {
            return GetItemSysSort(itemId);
        }

        /// <summary>
        /// 转换结束: 任务的数据类型置为1(可在任务列表里看到)
        /// </summary>
        public void UpdateTaskType(int taskId)
        {
            Session session = this.Session;
            Sp_task task = session.GetEntityByKey<Sp_task>(taskId);
            if (task == null)
            {
                return;
            }
            task.Datatype = 1;
            session.UpdateByKey(task);
        }
    }
}
