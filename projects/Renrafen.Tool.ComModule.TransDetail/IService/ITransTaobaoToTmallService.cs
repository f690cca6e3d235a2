using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IService
{
    public delegate void TransFinished();
    /// <summary>
    /// Reports the current progress value together with text to show.
    /// </summary>
    public delegate void ProgressChanged(int curValue, string progressInfo);
    /// <summary>
    /// Reports progress for one target item with the count transferred so far.
    /// </summary>
    public delegate void TransDetailProgressChanged(int targetItemId, int transferedCount, string transProgressInfo);
    /// <summary>
    /// Service that rebuilds an item's properties for Tmall, saves them and reports progress
    /// through events.
    /// </summary>
    public interface ITransTaobaoToTmallService : ICommonServiceBase
    {
        /// <summary>
        /// 根据itemId返回对应的属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetSpPropertyList(int itemId);

        /// <summary>
        /// 根据itemId返回对应的sell属性列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_sellProperty> GetSpSellPropertyList(int itemId);

        /// <summary>
        /// 返回淘宝的属性值，这些属性值转换后的所属用户类目在天猫对应的属性不是sell属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        IList<Sp_property> GetIsSellSpPropertyList(int itemId);
        Sp_item GetItem(int itemId);
        /// <summary>
        /// 根据taskId返回此次转天猫的宝贝ID
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        IList<int> GetItemIdListByTaskId(int taskId);
        /// <summary>
        /// 批量插入spPro
        /// </summary>
        /// <param name="proList"></param>
        void InsertSpPro(IList<Sp_property> proList);

        /// <summary>
        /// 批量插入spsellpro
        /// </summary>
        /// <param name="sellProList"></param>
        void InsertSpSellPro(IList<Sp_sellProperty> sellProList);
        /// <summary>
        /// 根据itemId删除对应的spPro和sspSellPro转换失败后的恢复操作。也可以用于批量保存转天猫前清除脏数据
        /// </summary>
        /// <param name="itemId"></param>
        void DeleteSpProAndSellPro(int itemId);

        /// <summary>
        /// 转天猫，将propertyList和sellPropertyList重构后再genxml上传
        /// </summary>
        /// <param name="proList"></param>
        /// <param name="sellProList"></param>
        void Trans(IList<Sp_property> proList, IList<Sp_sellProperty> sellProList,int itemId);
        /// <summary>
        /// Converts every item in the list in turn, raising progressChanged as it goes and
        /// transFinished at the end.
        /// </summary>
        void Trans(IList<int> itemIdList);
        event TransFinished transFinished;
        event ProgressChanged progressChanged;
        /// <summary>
        /// Asks a running Trans call over an item list to stop.
        /// </summary>
        void Stop();
    }
}
