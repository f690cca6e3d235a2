/*
 * Shows a task's Tmall product upload results as a list, and ties that list to three lazily
 * created child presenters: a product checker, a batch property editor and a single-product
 * editor. Start stores the task, and later whole-list reloads read it, so Start has to run before
 * QueryTmallProduct or a full check's completion. Most data methods forward straight to the
 * injected service. When a check finishes or an edit completes, the affected cp items are fetched
 * again and only those rows are refreshed. _checkOnBatchEdit decides whether a finished check
 * refreshes just the checked items or reloads the task's whole list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.ToolBox.Common;
using System;
using Top.Api.Request;
using Top.Api.Response;
using RENRAFEN.Schema.Fields;
using Field = RENRAFEN.Schema.Fields.Field;
using RENRAFEN.Schema.Factory;
using Top.Api;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    /// <summary>
    /// 用于显示上传淘宝宝贝的结果
    /// 展现方式:列表
    /// </summary>
    public class ShowTmallProductListPresenter : CommonBasePresenter, IShowTmallProductListPresenter
    {
        /// <summary>
        /// The injected service is kept for the forwarding methods and also handed to the base
        /// presenter through RegisterService.
        /// </summary>
        public ShowTmallProductListPresenter(IShowTmallProductListService showTmallProductListService)
        {
            _showTmallProductListService = showTmallProductListService;
            RegisterService(_showTmallProductListService);
        }

        #region 全局变量
        /// <summary>
        /// Set only by Start, and read by QueryTmallProduct and by the full-check branch of the
        /// check-finished handler; it stays null until Start runs.
        /// </summary>
        private Sp_task _spTask = null;
        private ShowTmallProductListView _showTmallProductListView = null;
        private IShowTmallProductListService _showTmallProductListService = null;
        /// <summary>
        /// 原来是直接在批量编辑后 直接显示列表  现在 加进  OnProductCheck 方法 先验证  在显示 用此bool值 判断是不是在 批量编辑后验证消息
        /// </summary>
        private bool _checkOnBatchEdit = false;

        #endregion

        #region 公开属性
        public ShowTmallProductListView ShowTmallProductListView
        {
            get
            {
                // The view is built on first access and given a reference back to this presenter
                // so it can call in; a view assigned through the setter is not linked here.
                if (_showTmallProductListView == null)
                {
                    _showTmallProductListView = new ShowTmallProductListView();
                    _showTmallProductListView.ShowTmallProductListPresenter = this;
                }
                return _showTmallProductListView;
            }
            set
            {
                _showTmallProductListView = value;
            }
        }

        private ITmallProductCheckPresenter _tmallProductCheckPresenter = null;
        public ITmallProductCheckPresenter TmallProductCheckPresenter
        {
            get
            {
                // Built on first access through ObjectGetter, given this tool's code and
                // subscribed to the finish event. The finish handler disposes it and clears the
                // field, so each later check builds and subscribes a new instance.
                if (_tmallProductCheckPresenter == null)
                {
                    _tmallProductCheckPresenter = ObjectGetter.GetPresenter<ITmallProductCheckPresenter>();
                    _tmallProductCheckPresenter.ToolCode = ToolCode;
                    _tmallProductCheckPresenter.CheckTmallFinished += new CheckTmallProductFinished(_checkTmallProductPresenter_CheckFinished);
                }
                return _tmallProductCheckPresenter;
            }
            set { _tmallProductCheckPresenter = value; }
        }

        private IPropertyTmallProductPresenter _propertyTmallProductPresenter = null;
        /// <summary>
        /// 批量编辑
        /// </summary>
        public IPropertyTmallProductPresenter PropertyTmallProductPresenter
        {
            get
            {
                if (_propertyTmallProductPresenter == null)
                {
                    // Built once and then reused for every batch edit; its completion event
                    // refreshes only the edited rows.
                    _propertyTmallProductPresenter = ObjectGetter.GetPresenter<IPropertyTmallProductPresenter>();
                    _propertyTmallProductPresenter.ToolCode = ToolCode;
                    _propertyTmallProductPresenter.ItemBatchEditComplete += new TmallProductBatchEditCompleteEventHandle(_propertyPresenter_ItemBatchEditComplete);
                }
                return _propertyTmallProductPresenter;
            }
            set { _propertyTmallProductPresenter = value; }
        }

        IProductTmallPresenter _productTmallPresenter = null;
        /// <summary>
        /// Private single-product editor, built on first use like the others; its ItemEditComplete
        /// event refreshes the rows it reports.
        /// </summary>
        IProductTmallPresenter ProductTmallPresenter
        {
            get
            {
                if (_productTmallPresenter == null)
                {
                    _productTmallPresenter = ObjectGetter.GetPresenter<IProductTmallPresenter>();
                    _productTmallPresenter.ToolCode = ToolCode;
                    _productTmallPresenter.ItemEditComplete += new TmallProductEditCompleteEventHandle(_itemFormPresenter_ItemEditComplete);
                }
                return _productTmallPresenter;
            }
        }

        #endregion

        #region 声明方法

        /// <summary>
        /// 调度前的准备工作
        /// </summary>
        /// <param name="spTask"></param>
        public void Start(Sp_task spTask)
        {
            // Only remembers the task; nothing is loaded until a query or a finished full check
            // needs it.
            _spTask = spTask;
        }

        /// <summary>
        /// 显示上传淘宝宝贝的结果
        /// </summary>
        /// <param name="spTask"></param>
        public void ShowTmallProductResult(Sp_task spTask)
        {
            // -1 is passed as the complete-state argument, where QueryTmallProduct passes the
            // caller's value instead.
            IList<ShowTmallProductListViewEntity> showTmallProductListViewEntityList = _showTmallProductListService.GetShowTmallProductListViewEntityList(spTask, -1);
            ShowTmallProductListView.ShowShowTmallProductListResult(showTmallProductListViewEntityList);
        }

        public void OnProductCheck(IList<Cp_item> cpItemList,bool checkAll)
        {
            // checkAll true makes the finished check reload the whole task list; false makes it
            // refresh only the checked items in place.
            _checkOnBatchEdit = !checkAll;
            // Reading DisplayView goes through the lazy getter, so the check presenter exists and
            // is subscribed before the check starts; the control is shown after the check has been
            // started.
            Control ctl = TmallProductCheckPresenter.DisplayView;
            TmallProductCheckPresenter.CheckTmallProduct(cpItemList);
            ctl.Show();
        }

        public IList<Cp_item> GetCpItemListByIdList(IList<int> ids)
        {
            return _showTmallProductListService.GetCpItemListByIdList(ids);
        }

        /// <summary>
        /// 获取某个任务的商品列表
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <returns>cp_item列表</returns>
        public IList<Cp_item> GetCpItemList(int taskId)
        {
            return _showTmallProductListService.GetCpItemList(taskId);
        }

        public void DeleteTmallProduct(int taskId)
        {
            _showTmallProductListService.DeleteTmallProduct(taskId);
        }

        /// <summary>
        /// 获取某个任务的商品列表
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <returns>sp_item列表</returns>
        public IList<Sp_item> GetItemList(int taskId)
        {
            return _showTmallProductListService.GetItemList(taskId);
        }

        public void LoadBatchEditTmallProductView(IList<int> IdList)
        {
            // Hands the selected ids to the batch editor; the result comes back later through
            // ItemBatchEditComplete and _propertyPresenter_ItemBatchEditComplete.
            PropertyTmallProductPresenter.Intial(IdList);
        }

        /// <summary>
        /// 验证完成后，进行后续操作
        /// </summary>
        /// <param name="cpItemList"></param>
        void _checkTmallProductPresenter_CheckFinished(IList<Cp_item> cpItemList)
        {
            // The field is used directly because this handler only runs after the getter has built
            // the instance; clearing it afterwards makes the next access create and subscribe a
            // new one.
            _tmallProductCheckPresenter.Dispose();
            _tmallProductCheckPresenter = null;
            // On a partial check the flag is cleared and only the returned items are redrawn.
            // Otherwise the whole list for the task saved by Start is reloaded with the -1 filter.
            if (_checkOnBatchEdit)
            {
                _checkOnBatchEdit = false;
                ShowTmallProductListView.RefreshShowTmallProductListResult(cpItemList);
            }
            else
            {
                ShowTmallProductResult(_spTask);
            }
        }

        public IList<ShowTmallProductListViewEntity> RefreshShowTmallProductList(IList<Cp_item> cpItemList)
        {
            return _showTmallProductListService.RefreshShowTmallProductList(cpItemList);
        }

        public IList<Cp_item> GetFailCpItemList(int taskId)
        {
            return _showTmallProductListService.GetFailCpItemList(taskId);
        }

        public Sp_item GetSpItemById(int id)
        {
            return _showTmallProductListService.GetSpItemById(id);
        }

        public void ModifySpItem(Sp_item item)
        {
            _showTmallProductListService.ModifySpItem(item);
        }
        #endregion

        #region 表现层
        /// <summary>
        /// 外部获取此工具的UserControl
        /// </summary>
        public UserControl DisplayView
        {
            get
            {
                return this.ShowTmallProductListView;
            }
        }


        public void QueryTmallProduct(int completeState)
        {
            // Same flow as ShowTmallProductResult, but with the caller's state filter and the task
            // saved by Start instead of a task argument.
            IList<ShowTmallProductListViewEntity> showTmallProductListViewEntityList = _showTmallProductListService.GetShowTmallProductListViewEntityList(_spTask, completeState);
            ShowTmallProductListView.ShowShowTmallProductListResult(showTmallProductListViewEntityList);
        }


        public void TmallProductMatch(long cid)
        {
            TmallProductMatchSchemaGetRequest req = new TmallProductMatchSchemaGetRequest();
            req.CategoryId = cid;
            TmallProductMatchSchemaGetResponse rsp =new  TmallProductMatchSchemaGetResponse();
            // On an error the response body is written to the log and nothing else happens.
            if (rsp.IsError)
                Log.WriteLog(rsp.Body);
            else
            {
                IDictionary<string, Field> dic = SchemaReader.ReadXmlForMap(rsp.MatchResult);
            }
        }

        public void MofifyProductProperty(IList<int> itemIdList,int selectItemId)
        {
            // Opens the single-product editor for the given ids with selectItemId as the chosen
            // one. The edited ids return through ItemEditComplete, and
            // _itemFormPresenter_ItemEditComplete refreshes those rows.
            ProductTmallPresenter.InitializeProductProperty(itemIdList, selectItemId, false);
        }

        public void OnDeleteProduct(IList<int> IdList)
        {
            _showTmallProductListService.OnDeleteProduct(IdList);
        }

        public void ShowMsg(String msg, String title)
        {
            ShowTmallProductListView.ShowMessageBox(msg, title);
        }

        #endregion

        #region 事件
        /// <summary>
        /// 当商品被编辑完成，要刷新列表
        /// </summary>
        /// <param name="modifyItemIdList"></param>
        void _itemFormPresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            // A null id list leaves the view untouched. Otherwise the edited items are fetched
            // again by id and only their rows are redrawn, so the rest of the list keeps its
            // current state.
            IList<Cp_item> cpItemList = new List<Cp_item>();
            if (modifyItemIdList != null)
            {
                cpItemList = _showTmallProductListService.GetCpItemListByIdList(modifyItemIdList);
                ShowTmallProductListView.RefreshShowTmallProductListResult(cpItemList);
            }
        }
        /// <summary>
        /// 当批量编辑完成，要刷新列表
        /// </summary>
        /// <param name="modifyItemIdList"></param>
        void _propertyPresenter_ItemBatchEditComplete(IList<int> modifyItemIdList)
        {
            // Same refresh as for a single edit, for the ids the batch editor reports; a null list
            // skips the refresh.
            IList<Cp_item> cpItemList = new List<Cp_item>();
            if (modifyItemIdList != null)
            {
                cpItemList = _showTmallProductListService.GetCpItemListByIdList(modifyItemIdList);
                ShowTmallProductListView.RefreshShowTmallProductListResult(cpItemList);
            }
        }

        #endregion
    }

}
