/*
 * Runs the default-value step of a batch upload task: it loads the task, sets up the view for the
 * task's platform, and passes lookups and saves through to the default-value service. OnNext marks
 * the task as uploaded, then shows and starts the item-list refresh presenter. That presenter's
 * RefreshFinished event then shows and starts the repeated-check presenter, using the task kept
 * from Start. The view and both sub-presenters are created on first property access, and the
 * sub-presenters get this presenter's ToolCode. Start must run before the bulk default-value
 * operations, because they use the task it stores.
 */
using System;
using System.Collections.Generic;

using Renrafen.Tool.ComModule.UploadItemStep.View;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.Tool.ComModule.DbEntity;
using System.Data;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.UploadItemStep.Prensenter
{
    /// <summary>
    /// 商品淘宝分类设置默认值区域：设置商品默认值，并进行保存
    /// </summary>
    public class FirstSetDefaultValuePrensenter : CommonBasePresenter, IFirstSetDefaultValuePrensenter
    {
        /// <summary>
        /// 商品淘宝分类设置默认值区域：设置商品默认值，并进行保存业务对象
        /// </summary>
        IFirstSetDefaultValueService _firstSetDefaultValueService = null;

        /// <summary>
        /// 批量任务处理操作
        /// </summary>
        /// <param name="firstSetDefaultValueService"></param>
        /// <param name="TaskService"></param>
        public FirstSetDefaultValuePrensenter(IFirstSetDefaultValueService firstSetDefaultValueService,
            ITaskService TaskService)
        {
            // Both services are stored and then handed to the base class. _taskService is declared
            // further down with "= null", but field initializers run before the constructor body,
            // so the value assigned here stands.
            _firstSetDefaultValueService = firstSetDefaultValueService;
            _taskService = TaskService;
            this.RegisterService(_firstSetDefaultValueService);
            this.RegisterService(_taskService);
        }

        /// <summary>
        /// 任务服务
        /// </summary>
        ITaskService _taskService = null;

        /// <summary>
        /// 该任务的批量任务对象
        /// </summary>
        Sp_task _spTask = null;

        /// <summary>
        /// 供检测重复设置的变量，传值到检测界面
        /// </summary>
        Sp_defaultValue _spDefaultValue = null;

        /// <summary>
        /// 商品淘宝分类设置默认值区域：设置商品默认值，并进行保存显示界面
        /// </summary>
        FirstSetDefaultValueView _firstSetDefaultValueView = null;

        /// <summary>
        /// 商品淘宝分类设置默认值区域：设置商品默认值，并进行保存显示界面
        /// </summary>
        public FirstSetDefaultValueView View
        {
            get
            {
                // The view is built only on first access and bound back to this presenter so it
                // can call in. A view assigned through the setter is not bound here.
                if (_firstSetDefaultValueView == null)
                {
                    _firstSetDefaultValueView = new FirstSetDefaultValueView();
                    //绑定View类到presenter类上
                    _firstSetDefaultValueView.FirstSetDefaultValuePrensenter = this;
                }
                return _firstSetDefaultValueView;
            }
            set
            {
                _firstSetDefaultValueView = value;
            }
        }

        /// <summary>
        /// 关于右击商品列表的实现类
        /// </summary>
        IRefreshItemListPresenter _refreshItemListPresenter = null;

        /// <summary>
        /// 关于右击商品列表的实现类
        /// </summary>
        public IRefreshItemListPresenter RefreshItemListPresenter
        {
            get
            {
                if (_refreshItemListPresenter == null)
                {
                    // The RefreshFinished handler is attached only when the presenter is resolved
                    // here. An instance assigned through the setter has no handler, so the
                    // repeated-check step would not follow a refresh.
                    _refreshItemListPresenter = ObjectGetter.GetPresenter<IRefreshItemListPresenter>();
                    _refreshItemListPresenter.ToolCode = this.ToolCode;

                    //刷新商品列表完成后的通知
                    _refreshItemListPresenter.RefreshFinished += new
                        Renrafen.Tool.ComModule.RefreshItemList.IPresenter.RefreshEndEventHandler(refreshItemListPresenter_RefreshFinished);
                }
                return _refreshItemListPresenter;
            }
            set
            {
                _refreshItemListPresenter = value;
            }
        }

        /// <summary>
        /// 批量检测重复发布实现类
        /// </summary>
        IItemRepeatedCheckBarPrensenter _itemRepeatedCheckBarPrensenter = null;

        /// <summary>
        /// 批量检测重复发布实现类
        /// </summary>
        public IItemRepeatedCheckBarPrensenter RepeatedCheckBarPrensenter
        {
            get
            {
                if (_itemRepeatedCheckBarPrensenter == null)
                {
                    // Resolved once and cached, like the refresh presenter above.
                    _itemRepeatedCheckBarPrensenter = ObjectGetter.GetPresenter<IItemRepeatedCheckBarPrensenter>();
                    // 必须对 _itemRepeatedCheckBarPrensenter.ToolCode 赋值，否则它的View就不会该表该工具的菜单状态了，即取不到ToolCode
                    _itemRepeatedCheckBarPrensenter.ToolCode = this.ToolCode;
                }
                return _itemRepeatedCheckBarPrensenter;
            }
            set
            {
                _itemRepeatedCheckBarPrensenter = value;
            }
        }







        /// <summary>
        /// 商品淘宝分类设置默认值区域：设置商品默认值，并进行保存初始化
        /// </summary>
        /// <param name="taskId"></param>
        public void Start(int taskId)
        {
            // The task is kept in _spTask, which the refresh-finished handler and both bulk-insert
            // delegates read later. If no task is found, nothing is initialized and the view is
            // not created.
            _spTask = _taskService.GetSpTask(taskId);
            if (_spTask != null)
            {
                // JD gets only the task. Taobao also gets the shop's stored default value. Any
                // other Sysid additionally gets the top-level region table (parent id 0) for that
                // platform.
                if (_spTask.Sysid == (Int32)SysTool.Jd)
                {
                    View.InitialView(_spTask);
                }
                else
                    if (_spTask.Sysid == (int)SysTool.Taobao)
                    {
                        Sp_defaultValue defaultValue = _firstSetDefaultValueService.GetDefaulValue(_spTask.Shopid);
                        View.InitialView(_spTask, defaultValue);
                    }
                    else
                    {
                        Sp_defaultValue defaultValue = _firstSetDefaultValueService.GetDefaulValue(_spTask.Shopid);
                        DataTable dt = GetProvinceDt(0, _spTask.Sysid);

                        View.InitialView(_spTask, dt, defaultValue);

                    }
            }
        }

        /// <summary>
        /// 商品淘宝分类设置默认值区域：设置商品默认值，并进行保存销毁该presenter所依赖的资源（目前只有View需要销毁）
        /// </summary>
        public void Dispose()
        {
            // Only the view is released; the services and sub-presenters are left as they are.
            // Clearing the field lets a later View access build a fresh view.
            _firstSetDefaultValueView.Dispose();
            _firstSetDefaultValueView = null;
        }

        /// <summary>
        /// 新标准的运费模板
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_shopShip> OnGetShipTpl(int shopId)
        {
            return _firstSetDefaultValueService.OnGetShipTpl(shopId);
        }

        /// <summary>
        /// 店铺分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetShopSorts(int shopId)
        {
            return _firstSetDefaultValueService.GetShopSorts(shopId);
        }

        /// <summary>
        /// 获取省市数据
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        private DataTable GetProvinceDt(int parentId, int sysId)
        {
            // Start passes parentId 0 to get the top-level entries. Child entries are looked up by
            // code through GetCityDt.
            return _firstSetDefaultValueService.GetProvinceDt(parentId, sysId);
        }

        public DataTable GetCityDt(string parentCode, int sysId)
        {
            // Takes the parent's code as a string rather than an id, for the given platform.
            return _firstSetDefaultValueService.GetCityDt(parentCode, sysId);
        }

        /// <summary>
        /// 校验所有填写的内容
        /// </summary>
        /// <param name="SpDefaultValue"></param>
        /// <returns></returns>
        public string Check(Sp_defaultValue SpDefaultValue, int sysId)
        {
            return _firstSetDefaultValueService.Check(SpDefaultValue, sysId);
        }


        /// <summary>
        /// 保存批量商品默认值
        /// </summary>
        /// <param name="SpDefaultValue"></param>
        /// <returns></returns>
        public string SaveSpDefaultValue(Sp_defaultValue SpDefaultValue)
        {
            // The value is kept before saving, whatever the service returns.
            // InsertDefValueToSpItemDel later applies this last-saved value to the task's items.
            _spDefaultValue = SpDefaultValue;
            return _firstSetDefaultValueService.SaveSpDefaultValue(SpDefaultValue);
        }






        /// <summary>
        /// 收到继续处理操作，主要为激活第二个和第三个功能区
        /// </summary>
        /// <param name="spTask"></param>
        public void OnNext(Sp_task spTask)
        {
            #region 更新上传状态为已上传
            // The task is stamped as uploaded with the current time and written back before the
            // item list is refreshed.
            if (spTask != null)
            {
                spTask.Uploadstate = (Int32)UploadStateEnum.已上传;
                spTask.Modifytime = DateTime.Now;
                _taskService.UpdateSpTask(spTask);
            }
            #endregion
            // With a null task, the refresh chain is not started at all.
            if (spTask == null)
            {
                return;
            }
            //重新检索该任务的批量商品
            View.LoadRefItemListView(RefreshItemListPresenter.DisplayView);
            //异步刷新批量商品
            RefreshItemListPresenter.Start(spTask.Id);
        }



        /// <summary>
        /// 刷新商品列表完成后的处理
        /// </summary>
        void refreshItemListPresenter_RefreshFinished()
        {
            //为批量检测重复发布赋初值,并执行批量检测重复发布Presenter
            View.LoadRepeatedCheckView(RepeatedCheckBarPrensenter.DisplayView);

            // This uses the task loaded in Start, not the instance passed to OnNext.
            RepeatedCheckBarPrensenter.Start(_spTask);
        }



        /// <summary>
        /// 设置选中批量商品的默认值
        /// </summary>
        public void InsertDefValueToSpItem()
        {
            //通过进度条执行方法InsertDefValueToSpItemDel
            ExcuteUseProgessBar.Excute("设置商品默认值", InsertDefValueToSpItemDel);
        }

        /// <summary>
        /// 设置选中批量商品的默认值
        /// </summary>
        /// <returns></returns>
        private object InsertDefValueToSpItemDel(params object[] pars)
        {
            // The pars argument is ignored; the work depends on fields. If SaveSpDefaultValue was
            // never called, _spDefaultValue is still null when it is passed here.
            _firstSetDefaultValueService.InsertDefValueToSpItem(_spTask, _spDefaultValue);
            return null;
        }

        /// <summary>
        /// 设置选中批量商品的默认值-----京东批量商品设置默认值
        /// </summary>
        public void InsertJdDefValueToSpItem()
        {
            //通过进度条执行方法InsertJdDefValueToSpItemDel
            ExcuteUseProgessBar.Excute("设置商品默认值", InsertJdDefValueToSpItemDel);
        }

        /// <summary>
        /// 设置选中批量商品的默认值-----京东批量商品设置默认值
        /// </summary>
        /// <returns></returns>
        private object InsertJdDefValueToSpItemDel(params object[] pars)
        {
            // The JD variant needs only the task, with no saved default value.
            _firstSetDefaultValueService.InsertJdDefValueToSpItem(_spTask);
            return null;
        }

        /// <summary>
        /// 回到主页
        /// </summary>
        public void GoHomePage()
        {
            // Does nothing when no ToolOperate is registered for this ToolCode.
            ToolOperate toolOperate = ToolInfo.GetToolOperate(this.ToolCode);
            if (toolOperate != null)
                toolOperate.GoHomePage();
        }

        /// <summary>
        /// 强制更新商品模板
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshShopTmp(int shopId)
        {
            // Passes straight to the service; nothing in this presenter's state changes.
            _firstSetDefaultValueService.RefreshShopTmp(shopId);
        }

        /// <summary>
        /// 强制更新商品分类
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshShopShopSort(int shopId)
        {
            _firstSetDefaultValueService.RefreshShopShopSort(shopId);
        }

        /// <summary>
        /// 通过任务id获取商品列表
        /// </summary>
        /// <param name="taskid"></param>
        /// <returns></returns>
        public IList<Sp_item> GetItemListByTaskId(int taskid)
        {
            return _firstSetDefaultValueService.GetItemListByTaskId(taskid);
        }
        /// <summary>
        /// 批量更新任务商品
        /// </summary>
        /// <param name="itemList"></param>
        public void UpdateSpItemList(IList<Sp_item> itemList)
        {
            _firstSetDefaultValueService.UpdateSpItemList(itemList);
        }
    }
}
