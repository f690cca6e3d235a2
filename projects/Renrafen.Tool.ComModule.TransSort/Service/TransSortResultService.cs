/*
 * Builds the conversion result grid rows from stored transfer records and writes chosen target
 * sorts back through ITransSortDao. Each result load clears the candidate cache and loads
 * precedence data for a QQSysId target shop. It then turns every record into an
 * AssignSortItemViewEntity with selectable sorts. AddToResult orders the rows so that unassigned
 * items come first. Candidate sorts come from ToolServer.ProductData, and for QQSysId they are
 * kept only when the shop's precedence data contains them.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.TransSort.Service
{
    /// <summary>
    /// 转换结果Service
    /// </summary>
    class TransSortResultService : CommonBaseService, ITransSortResultService
    {
        #region 字段

        /// <summary>
        /// 腾讯平台的系统编号
        /// </summary>
        private const int QQSysId = 8;

        /// <summary>
        /// The dictionaries below live as long as this service and are cleared when results are
        /// reloaded.
        /// </summary>
        private ITransSortDao _transSortDao;

        /// <summary>
        /// 按源类目、目标系统和目标店铺缓存的目标层级集合
        /// </summary>
        private Dictionary<string, IList<Sys_sysSort>> _dicSysSysSortList = new Dictionary<string, IList<Sys_sysSort>>();

        /// <summary>
        /// 腾讯的提点数据源
        /// </summary>
        private Dictionary<int, Qq_precedence> _dicQQPrecedence = new Dictionary<int, Qq_precedence>();

        #endregion

        #region 构造函数
        
        public TransSortResultService(ITransSortDao transSortDao)
        {
            _transSortDao = transSortDao;
            RegisterDao(_transSortDao);
        }
        #endregion ;

        #region 公有方法

        /// <summary>
        /// 设置层级
        /// </summary>
        public Sys_sysSort AssignedItemsSort(IList<int> itemIds, int sysSortId)
        {
            // The sort is looked up once and then copied into every item's transfer record, both
            // id and name. An item without a record is skipped. The sort is returned so that
            // callers can show the new name.
            Sys_sysSort sort = ToolServer.ProductData.GetSortById(sysSortId);
            foreach (int itemId in itemIds)
            {
                Sp_transferRecord record = _transSortDao.GetTransferResortd(itemId);
                if (record != null)
                {
                    record.Targetsortid = sort.Id;
                    record.Targetsortname = sort.Name;
                    _transSortDao.UpdateTransDetail(record);
                }
            }
            return sort;
        }

        /// <summary>
        /// 得到商品的目标系统编号
        /// </summary>
        public int GetSysIdFromItem(int itemId)
        {
            return _transSortDao.GetTransferResortd(itemId).Targetsysid;
        }

        /// <summary>
        /// 删除转换记录及商品
        /// </summary>
        public bool DeleteItem(int itemId)
        {
            // DAO failures are logged and turned into false, which tells the presenter to keep the
            // row.
            try
            {
                _transSortDao.DeleteTransferRecordAndItems(itemId);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// 得到商品类目转换结果
        /// </summary>
        public IList<AssignSortItemViewEntity> GetItemSortTransResult()
        {
            // The cache is cleared on every load, so candidate lists are rebuilt from current
            // ProductData rather than reused from an earlier load.
            IList<Sp_transferRecord> records = _transSortDao.GetAllTranferRecord();
            _dicSysSysSortList.Clear();
            LoadQQPrecedence(records);

            IList<AssignSortItemViewEntity> result = new List<AssignSortItemViewEntity>();
            int unassignedCount = 0;
            foreach (Sp_transferRecord record in records)
            {
                AssignSortItemViewEntity entity = CreateViewEntity(record);
                IList<Bean> optionalSorts = new List<Bean>();
                // A record with target id 0 offers every candidate sort. An assigned record offers
                // only its current target, as a single option.
                if (record.Targetsortid == 0)
                {
                    foreach (Sys_sysSort sort in GetOptionalSorts(record))
                    {
                        Bean bean = new Bean();
                        bean.Name = sort.Name;
                        // Each option's Value holds the sort id as a string, and Name holds the
                        // sort name.
                        bean.Value = DataConvert.ToString(sort.Id);
                        optionalSorts.Add(bean);
                    }
                }
                else
                {
                    Bean bean = new Bean();
                    bean.Name = record.Targetsortname;
                    bean.Value = record.Targetsortid.ToString();
                    optionalSorts.Add(bean);
                }
                entity.OptionalSorts = optionalSorts;
                entity.Delete = "删除";
                entity.OperateName = "设置类目";
                // AddToResult places the row according to its target name and how many options it
                // has.
                AddToResult(result, entity, ref unassignedCount);
            }
            return result;
        }

        /// <summary>
        /// 得到没有分配类目的转换结果
        /// </summary>
        public IList<AssignSortItemViewEntity> GetItemSortTransResultByIsNoTransEnd()
        {
            // This works like GetItemSortTransResult but skips records that already have a target
            // sort id.
            IList<Sp_transferRecord> records = _transSortDao.GetAllTranferRecord();
            _dicSysSysSortList.Clear();
            LoadQQPrecedence(records);

            IList<AssignSortItemViewEntity> result = new List<AssignSortItemViewEntity>();
            int unassignedCount = 0;
            foreach (Sp_transferRecord record in records)
            {
                AssignSortItemViewEntity entity = CreateViewEntity(record);
                if (record.Targetsortid == 0)
                {
                    IList<Bean> optionalSorts = new List<Bean>();
                    foreach (Sys_sysSort sort in GetOptionalSorts(record))
                    {
                        Bean bean = new Bean();
                        bean.Name = sort.Name;
                        bean.Value = DataConvert.ToString(sort.Id);
                        optionalSorts.Add(bean);
                    }
                    entity.OptionalSorts = optionalSorts;
                    entity.Delete = "删除";
                    entity.OperateName = "设置类目";
                    // Every row added here has target id 0, so each one normally lands in the
                    // unassigned block at the top.
                    AddToResult(result, entity, ref unassignedCount);
                }
            }
            return result;
        }

        /// <summary>
        /// 得到商品的目标店铺编号
        /// </summary>
        public int GetShopIdFromItem(int itemId)
        {
            return _transSortDao.GetTransferResortd(itemId).Targetshopid;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 目标为腾讯时，加载该店铺的提点数据
        /// </summary>
        private void LoadQQPrecedence(IList<Sp_transferRecord> records)
        {
            // Only the shop of the first QQSysId record is loaded (see the break below); data
            // loaded earlier is cleared first.
            _dicQQPrecedence.Clear();
            // Entries whose Syssortid is 0 or less are skipped. When two entries share a
            // Syssortid, the later one overwrites the earlier.
            foreach (Sp_transferRecord record in records)
            {
                if (record.Targetsysid == QQSysId)
                {
                    IList<Qq_precedence> precedences = _transSortDao.GetQQPrecedenceList(record.Targetshopid);
                    foreach (Qq_precedence precedence in precedences)
                    {
                        if (precedence.Syssortid > 0)
                        {
                            _dicQQPrecedence[precedence.Syssortid] = precedence;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// 由转换记录生成界面数据
        /// </summary>
        private AssignSortItemViewEntity CreateViewEntity(Sp_transferRecord record)
        {
            // OptionalSorts, Delete and OperateName are left for the caller to fill in.
            AssignSortItemViewEntity entity = new AssignSortItemViewEntity();
            entity.ItemId = record.Sourceitemid;
            entity.ItemName = record.Sourceitemname;
            entity.BeforeSortName = record.Sourcesortname;
            entity.AfterSortName = record.Targetsortname;
            entity.SourceItemShowUrl = record.Sourceitemshowurl;
            return entity;
        }

        /// <summary>
        /// 得到可选的目标层级（按源类目缓存）
        /// </summary>
        private IList<Sys_sysSort> GetOptionalSorts(Sp_transferRecord record)
        {
            int sourceSortId = record.Sourcesortid;
            // The cache key combines the source sort id, the target system and the target shop.
            string cacheKey = sourceSortId + "_" + record.Targetsysid + "_" + record.Targetshopid;
            // For example, source sort 12, system 8 and shop 3 give the key "12_8_3". Records with
            // the same three values reuse one list until the next result load.
            if (_dicSysSysSortList.ContainsKey(cacheKey))
            {
                return _dicSysSysSortList[cacheKey];
            }

            // This asks ProductData for the sorts in the target system that correspond to the
            // source sort.
            IList<Sys_sysSort> sorts = ToolServer.ProductData.ConvertSortToOtherSys(sourceSortId, record.Targetsysid);
            if (record.Targetsysid == QQSysId)
            {
                // Calling LoadQQPrecedence with only this record replaces the dictionary with this
                // record's shop data, so the filter below matches the shop in the cache key.
                LoadQQPrecedence(new List<Sp_transferRecord> { record });
                IList<Sys_sysSort> qqSorts = new List<Sys_sysSort>();
                foreach (Sys_sysSort sort in sorts)
                {
                    if (sort.Id > 0 && _dicQQPrecedence.ContainsKey(sort.Id))
                    {
                        qqSorts.Add(sort);
                    }
                }
                sorts = qqSorts;
            }
            // An empty list is cached too, so a repeated key skips the ProductData call.
            _dicSysSysSortList[cacheKey] = sorts;
            return sorts;
        }

        /// <summary>
        /// 未分配类目的排在前面，可选类目多于一个的排在最前
        /// </summary>
        private void AddToResult(IList<AssignSortItemViewEntity> result, AssignSortItemViewEntity entity, ref int unassignedCount)
        {
            // Unassigned rows, judged by an empty target name, fill indices 0 to
            // unassignedCount-1, and assigned rows are appended after them. For example, suppose
            // the rows arrive as A (unassigned, 1 option), B (unassigned, 3 options), C
            // (assigned), D (unassigned, 0 options). The result is [A], then [B,A], then [B,A,C],
            // then [B,A,D,C].
            if (string.IsNullOrEmpty(entity.AfterSortName))
            {
                if (entity.OptionalSorts.Count > 1)
                {
                    result.Insert(0, entity);
                }
                else
                {
                    result.Insert(unassignedCount, entity);
                }
                unassignedCount++;
            }
            else
            {
                result.Add(entity);
            }
        }

        #endregion
    }
}
