// Renrafen.Tool.ComModule.UploadItemStep.Dao.FirstSetDefaultValueDao: the default-value step's dao (IFirstSetDefaultValueDao, named by the part's DaoRegister), which no part holds; written from FirstSetDefaultValueService and its presenter: a shop's default upload values (sp_defaultValue) kept and written onto the items of an upload task, with the shop's freight templates, categories and the address lists from the program's data.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.UploadItemStep.Dao
{
    /// <summary>
    /// 上传默认值Dao
    /// </summary>
    public class FirstSetDefaultValueDao : CommonBaseDao, IFirstSetDefaultValueDao
    {
        /// <summary>
        /// 程序数据库（网店、店铺分类、地址）
        /// </summary>
        private static Session Shell
        {
            get { return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn); }
        }

        public IList<Sys_shopShip> OnGetShipTpl(int shopId)
        {
            return ShopData.GetShopShipsByShopId(shopId);
        }

        public DataTable GetShopSorts(int shopId)
        {
            return Shell.GetDataTable<Sys_shopSort>("shopId={0}", shopId);
        }

        public DataTable GetProvinceDt(int parentId, int sysId)
        {
            return Shell.GetDataTable<Sys_sysAddress>("parentId={0} and sysId={1}", parentId, sysId);
        }

        public DataTable GetCityDt(string parentCode, int sysId)
        {
            return Shell.GetDataTable<Sys_sysAddress>("parentCode={0} and sysId={1}", parentCode, sysId);
        }

        /// <summary>
        /// 保存网店的默认值（每个网店一条）；返回错误信息，成功时为空串
        /// </summary>
        public string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue)
        {
            try
            {
                Sp_defaultValue old = GetDefaulValue(SpDefaultValue.Shopid);
                SpDefaultValue.Modifytime = DateTime.Now;
                if (old == null)
                {
                    Session.Insert(SpDefaultValue);
                }
                else
                {
                    SpDefaultValue.Id = old.Id;
                    Session.UpdateByKey(SpDefaultValue);
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存默认值出错", ex);
                return ex.Message;
            }
        }

        public Sys_shop GetSysShop(int shopId)
        {
            return ShopData.GetShopById(shopId);
        }

        public Sp_defaultValue GetDefaulValue(int shopId)
        {
            return Session.GetFristEntityByWhere<Sp_defaultValue>("shopId={0}", shopId);
        }

        /// <summary>
        /// 把默认值写到任务的商品上：运费、所在地，指定店铺分类时的店铺分类
        /// </summary>
        public void InsertDefValueToSpItem(Sp_task sp_task, Sp_defaultValue spDefaultValue)
        {
            if (sp_task == null || spDefaultValue == null)
            {
                return;
            }
            Sys_shopSort shopSort = spDefaultValue.Shopsorttype == (int)ShopSortType.CustomizeSort ? ShopData.GetShopSortById(spDefaultValue.Shopsortid) : null;
            IList<Sp_item> items = GetItemListByTaskId(sp_task.Id);
            foreach (Sp_item item in items)
            {
                item.Shipway = spDefaultValue.Shipway;
                item.Shipslow = spDefaultValue.Shipslow;
                item.Shipfast = spDefaultValue.Shipfast;
                item.Shipems = spDefaultValue.Shipems;
                item.Shiptplid = spDefaultValue.Shiptplid;
                item.Province = spDefaultValue.Province;
                item.City = spDefaultValue.City;
                if (shopSort != null)
                {
                    item.Shopsortids = DataConvert.ToString(shopSort.Id);
                    item.Shopsortnames = shopSort.Sortname;
                }
            }
            UpdateSpItemList(items);
        }

        /// <summary>
        /// 京东商品：任务网店的默认值写到任务的商品上
        /// </summary>
        public void InsertJdDefValueToSpItem(Sp_task sp_task)
        {
            if (sp_task != null)
            {
                InsertDefValueToSpItem(sp_task, GetDefaulValue(sp_task.Shopid));
            }
        }

        public IList<Sp_item> GetItemListByTaskId(int taskid)
        {
            return Session.GetEntityListByWhere<Sp_item>("taskId={0} and del=0", taskid);
        }

        public void UpdateSpItemList(IList<Sp_item> itemList)
        {
            Session session = Session;
            foreach (Sp_item item in itemList ?? new List<Sp_item>())
            {
                item.Modifydate = DateTime.Now;
                session.UpdateByKey(item);
            }
        }
    }
}
