/*
 * Service layer for reading and saving an item's records and picture rows. Each method forwards
 * straight to the injected picture watermark DAO, which the constructor also registers with the
 * base service. Reads take an item id and return the DAO's single record or list unchanged.
 * Updates pass the given entity through with no checks.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.Service
{
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.ShowItemList.IDao;
    using Renrafen.Tool.ComModule.ShowItemList.IService;
    using System.Collections.Generic;

    internal class PictureWaterMarkService : CommonBaseService, IPictureWaterMarkService
    {
        private IPictureWaterMarkDao _pictureWaterMarkDao = null;

        /// <summary>
        /// The DAO is stored before registration, so this class and the base service use the same
        /// instance.
        /// </summary>
        public PictureWaterMarkService(IPictureWaterMarkDao pictureWaterMarkDao)
        {
            this._pictureWaterMarkDao = pictureWaterMarkDao;
            base.RegisterDao(this._pictureWaterMarkDao);
        }

        public Sp_item GetSpItemById(int itemId)
        {
            return this._pictureWaterMarkDao.GetSpItemById(itemId);
        }

        public Sp_jdItem GetSpJdItemByItemId(int itemId)
        {
            return this._pictureWaterMarkDao.GetSpJdItemByItemId(itemId);
        }

        public IList<Sp_jdSkuPic> GetSpjdSkuPicListByItemId(int itemId)
        {
            return this._pictureWaterMarkDao.GetSpjdSkuPicListByItemId(itemId);
        }

        /// <summary>
        /// The DAO call it wraps has a different name and looks pictures up by item id.
        /// </summary>
        public IList<Sp_pictures> GetSpPictureList(int itemId)
        {
            return this._pictureWaterMarkDao.GetSpPictureListByItemId(itemId);
        }

        public void UpdateSpItem(Sp_item spItem)
        {
            this._pictureWaterMarkDao.UpdateSpItem(spItem);
        }

        public void UpdateSpJdItem(Sp_jdItem spjdItem)
        {
            this._pictureWaterMarkDao.UpdateSpJdItem(spjdItem);
        }

        public void UpdateSpJdSkuPic(Sp_jdSkuPic spJdSkuPic)
        {
            this._pictureWaterMarkDao.UpdateSpJdSkuPic(spJdSkuPic);
        }

        public void UpdateSpPicture(Sp_pictures ent)
        {
            this._pictureWaterMarkDao.UpdateSpPicture(ent);
        }
    }
}
