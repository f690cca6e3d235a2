// ManageDeleveryService: the senders (bill_deliveryAddress of this tool's database) that the print presenter (part 193), the sender chooser and 发货人管理 (ManageDeleveryPresenter) list and edit;
// no part of this tool holds it, written after the free-order tool's (255_jalreroWeldeNoService) with the member its callers use.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Service
{
    public class ManageDeleveryService : IManageDeleveryService, IServiceBase
    {
        private readonly IChooseSalerDao _chooseSalerDao;

        public ManageDeleveryService(IChooseSalerDao chooseSalerDao)
        {
            _chooseSalerDao = chooseSalerDao;
        }

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _chooseSalerDao.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 设为默认发货人（其余取消默认）
        /// </summary>
        public void SetDefult(int id)
        {
            foreach (Bill_deliveryAddress address in _chooseSalerDao.GetBillDeliveryAddressesList())
            {
                if (address.Isdefault != (address.Id == id))
                {
                    address.Isdefault = address.Id == id;
                    _chooseSalerDao.SaveDeliveryAddress(address);
                }
            }
        }

        public void Delete(int id)
        {
            _chooseSalerDao.DeleteDeliveryAddress(id);
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }

        /// <summary>
        /// 新增或修改发货人
        /// </summary>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _chooseSalerDao.SaveDeliveryAddress(billDeliveryAddress);
        }
    }
}
