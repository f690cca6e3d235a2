/*
 * Lists items alongside their current system sort and assigns one chosen sort to a batch of items.
 * GetSourceViewEntityList loads items and sort records for the same ids and joins them by item id
 * into view rows. SaveChange builds one new sort record per row and passes the whole list to the
 * DAO in a single call.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class SysSortPaipaiService : CommonBaseService, ISysSortPaipaiService
    {
        private ISysSortPaipaiDao _sysSortPaipaiDao = null;

        public SysSortPaipaiService(ISysSortPaipaiDao sysSortPaipaiDao)
        {
            _sysSortPaipaiDao = sysSortPaipaiDao;
            RegisterDao(_sysSortPaipaiDao);
        }

        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<Sp_item> spItemList = _sysSortPaipaiDao.GetSpItemList(itemIdList);
            IList<Sp_sysSort> sysSortList = _sysSortPaipaiDao.GetSpSysSortList(itemIdList);
            IList<BatchItemViewEntity> result = new List<BatchItemViewEntity>();
            // If either list is null or empty, an empty list is returned, never null.
            if (spItemList != null
                && spItemList.Count > 0
                && sysSortList != null
                && sysSortList.Count > 0)
            {
                BatchItemViewEntity viewEntity = null;
                // Index sort records by item id; if two records share an Itemid, the indexer keeps
                // the later one.
                Dictionary<int,Sp_sysSort> dic=new Dictionary<int,Sp_sysSort>();
                foreach (Sp_sysSort itemSort in sysSortList)
                {
                    dic[itemSort.Itemid] = itemSort;
                }
                Sp_sysSort sysSort = null;
                foreach (Sp_item item in spItemList)
                {
                    // Items without a sort record are skipped, so the result can be shorter than
                    // itemIdList.
                    if (dic.ContainsKey(item.Id))
                    {
                        sysSort = dic[item.Id];
                        viewEntity = new BatchItemViewEntity();
                        viewEntity.ItemId = item.Id;
                        viewEntity.ItemName = item.Name;
                        viewEntity.CurrentValue = sysSort.Syssortname;
                        result.Add(viewEntity);
                    }
                }
                return result;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        public void SaveChange(SysSortPaipaiViewEntity viewEntity)
        {
            // Null input, or no rows, returns without calling the DAO.
            if (viewEntity == null
                || viewEntity.SourceViewEntityList==null
                || viewEntity.SourceViewEntityList.Count<=0)
            {
                return;
            }
            IList<Sp_sysSort> sysSortList = new List<Sp_sysSort>();
            int sortId = viewEntity.SysSysSort.Id;
            string sortPath = string.Empty;
            // The stored path ends with the sort's own name: Path "A>B" with Name "C" gives
            // "A>B>C"; an empty Path gives just "C".
            if (string.IsNullOrEmpty(viewEntity.SysSysSort.Path))
            {
                sortPath = viewEntity.SysSysSort.Name;
            }
            else
            {
                sortPath = viewEntity.SysSysSort.Path + ">" + viewEntity.SysSysSort.Name;
            }
            Sp_sysSort sysSort = null;
            foreach (BatchItemViewEntity itemViewEntity in viewEntity.SourceViewEntityList)
            {
                sysSort = new Sp_sysSort();
                sysSort.Itemid = itemViewEntity.ItemId;
                sysSort.Syssortid = sortId;
                sysSort.Syssortname = viewEntity.SysSysSort.Name;
                sysSort.Syssortpath = sortPath;
                // Local time, read separately for each record, so timestamps in one batch can
                // differ slightly.
                sysSort.Modifytime = DateTime.Now;
                // Every record is tagged with the Batch_Paipai system id, converted from the enum
                // by DataConvert.ToInt.
                sysSort.Sysid = DataConvert.ToInt(SysEnum.Batch_Paipai);
                sysSortList.Add(sysSort);
            }
            _sysSortPaipaiDao.SaveChange(sysSortList);
        }
    }
}
