/*
 * Connects an ICheckTmallProductService to a lazily created TmallProductCheckView. The constructor
 * subscribes to the service's progress and finished events and registers the service with the base
 * presenter. CheckTmallProduct then prepares the view with the item count and hands the list to
 * the service. Progress goes straight into the view, while the finished notification is re-raised
 * through CheckTmallFinished on the thread that owns ToolServer.InvokeLabel. The category, Cp_item
 * and schema methods pass straight through to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.View;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using RENRAFEN.Schema.Fields;

namespace Renrafen.Tool.ComModule.ItemCheck.Presenter
{
    class TmallProductCheckPresenter : CommonBasePresenter, ITmallProductCheckPresenter
    {
        /// <summary>
        /// 检测天猫服务
        /// </summary>
        ICheckTmallProductService _checkTmallProductService;
        /// <summary>
        /// 检测宝贝视图
        /// </summary>
        TmallProductCheckView _tmallProductCheckView = null;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="checkTmallProductService"></param>
        public TmallProductCheckPresenter(ICheckTmallProductService checkTmallProductService)
            : base()
        {
            // Handlers are attached here, before any check can start, so no progress or finish
            // event from the service is missed.
            _checkTmallProductService = checkTmallProductService;
            _checkTmallProductService.TmallProductProgressChanged += new CheckTmallProductProgressChanged(_itemCheckMsgService_ProgressChanged);
            _checkTmallProductService.TmallProductFinished += new CheckTmallProductFinished(_itemCheckMsgService_CheckFinished);
            RegisterService(_checkTmallProductService);
        }
        /// <summary>
        /// 检测宝贝视图
        /// </summary>
        public TmallProductCheckView View
        {
            get {
                // The view is built on first read and given a back-reference to this presenter, so
                // it can call Stop and the other presenter methods.
                if (_tmallProductCheckView == null)
                {
                    _tmallProductCheckView = new TmallProductCheckView();
                    _tmallProductCheckView.TmallProductCheckPresenter = this;
                }
                return _tmallProductCheckView; }
            // Setting null lets the next read build a fresh view.
            set { _tmallProductCheckView = value; }
        }

        /// <summary>
        /// 宝贝检测
        /// </summary>
        /// <param name="cpItemList"></param>
        public void CheckTmallProduct(IList<Cp_item> cpItemList)
        {
            // A null or empty list returns at once, so the view is not prepared and the service is
            // not called.
            if (cpItemList == null || cpItemList.Count == 0)
            {
                return;
            }
            if (_tmallProductCheckView == null)
            {
                _tmallProductCheckView = new TmallProductCheckView();
                _tmallProductCheckView.TmallProductCheckPresenter = this;
            }
            // The view gets a wait message, the number of items and 0 before the service starts.
            // For example, 3 products give a count of 3 starting at 0.
            View.InitialView("正在检测天猫产品详情,请稍候...", cpItemList.Count, 0);
            _checkTmallProductService.CheckTmallProductProperty(cpItemList);
        }
        /// <summary>
        /// 停止操作
        /// </summary>
        public void Stop()
        {
            // Stopping is left entirely to the service.
            _checkTmallProductService.StopCheck();
        }
        /// <summary>
        /// 资源对象的释放
        /// </summary>
        public void Dispose()
        {
            // Does nothing if called before any view exists or after an earlier Dispose.
            if (_tmallProductCheckView != null)
            {
                _tmallProductCheckView.Dispose();
                _tmallProductCheckView = null;
            }
        }

        /// <summary>
        /// This and the next two methods only forward to the service, adding no logic of their own.
        /// </summary>
        public Sys_sysSort GetCategoryId(int itemId)
        {
            return _checkTmallProductService.GetCategoryId(itemId);
        }

        public void ModifyCpItem(Cp_item item)
        {
            _checkTmallProductService.ModifyCpItem(item);
        }

        public IDictionary<string, Field> GetTmallProductAddSchemaRes(int itemId, int shopId)
        {
            return _checkTmallProductService.GetTmallProductAddSchemaRes(itemId, shopId);
        }

        /// <summary>
        /// 显示视图
        /// </summary>
        public UserControl DisplayView
        {
            // Reading DisplayView goes through View, so it creates the view if none exists yet.
            get { return this.View; }
        }
        /// <summary>
        /// 宝贝检测完成
        /// </summary>
        private event CheckTmallProductFinished _CheckTmallFinished;

        /// <summary>
        /// The explicit accessors forward to the private event, so only this class can raise
        /// CheckTmallFinished.
        /// </summary>
        public event CheckTmallProductFinished CheckTmallFinished
        {
            add
            {
                _CheckTmallFinished += value;
            }
            remove
            {
                _CheckTmallFinished -= value;
            }
        }

        private void FireCheckFinished(IList<Cp_item> cpItemList)
        {
            // With no subscribers, finishing raises nothing.
            if (_CheckTmallFinished != null)
            {
                _CheckTmallFinished(cpItemList);
            }
        }

        private delegate void FireCheckFinishedDel(IList<Cp_item> cpItemList);

        private void FireCheckFinishedSafe(IList<Cp_item> cpItemList)
        {
            // InvokeRequired is true when the service reports from a thread other than the one
            // that created InvokeLabel. Invoke then runs FireCheckFinished on that thread and
            // blocks until the handlers return.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireCheckFinishedDel del = new FireCheckFinishedDel(FireCheckFinished);
                ToolServer.InvokeLabel.Invoke(del, cpItemList);
            }
            else
            {
                FireCheckFinished(cpItemList);
            }
        }
        /// <summary>
        /// 宝贝检测完成
        /// </summary>
        /// <param name="cpItemList">检测后的产品</param>
        private void _itemCheckMsgService_CheckFinished(IList<Cp_item> cpItemList)
        {
            // This is the service's finished event handler. It always goes through the
            // thread-switching path.
            FireCheckFinishedSafe(cpItemList);
        }        
        /// <summary>
        /// 宝贝检测进度更改
        /// </summary>
        /// <param name="curValue">当前进度值</param>
        /// <param name="progressInfo">当前进度的文本信息</param>
        private void _itemCheckMsgService_ProgressChanged(int curValue, string progressInfo)
        {
            // This reads the field, not View, so progress reported before a view exists or after
            // Dispose is dropped rather than creating a view.
            if (_tmallProductCheckView != null)
            {
                _tmallProductCheckView.SetProgress(curValue, progressInfo);
            }
        }
    }
}
