using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using RENRAFEN.Schema.Fields;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    //检测进度改变
    public delegate void CheckTmallProductProgressChanged(int curValue, string progressInfo);
    /// <summary>
    /// 检测天猫产品详情服务接口
    /// </summary>
    public interface ICheckTmallProductService : ICommonServiceBase
    {
        /// <summary>
        /// 检测天猫
        /// </summary>
        /// <param name="cpItemList"></param>
        void CheckTmallProductProperty(IList<Cp_item> cpItemList);
        /// <summary>
        /// 停止检测
        /// </summary>
        void StopCheck();

        /// <summary>
        /// 获取分类id
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sys_sysSort GetCategoryId(int itemId);
        /// <summary>
        /// 修改Cp_item
        /// </summary>
        /// <param name="item"></param>
        void ModifyCpItem(Cp_item item);
        /// <summary>
        /// 获取添加时的异构
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IDictionary<string, Field> GetTmallProductAddSchemaRes(int itemId, int shopId);
        /// <summary>
        /// 检测进度改变事件
        /// </summary>
        event CheckTmallProductProgressChanged TmallProductProgressChanged;
        /// <summary>
        /// 检测完成事件
        /// </summary>
        event CheckTmallProductFinished TmallProductFinished;
    }
}
