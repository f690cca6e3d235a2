using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using RENRAFEN.Schema.Fields;

namespace Renrafen.Tool.ComModule.ItemCheck.IPresenter
{
    //宝贝检测完成
    public delegate void CheckTmallProductFinished(IList<Cp_item> cpItemList);
    /// <summary>
    /// 宝贝检测呈示器接口
    /// </summary>
    public interface ITmallProductCheckPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 检测天猫产品
        /// </summary>
        /// <param name="cpItemList"></param>
        void CheckTmallProduct(IList<Cp_item> cpItemList);
        /// <summary>
        /// 停止操作
        /// </summary>
        void Stop();
        /// <summary>
        /// 资源对象的释放
        /// </summary>
        void Dispose();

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
        /// 显示视图
        /// </summary>
        UserControl DisplayView { get; }
        /// <summary>
        /// 检测完成事件
        /// </summary>
        event CheckTmallProductFinished CheckTmallFinished;
    }
}
