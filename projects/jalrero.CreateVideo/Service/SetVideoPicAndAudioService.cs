/*
 * Thin layer over an injected ICreateVideoDao for one item's main pictures and settings. It
 * fetches an Sp_item by id, lists that item's main Sp_pictures, and hands an item with its picture
 * list back to the DAO for a combined update. ToolCode is a plain settable string that none of
 * these methods read.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.ViewEntity;

namespace jalrero.CreateVideo.Service
{
    /// <summary>
    /// 认领任务的主图、音频设置
    /// </summary>
    public class SetVideoPicAndAudioService : ISetVideoPicAndAudioService
    {
        private ICreateVideoDao _createVideoDao;

        public SetVideoPicAndAudioService(ICreateVideoDao createVideoDao)
        {
            _createVideoDao = createVideoDao;
        }

        /// <summary>
        /// 根据id查商品信息
        /// </summary>
        /// <returns></returns>
        public Sp_item GetSpitemById(int id)
        {
           return _createVideoDao.GetBySp_item(id);
        }

        /// <summary>
        /// 工具代码
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }

        /// <summary>
        /// 更新商品和主图
        /// </summary>
        public void UpdateSpItemAndSpPictures(Sp_item item, IList<Sp_pictures> listpic)
        {
           // Item and pictures go to the DAO in one call, so how they are paired and saved
           // together is decided there.
           _createVideoDao.UpdateSpItemAndSpPictures(item, listpic);
        }

        /// <summary>
        /// 获取主图的图片
        /// </summary>
        public IList<Sp_pictures> GetMainPicList(int itemId)
        {
            return _createVideoDao.GetMainPicList(itemId);
        }


        
    }

   
}
