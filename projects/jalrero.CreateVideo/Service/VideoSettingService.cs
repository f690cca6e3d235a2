/*
 * Exposes single-item lookup, the full item list and removal of all video detail records, each
 * forwarded to an ICreateVideoDao. Unlike the other services here it has no constructor. The DAO
 * is resolved lazily through ObjectGetter on the first read of CreateVideoDao, or can be assigned
 * beforehand through its setter.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.IService;

namespace jalrero.CreateVideo.Service
{
    /// <summary>
    /// 视频设置服务层实现
    /// </summary>
    public class VideoSettingService:IVideoSettingService
    {
        private ICreateVideoDao _createVideoDao;
        public ICreateVideoDao CreateVideoDao
        {
            get
            {
                // Resolved once and cached; assigning null through the setter makes the next read
                // resolve it again.
                if (_createVideoDao == null)
                {
                    _createVideoDao = ObjectGetter.GetDao<ICreateVideoDao>();
                }
                return _createVideoDao;
            }
            set { _createVideoDao = value; }
        }

        /// <summary>
        /// 根据sp_item表的id查找对应的商品
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetBySp_item(int itemId)
        {
            return CreateVideoDao.GetBySp_item(itemId);
        }

        /// <summary>
        /// 获取所有的商品
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSp_ItemList()
        {
            return CreateVideoDao.GetSp_ItemList();
        }


        /// <summary>
        /// 删除所有的商品设置信息
        /// </summary>
        public void DeleteAllVideoDetails()
        {
            CreateVideoDao.DeleteAllVideoDetails();
        }


        /// <summary>
        /// 工具代码
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }
    }
}
