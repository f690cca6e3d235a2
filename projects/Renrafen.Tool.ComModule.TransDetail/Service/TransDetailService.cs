/*
 * Gives presenters the transfer-detail operations by forwarding each call to the injected
 * ITransDetailDao, and adds logic of its own only in AllItemsValid. The DAO comes in through the
 * constructor, which also passes it to the base class via RegisterDao, so it must be resolvable
 * from the container that DaoRegister fills. The service keeps no other state.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.TransDetail.IDao;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.Service
{
    public class TransDetailService : CommonBaseService, ITransDetailService
    {
        private ITransDetailDao _transDetailDao = null;

        public TransDetailService(ITransDetailDao transDetailDao)
        {
            this._transDetailDao = transDetailDao;
            RegisterDao(this._transDetailDao);
        }

        /// <summary>
        /// 加载原流转记录列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GetSpTransferRecordList()
        {
            return this._transDetailDao.GetSpTransferRecordList(); 
        }

        /// <summary>
        /// 保存检查结果
        /// </summary>
        /// <param name="targetItemId"></param>
        /// <param name="checkMsg"></param>
        public void SaveCheckResult(int targetItemId, string checkMsg)
        {
            this._transDetailDao.SaveCheckResult(targetItemId, checkMsg);
        }

        /// <summary>
        /// 宝贝检查是否有效的
        /// </summary>
        /// <returns></returns>
        public bool AllItemsValid()
        {
            int transferRecordCount = this._transDetailDao.GetTransferRecordCount();
            int validItemsCount = this._transDetailDao.GetValidItemsCount();
            // Gives true when every transfer record has a matching valid item, judged only by
            // counts: 5 records and 5 valid items give true, 5 and 4 give false, and 0 and 0 give
            // true, so an empty record list counts as all valid.
            return ((transferRecordCount) == (validItemsCount));
        }

        /// <summary>
        /// 通过宝贝找到店铺
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetShopIdByItemId(int itemId)
        {
            return this._transDetailDao.GetShopIdByItemId(itemId);
        }

        /// <summary>
        /// 修改任务类型
        /// </summary>
        /// <param name="taskId"></param>
        public void UpdateTaskType(int taskId)
        {
            this._transDetailDao.UpdateTaskType(taskId);
        }
    }
}
