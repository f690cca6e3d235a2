/*
 * Wraps an injected ICreateVideoDao to list, search and delete Sp_item records, and to prepare
 * them for another video run. ReplacePic walks every stored item, loads its content and parses
 * picture URLs from it into a dictionary keyed by item id. UpdateSpItem clears both sync flags on
 * each item, and BatchUpdateAudio writes an audio path onto one item. All state lives behind the
 * DAO; the service keeps only its reference.
 */
using AviFile;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IDao;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.CreateVideo.Service
{
    public class EditPicAndAddAudioService : IEditPicAndAddAudioService
    {
        private ICreateVideoDao _createVideoDao;

        public EditPicAndAddAudioService(ICreateVideoDao createVideoDao)
        {
            _createVideoDao = createVideoDao;
        }

        /// <summary>
        /// 读取已经生成视频的商品
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            return _createVideoDao.GetSp_ItemList();
        }


        /// <summary>
        /// 删除视频
        /// </summary>
        /// <param name="id"></param>
        public void DeleteSp_itemById(int id)
        {
           _createVideoDao.DeleteSpitemById(id);
        }

        /// <summary>
        /// 搜索库种模糊匹配的数据
        /// </summary>
        /// <param name="searchName"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSerachLikeNameSpitem(string searchName)
        {
          return  _createVideoDao.GetSerachLikeNameSpitem(searchName);
        }

        /// <summary>
        /// 读取商品详情中的图片地址
        /// </summary>
        public IDictionary<int,ItemPicViewEntity> ReplacePic()
        {
            // Callers get an empty dictionary, never null, when no items exist.
            IDictionary<int, ItemPicViewEntity> spItemContent = new Dictionary<int, ItemPicViewEntity>();
            IList<Sp_item> spItemList = _createVideoDao.GetSp_ItemList();
            if (spItemList == null || spItemList.Count <= 0) return spItemContent;
            ItemPicViewEntity picViewEntityTmp;
            foreach (Sp_item sp_Item in spItemList)
            {
                picViewEntityTmp = null;
                picViewEntityTmp = _createVideoDao.GetItemContentWithPicsByIds(sp_Item.Id);
                // Items with no content record or with empty content are skipped and get no
                // dictionary entry.
                if (picViewEntityTmp != null && !string.IsNullOrEmpty(picViewEntityTmp.ItemContent))
                {
                    // A parse failure is logged and drops only that item; the loop goes on, so one
                    // bad content body does not stop the rest.
                    try
                    {
                        picViewEntityTmp.spContentPicList = DownloadContentPic.GetAllPicUrlByItemContent(picViewEntityTmp.ItemContent);
                        // The indexer assignment means a repeated id overwrites the earlier entry
                        // instead of throwing.
                        spItemContent[sp_Item.Id] = picViewEntityTmp;
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex);
                    }
                }
            }
            return spItemContent;
        }


        /// <summary>
        /// 主要是为了对已经生成的视频再次生成视频
        /// </summary>
        public void UpdateSpItem()
        {
            IList<Sp_item> spItemList = _createVideoDao.GetSp_ItemList();
            if(spItemList!=null&&spItemList.Count>0)
            {
                foreach(Sp_item sp_item in spItemList)
                {
                    // Setting both flags back to 0 is what lets already generated items be
                    // processed again; each item is saved with its own DAO call.
                    sp_item.Synchdetail = 0;
                    sp_item.Synchstate = 0;
                    _createVideoDao.UpdateSp_itemById(sp_item);
                }
            }
        }

        /// <summary>
        /// 批量更新商品的音频路径
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="audioPath"></param>
        public void BatchUpdateAudio(int itemId, string audioPath)
        {
            // An id with no matching row is ignored without error.
            Sp_item sp_Item = _createVideoDao.GetBySp_item(itemId);
            if (sp_Item != null)
            {
                // The audio path is stored in the Shopsortnames field, and only one item is
                // updated per call.
                sp_Item.Shopsortnames = audioPath;
                _createVideoDao.UpdateSp_itemById(sp_Item);
            }
        }
    }
}
