using System;
using System.Threading;
using Renrafen.ToolBox.Business.Service.BaseData;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 系统基础数据更新：在后台线程按 SysBaseDataTypeEnum 的顺序逐项从服务器下载，
    /// 进度和完成通过界面线程通知
    /// Updates the system base data on a worker thread, one SysBaseDataTypeEnum item after the
    /// other through SysBaseDataServiceNew; progress and the finish go to the UI thread.
    /// </summary>
    class SysBaseDataService : ISysBaseDataService, IServiceBase
    {
        private ISysBaseDataDao _sysBaseDataDao = null;
        private bool _inExc = false;

        public SysBaseDataService(ISysBaseDataDao sysBaseDataDao)
        {
            _sysBaseDataDao = sysBaseDataDao;
        }

        public event SysBaseDataProgressChangedEventHanlder SysBaseDataProgressChanged;

        public event SysBaseDataProgressFinishEventHanlder SysBaseDataProgressFinish;

        public bool InExc
        {
            get { return _inExc; }
        }

        public void StartUpdate()
        {
            if (_inExc)
            {
                return;
            }
            _inExc = true;
            Thread thread = new Thread(UpdateBaseData);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _inExc = false;
        }

        private void UpdateBaseData()
        {
            try
            {
                SysBaseDataServiceNew updater = new SysBaseDataServiceNew(_sysBaseDataDao);
                Array types = Enum.GetValues(typeof(SysBaseDataTypeEnum));
                for (int i = 0; i < types.Length && _inExc; i++)
                {
                    SysBaseDataTypeEnum type = (SysBaseDataTypeEnum)types.GetValue(i);
                    FireOnUiThread(SysBaseDataProgressChanged, types.Length, i, 100, 0, "正在更新" + type);
                    updater.UpdateBaseData(type);
                }
                Finish(true, null);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
                Finish(false, "基础数据更新出现异常");
            }
        }

        private void Finish(bool suc, string errInfo)
        {
            if (!_inExc)
            {
                return;
            }
            _inExc = false;
            FireOnUiThread(SysBaseDataProgressFinish, suc, errInfo);
        }

        private static void FireOnUiThread(Delegate handler, params object[] args)
        {
            if (handler == null)
            {
                return;
            }
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel != null && Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(handler, args);
            }
            else
            {
                handler.DynamicInvoke(args);
            }
        }
    }
}
