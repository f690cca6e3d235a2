/*
 * Declares the entry point for a timed promotion dialog, given either an image url or an Image,
 * and a call that updates whether the prompt for a sysId should appear.
 */
using System;
using System.Drawing;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.IPresenter
{
    public interface IPreferentialPresenter : IPresenterBase
    {
        /// <summary>
        /// 功能入口开始方法
        /// </summary>
        void Start(string titleName, string url, string imageUrl, int secondTime, DateTime timeSpan, int sysId);
        void Start(string titleName, string url, Image imageUrl, int secondTime, DateTime timeSpan, int sysId);
        /// <summary>
        /// 设置提示是否弹出 
        /// </summary>
        void SetViewShow(bool isShow, int sysId, DateTime timeSpan);
    }
}
