/*
 * Handles user actions on the conversion result grid: assigning a target sort to one or several
 * items, deleting items, and loading results into TransSortResultView. Changes are written through
 * ITransSortResultService, and the view is updated afterwards. The view is created in the
 * constructor with its Presenter back reference set. Dispose releases the view, and the next read
 * of TransSortResultVeiw builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.TransSort.View;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.TransSort.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    class TransSortResultPresenter : CommonBasePresenter, ITransSortResultPresenter
    {
        private TransSortResultView _transSortResultView;
        private ITransSortResultService _transSortResultService;

        public TransSortResultPresenter(ITransSortResultService transSortResultService)
        {
            // The view is built eagerly here so that TransSortResultVeiw is ready before any
            // result is shown.
            _transSortResultView = new TransSortResultView();
            _transSortResultView.Presenter = this;
            this._transSortResultService = transSortResultService;
            RegisterService(_transSortResultService);
        }

        /// <summary>
        /// 得到显示界面
        /// </summary>
        public TransSortResultView TransSortResultVeiw
        {
            get
            {
                // This recreates the view after Dispose has set the field to null.
                if (_transSortResultView == null)
                {
                    _transSortResultView = new TransSortResultView();
                }
                return _transSortResultView;
            }
        }
        #region Public Function
        /// <summary>
        /// 批量分配层级
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        public Sys_sysSort OnBatchAssignSort(IList<int> itemIds)
        {
            // A null or empty id list returns null without calling the service.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return null;
            }

            // The target system and shop are read from the first item only. The whole batch is
            // assumed to share that target.
            int currentSysId = _transSortResultService.GetSysIdFromItem(itemIds[0]);

            int currentShopId = _transSortResultService.GetShopIdFromItem(itemIds[0]);
           
            int prdSortId = 0;
            // 8 is the same value the service keeps as QQSysId. For that system no sort is
            // selected, so prdSortId stays 0 and the method returns null.
            if (currentSysId != 8)
            {
                prdSortId = ToolServer.ProductData.SelectPrdSort(currentSysId);
            }
            Sys_sysSort sort = null;
            // The sort is assigned only when SelectPrdSort gave a positive id. For example, 0
            // leaves sort null, and nothing is written.
            if (prdSortId > 0)
            {
                sort = new Sys_sysSort();
                sort = _transSortResultService.AssignedItemsSort(itemIds, prdSortId);
            }
            return sort;
        }

        /// <summary>
        /// 分配层级
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="sortId"></param>
        /// <returns></returns>
       public Sys_sysSort OnAssignSort(int itemId, int sortId)
       {
           Sys_sysSort sort = null;
           // An itemId of 0 or a sortId of 0 or less returns null and skips the service. For
           // example, OnAssignSort(5, 12) assigns sort 12 to item 5 and returns that sort.
           if (itemId != 0)
           {
               IList<int> itemIds = new List<int>();
               itemIds.Add(itemId);
               if (sortId > 0)
               {
                   sort = new Sys_sysSort();
                   sort = _transSortResultService.AssignedItemsSort(itemIds, sortId);
               }
           }
           return sort;
       }

        /// <summary>
        /// 显示商品类目转换结果
        /// </summary>
        /// <param name="itemSorts"></param>
        public void ShowTransSortResult(IList<AssignSortItemViewEntity> itemSorts)
        {
            this.TransSortResultVeiw.ShowTransSortResult(itemSorts);
        }
       

        /// <summary>
        /// 显示转换结果
        /// </summary>
        public void ShowTransSortResult()
        {
            // This overload loads every transfer record from the service, while the overload above
            // displays a list the caller supplies.
            IList<AssignSortItemViewEntity> itemSorts = _transSortResultService.GetItemSortTransResult();
            this.TransSortResultVeiw.ShowTransSortResult(itemSorts);
        }

        /// <summary>
        /// 显示没有转换结束的转换结果
        /// </summary>
        public void ShowTransSortResultByIsNoTransEnd()
        {
            // This loads only records that have no target sort id yet.
            IList<AssignSortItemViewEntity> itemSorts = _transSortResultService.GetItemSortTransResultByIsNoTransEnd();
            this.TransSortResultVeiw.ShowTransSortResult(itemSorts);
        }
        /// <summary>
        /// 刷新商品类目转换结果
        /// </summary>
        public void RefreshTransSortReulst(IList<AssignSortItemViewEntity> itemSorts)
        {
            TransSortResultVeiw.RefreshTransSortReulst(itemSorts);
        }

        /// <summary>
        /// 删除该条数据
        /// </summary>
        /// <param name="itemId"></param>
        public void OnDeleteItem(int itemId)
        {
            // The grid row is removed only when the service reports success. A failed delete
            // leaves the row visible.
            if (_transSortResultService.DeleteItem(itemId))
            {
                TransSortResultVeiw.DeleteRow(itemId);
            }
        }
        /// <summary>
        /// 得到总条数
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            return TransSortResultVeiw.GetCount();
        }
        /// <summary>
        /// 检查是否存在没有分配的层级
        /// </summary>
        public void CheckTransSortResult()
        {
            TransSortResultVeiw.CheckTransSortResult();
        }

        public void Dispose()
        {
            // After this, the TransSortResultVeiw getter creates a fresh view on its next read.
            if (_transSortResultView != null)
            {
                _transSortResultView.Dispose();
                _transSortResultView = null;
            }
        }

        #endregion
    }
}
