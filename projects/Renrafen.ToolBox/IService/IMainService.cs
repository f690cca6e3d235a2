using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// Supplies data for the main window: messages, versions, tools and shop deadlines.
    /// </summary>
    internal interface IMainService : IServiceBase
    {
        /// <summary>
        /// 获取未读消息数量
        /// </summary>
        /// <returns></returns>
        int GetNotReadMsgCount();

        /// <summary>
        /// 获取主程序版本
        /// </summary>
        string GetMainVer(out string ver);

        /// <summary>
        /// Returns whether any tool has been used before.
        /// </summary>
        bool UseToolEver();

        /// <summary>
        /// 根据Tool_code获取工具信息
        /// </summary>
        Tool_productsInfo GetToolByCode(string toolCode);

        /// <summary>
        /// 根据toolCode获取相关工具信息
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        IList<Tool_rel> GetRelToolsByCode(string toolCode);

        /// <summary>
        /// 获取店铺到期时间
        /// </summary>
        Dictionary<string, DateTime> GetShopDeadLines();

        /// <summary>
        /// 更新工具使用次数
        /// </summary>
        /// <param name="toolCode"></param>
        void UpdateUseNumer(string toolCode);
    }
}
