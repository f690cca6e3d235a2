/*
 * Maps each content type to a single shared data operation, held in a static dictionary that lives
 * for the whole process. Operations registered through SetDataOperate take precedence. Otherwise
 * the first lookup for a login ticket or API content type creates an instance and caches it, so
 * later calls return that same object. Any other type yields null.
 */
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;

using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool.Engine.DataOperate
{
    public class DataOperateFactory : BaseDataOperateFactory
    {
        #region 实例化相关的类型
        /// <summary>
        /// Keyed by content type. Entries are added but never removed, so a cached operation lasts
        /// for the life of the process.
        /// </summary>
        private static Dictionary<ContentTypeEnum, BaseDataOperate> dataOpeDic = new Dictionary<ContentTypeEnum, BaseDataOperate>();
        public static bool HasOperater(ContentTypeEnum contentType)
        {
            return dataOpeDic.ContainsKey(contentType);
        }

        /// <summary>
        /// 添加一个类型
        /// </summary>
        /// <param name="contentType"></param>
        /// <param name="dataOperate"></param>
        public static void SetDataOperate(ContentTypeEnum contentType, BaseDataOperate dataOperate)
        {
            // A null operation is ignored rather than stored, so passing null never clears an
            // existing registration.
            if (dataOperate != null)
                dataOpeDic[contentType] = dataOperate;
        }

        /// <summary>
        /// 获取一个类型
        /// </summary>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public static BaseDataOperate GetDataOperate(ContentTypeEnum contentType)
        {
            // A cached or registered entry wins over the built-in choices below.
            if (dataOpeDic.ContainsKey(contentType))
                return dataOpeDic[contentType];

            BaseDataOperate ope = null;
            //登录票
            if (contentType == ContentTypeEnum.LoginTicket || contentType == ContentTypeEnum.CustomLoginTicket)
            {
                // LoginTicket and CustomLoginTicket are cached under separate keys, so each gets
                // its own LoginOperate instance.
                ope = new LoginOperate();
                dataOpeDic[contentType] = ope;
                return dataOpeDic[contentType];
            }
            //API
            else if (contentType == ContentTypeEnum.AttionOfTaobao)
            {
                // Only this single content type maps to ApiOperate.
                ope = new ApiOperate();
                dataOpeDic[contentType] = ope;
                return dataOpeDic[contentType];
            }
            else
                return null;
        }
        #endregion

        /// <summary>
        /// 获取一个指定的 UploadEngine:BaseDataOperate 对象
        /// </summary>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public override BaseDataOperate GetBaseDataOperate(ContentTypeEnum contentType)
        {
            return GetDataOperate(contentType);
        }
    }
}
