/*
 * Reads and edits order lines (Bill_orderProduct) and deletes orders by delegating to
 * IManageShortTitleDao. GetBillOrderProducts calls the DAO's GetOrder before querying lines, so
 * whatever that call does happens first; the other methods pass straight through.
 */
using System.Collections.Generic;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Common;
using jalrero.WeldeNo.DbEntity;
using Renrafen.ToolBox.Tool;
namespace jalrero.WeldeNo.Service
{
    public class ManageShortTitleService : IManageShortTitleService, IServiceBase
    {
        private IManageShortTitleDao _manageShortTitleDao;
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            this._manageShortTitleDao = manageShortTitleDao;

        }

        /// <summary>
        /// 获取订单，订单详情
        /// </summary>
        /// <param name="id">订单详情编号</param>
        /// <param name="dicShop">店铺编号与名称</param>
        /// <returns>订单</returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // The value GetOrder returns is discarded; the call only runs for its effect inside
            // the DAO, and it runs before the line query below.
            _manageShortTitleDao.GetOrder();
            // dicShop always comes back as a new, empty dictionary because nothing in this method
            // fills it.
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> lstOrder = _manageShortTitleDao.GetBillOrderProducts(id, code);
            // Null and non-null lists are both returned unchanged, so callers still have to check
            // for null.
            if (lstOrder == null) return null;
            return lstOrder;

        }
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="id">订单编号</param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }

        /// <summary>
        /// 更新订单详情
        /// </summary>
        /// <param name="product">订单详情</param>
        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleDao.Update(product);
        }
        /// <summary>
        /// 更新订单详情或者删除订单详情
        /// </summary>
        /// <param name="product">订单详情</param>
        /// <param name="isDel">True删除 false更新</param>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            // This has the same entry point as the one-argument Update, but the DAO chooses
            // between deleting and updating the line from isDel.
            _manageShortTitleDao.Update(product, isDel);
        }
    }
}
