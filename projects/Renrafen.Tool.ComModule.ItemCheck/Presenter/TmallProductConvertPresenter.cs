/*
 * Runs the Tmall product conversion screen: it hands a list of Sp_item rows to the injected
 * ITmallProductConvertService, shows progress in a lazily created TmallProductConvertView, and
 * re-raises the service's finished notification as TmallConvertFinished. Progress and finish both
 * arrive as callbacks from the service. The finish callback is moved onto the thread that owns
 * ToolServer.InvokeLabel before subscribers run. The service is registered with the base
 * presenter, so a ToolCode set on this presenter reaches the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.View;
using Renrafen.Tool.ComModule.ItemCheck.Common;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.Commom.Message;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemCheck.View.CommodityDataCollection;
using Renrafen.Tool.ComModule.ItemCheck.View.ProductManager;
using Renrafen.ToolBox.Message;
using Renrafen.DataUtil.IDao;
using System.Windows.Forms.VisualStyles;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil.Dto;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.ItemCheck.View.ProductManager.TradeService;
using Renrafen.DataUtil.Dto;

namespace Renrafen.Tool.ComModule.ItemCheck.Presenter
{
    class TmallProductConvertPresenter : CommonBasePresenter, ITmallProductConvertPresenter
    {
        private ITmallProductConvertService _tmallProductConvertService;
        private TmallProductConvertView _tmallProductConvertView = null;

        public TmallProductConvertPresenter(ITmallProductConvertService tmallProductConvertService)
        {
            _tmallProductConvertService = tmallProductConvertService;
            // These subscriptions tie the service's progress and finish events to this presenter
            // for its whole lifetime, and RegisterService makes later ToolCode assignments flow to
            // the service.
            _tmallProductConvertService.TmallProductConvertProgressChanged += _itemConvert_ProgressChanged;
            _tmallProductConvertService.TmallProductConvertFinished += _itemConvert_CheckFinished;
            RegisterService(_tmallProductConvertService);
        }
       
        /// <summary>
        /// The getter creates the view on first read and links it back to this presenter, so
        /// reading View after Dispose has set it to null yields a fresh view rather than null.
        /// </summary>
        public TmallProductConvertView View
        {
            get
            {
                if (_tmallProductConvertView == null)
                {
                    _tmallProductConvertView = new TmallProductConvertView();
                    _tmallProductConvertView.TmallProductConvertPresenter = this;
                   
                }
                return _tmallProductConvertView;
            }
            set
            {
                _tmallProductConvertView = value;
            }
        }

        public UserControl DisplayView
        {
            get
            {
                return View;
            }
        }
        /// <summary>
        /// Null or empty input returns before the view is touched. Otherwise the view is reset with
        /// a wait message, the item count and 0, and then conversion starts; progress and
        /// completion come back later through the service events.
        /// </summary>
        public void TmallProductConvert(IList<Sp_item> spItemList)
        {
            if (spItemList == null || spItemList.Count == 0)
            {
                return;
            }
            if (View == null)
            {
                View = new TmallProductConvertView();
                View.TmallProductConvertPresenter = this;
            }

            View.InitialView("正在转换天猫产品详情,请稍候...", spItemList.Count, 0);
            _tmallProductConvertService.TmallProductConvert(spItemList);

        }

        /// <summary>
        /// 暂停检测
        /// </summary>
        public void Stop()
        {
            _tmallProductConvertService.StopConvert();
        }
        /// <summary>
        /// Disposes the current view and clears the field; the next read of View builds a new one.
        /// </summary>
        public void Dispose()
        {
            View.Dispose();
            View = null;
        }
        /// <summary>
        /// Passes service progress to the view unchanged, on whatever thread the service raises it;
        /// only the finish path switches threads.
        /// </summary>
        void _itemConvert_ProgressChanged(int curValue, string progressInfo)
        {
            if (View != null)
                View.SetProgress(curValue, progressInfo);
        }



        #region 数据检测完成后的处理事件
        /// <summary>
        /// Raised with the list reported by the service once conversion finishes;
        /// FireConvertFinished skips the call when nothing is subscribed.
        /// </summary>
        public event TmallProductConvertFinished TmallConvertFinished;

        private void FireConvertFinished(IList<Sp_item> cpItemList)
        {
            if (TmallConvertFinished != null)
            {
                TmallConvertFinished(cpItemList);
            }
        }

        private delegate void FireConvertFinishedDel(IList<Sp_item> cpItemList);
        /// <summary>
        /// When called off the thread that owns InvokeLabel, Invoke runs FireConvertFinished on
        /// that thread and waits for it to return, so subscribers can work with form controls; on
        /// the owning thread it fires directly.
        /// </summary>
        private void FireCheckFinishedSafe(IList<Sp_item> cpItemList)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireConvertFinishedDel FireCompleted = new FireConvertFinishedDel(FireConvertFinished);
                ToolServer.InvokeLabel.Invoke(FireCompleted, cpItemList);
            }
            else
            {
                FireConvertFinished(cpItemList);
            }

        }

        private void _itemConvert_CheckFinished(IList<Sp_item> cpItemList)
        {
            FireCheckFinishedSafe(cpItemList);


        }


        #endregion
    }
}
