/*
 * Converts between integer product state codes, ProductStateEnum values, their member names and
 * Chinese display labels. Every integer and object overload goes through the integer lookup, so
 * any unknown code resolves to InStore.
 */
using System;

namespace Renrafen.Tool.ComModule.Import.ViewEntity
{
    /// <summary>
    /// 商品状态转换
    /// </summary>
    public class ProductStateGetter
    {
        #region 获取状态编号
        /// <summary>
        /// 获取状态编号
        /// </summary>
        /// <param name="stateId">状态编号</param>
        /// <returns></returns>
        public static ProductStateEnum GetProductState(int stateId)
        {
            // Linear scan over the defined values; a code matching none of them, e.g. one outside
            // the enum, returns InStore.
            Array array = Enum.GetValues(typeof(ProductStateEnum));
            foreach (ProductStateEnum item in array)
            {
                if (stateId == (int)item)
                {
                    return item;
                }
            }
            return ProductStateEnum.InStore;
        }

        /// <summary>
        /// 获得商品的状态编号
        /// </summary>
        /// <param name="stateId">状态编号</param>
        /// <returns></returns>
        public static ProductStateEnum GetProductState(object stateId)
        {
            // The object is converted to an integer before the lookup, so its result follows
            // DataConvert.ToInt.
            return GetProductState(Renrafen.CommonUtil.DataConvert.ToInt(stateId));
        }

        /// <summary>
        /// 获得商品的状态编号(Key值)
        /// </summary>
        /// <param name="stateId">状态编号</param>
        /// <returns></returns>
        public static string GetProductStateKey(object stateId)
        {
            // Returns the enum member name, e.g. "InStore" for an unmatched code.
            return GetProductState(stateId).ToString();
        }

        /// <summary>
        /// 获得商品的状态编号(Key值)
        /// </summary>
        /// <param name="stateId">状态编号</param>
        /// <returns></returns>
        public static string GetProductStateKey(int stateId)
        {
            return GetProductState(stateId).ToString();
        }

        /// <summary>
        /// 获得商品状态名称
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetProudctStateName(ProductStateEnum state)
        {
            // Stays empty for any enum value without a case below, since the default branch sets
            // nothing.
            string stateName = string.Empty;
            switch (state)
            {
                case ProductStateEnum.All:
                    stateName = "在线商品";
                    break;
                case ProductStateEnum.OnSell:
                    stateName = "在售商品";
                    break;
                case ProductStateEnum.InStore:
                    stateName = "库存商品";
                    break;
                case ProductStateEnum.HasSell:
                    stateName = "售完商品";
                    break;
                case ProductStateEnum.HasQuestion:
                    stateName = "违规商品";
                    break;
                case ProductStateEnum.History:
                    stateName = "历史商品";
                    break;
                case ProductStateEnum.NewPub:
                    stateName = "待上传新商品";
                    break;
                default:
                    break;
            }
            return stateName;
        }
        #endregion
    }
}
