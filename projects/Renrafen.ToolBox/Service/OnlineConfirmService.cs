/*
 * Periodically calls the remote OnlineConfirm operation with the current user's sequence from a
 * background thread that Start launches. Stop clears the shared flag, and the loop exits at its
 * next check.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.Service;

using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 在线确认服务类
    /// </summary>
    class OnlineConfirmService : IService.IOnlineConfirmService, Common.IServiceBase
    {
        bool _inExc = false;
        private int _count = 0;

        /// <summary>
        /// 启动在线确认
        /// </summary>
        public void Start()
        {
            // Stops a second Start call from launching another thread while the flag is set.
            if (!_inExc)
            {
                _inExc = true;
                new System.Threading.Thread(OnlineConfirm) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// 停止在线确认
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        /// <summary>
        /// 触发在线确认
        /// </summary>
        private void OnlineConfirm()
        {
            while (_inExc)
            {
                // The counter starts at 0 and rises once per one-second sleep, so the first call
                // comes after about 601 seconds and later calls at the same interval; a Stop and
                // Start keeps the counter value.
                if (_count >= 600)
                {
                    try
                    {
                        ApiClient.Service.UserService.OnlineConfirm(CurrentLoginUser.Sequence);
                    }
                    catch (Exception ex)
                    {

                        CommonUtil.Log.WriteLog("在线确认出现异常，" + ex);
                    }
                    finally
                    {
                        _count = 0;
                    }


                }
                else
                {
                    _count++;
                }
                System.Threading.Thread.Sleep(1000);
            }
            System.Threading.Thread.CurrentThread.Abort();
        }
    }
}
