using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// Service for the Ixvonex batch edits: supply guarantee, authorized pictures and quotes,
    /// minimum order quantity, and distribution wholesale price. Each area loads its own rows and
    /// has its own save. Failures are returned as error text through an out parameter rather than
    /// as a failed-item list. Supply guarantee and authorization apply the same flag values to
    /// every item. Quantity and price work on IxvonexViewEntity rows.
    /// </summary>
    public interface IIsIxvonexService : ICommonServiceBase
    {
        #region 供货保障相关

        /// <summary>
        /// 获取批量修改供货保障的源集合
        /// </summary>
        IList<BatchItemViewEntity> GetSourceViewEntityListBySupport(IList<int> itemIdList);

        /// <summary>
        /// 供货保障批量编辑关闭之前，提交修改
        /// </summary>
        void SaveSupportResult(IList<BatchItemViewEntity> sourceViewEntityList, bool isSupport, out string errorInfo);

        #endregion 供货保障相关

        #region 授权图片及报价相关

        /// <summary>
        /// 获取批量修改授权图片及报价的源集合
        /// </summary>
        IList<BatchItemViewEntity> GetSourceViewEntityListByAuthOffer(IList<int> itemIdList);

        /// <summary>
        /// 授权图片及报价批量编辑关闭之前，提交修改
        /// </summary>
        void SaveAuthOfferResult(IList<BatchItemViewEntity> sourceViewEntityList, bool isPicAuthOffer, bool isPriceAuthOffer, out string errorInfo);

        #endregion 授权图片及报价相关

        #region 起订量相关

        /// <summary>
        /// 获取ViewEntity列表
        /// </summary>
        IList<IxvonexViewEntity> GetIxvonexNumsViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 保存结果
        /// </summary>
        void SaveNumsResult(IList<IxvonexViewEntity> targetViewEntityList, out string errinfo);

        #endregion 起订量相关

        #region 分销批发价相关

        /// <summary>
        /// 获取ViewEntity列表
        /// </summary>
        IList<IxvonexViewEntity> GetIxvonexPriceViewEntityList(IList<int> itemIdList);

        /// <summary>
        /// 保存结果
        /// </summary>
        void SavePriceResult(IList<IxvonexViewEntity> targetViewEntityList, out string errorInfo);

        #endregion 分销批发价相关
    }
}
