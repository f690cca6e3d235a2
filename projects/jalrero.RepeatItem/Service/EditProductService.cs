/*
 * Passes item reads, code and name existence checks, and name or code saves straight to the edit
 * DAO, adding no logic of its own.
 */
using jalrero.RepeatItem.IService;
using jalrero.RepeatItem.IDao;
using Renrafen.ToolBox.Common;
using jalrero.RepeatItem.DbEntity;

namespace jalrero.RepeatItem.Service
{
    /// <summary>
    /// 编辑商品层
    /// </summary>
    public class EditProductService : IEditProductService, IServiceBase
    {
        private IEditProductDao _dao;

        /// <summary>
        /// The DAO is supplied by the caller and kept for the life of the service; each method
        /// forwards its arguments and returns the DAO's result unchanged.
        /// </summary>
        public EditProductService(IEditProductDao dao)
        {
            _dao = dao;
        }


        public Sp_repeatItem GetRepeatItemById(int itemId)
        {
            return _dao.GetRepeatItemById(itemId);
        }


        public bool CheckCodeIsExists(string code)
        {
            return _dao.CheckCodeIsExists(code);
        }

        public bool CheckNameIsExists(string name)
        {
            return _dao.CheckNameIsExists(name);
        }

        public void SaveAndUploadName(Sp_repeatItem item)
        {
            _dao.SaveAndUploadName(item);
        }

        public void SaveAndUploadCode(Sp_repeatItem item)
        {
            _dao.SaveAndUploadCode(item);
        }
    }
}
