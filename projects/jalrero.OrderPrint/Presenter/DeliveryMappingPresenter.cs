/*
 * Manages mappings of logistics companies through a modal list dialog. Start and Refresh both
 * fetch the full mapping list and bind it to a view created on first access; Start then blocks on
 * ShowDialog. Every other method forwards one call to the mapping service, so lookups, repeat
 * checks, inserts, updates and deletes behave as the service defines. Delete does not rebind the
 * view; a later Refresh call shows the change.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
{
    /// <summary>
    /// 物流映射
    /// </summary>
    /// <date>2012-04-10</date>
    public class DeliveryMappingPresenter : IDeliveryMappingPresenter, IPresenterBase
    {
        private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;
        private readonly IDeliveryMappingService _deliveryMappingService;
        private DeliveryMappingView _deliveryMappingView;

        public DeliveryMappingPresenter(IDeliveryMappingService deliveryMappingService)
        {
            _deliveryMappingService = deliveryMappingService;
        }

        public DeliveryMappingView View
        {
            get
            {
                if (_deliveryMappingView == null)
                {
                    _deliveryMappingView = new DeliveryMappingView();
                    _deliveryMappingView.Presenter = this;
                }

                return _deliveryMappingView;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // The list is bound before ShowDialog because the modal call blocks until the dialog
            // closes.
            IList<User_deliveryMapping> list = _deliveryMappingService.GetDeliveryMappingList();

            View.BindView(list);
            View.ShowDialog();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Reloads from the service instead of editing the bound list, so the view shows the
            // stored state after an insert, update or delete.
            IList<User_deliveryMapping> list = _deliveryMappingService.GetDeliveryMappingList();
            View.BindView(list);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(int id)
        {
            // The view is not refreshed here. Refresh rebinds it.
            _deliveryMappingService.Delete(id); 
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public IList<User_deliveryMapping> GetDeliveryMappingList()
        {
            return _deliveryMappingService.GetDeliveryMappingList();
        }

        /// <summary>
        /// 根据ID获取DELIVERYMAPPING
        /// </summary>
        public User_deliveryMapping GetDeliveryMappingById(int id)
        {
            return _deliveryMappingService.GetDeliveryMappingById(id);
        }

        /// <summary>
        /// 根据对应物流公司代码获取Bill_Mapping
        /// </summary>
        public User_deliveryMapping GetDeliveryInfoByDeliveryCps(string DeliveryCps)
        {
            return _deliveryMappingService.GetDeliveryInfoByDeliveryCps(DeliveryCps);
        }

        /// <summary>
        /// 修改或添加物流
        /// </summary>
        public void UpdateOrInsertDeliveryMapping(User_deliveryMapping User_deliveryMapping)
        {
            // A single service call handles both insert and update.
            _deliveryMappingService.UpdateOrInsertDeliveryMapping(User_deliveryMapping);
        }

        /// <summary>
        /// 添加物流时获取物流快递的方式及名称
        /// </summary>
        /// <param name="DeliveryCode"></param>
        /// <returns></returns>
        public User_deliveryMapping GetDeliveryInfoByShipNameAndShipType(string DeliveryCode)
        {
             return _deliveryMappingService.GetDeliveryInfoByShipNameAndShipType(DeliveryCode);
        }

        /// <summary>
        /// 根据物流公司代码获取物流公司映射列表
        /// </summary>
        /// <returns></returns>
        public IList<User_deliveryMapping> GetDelaiveryMappingListByDeliveryCps(string DeliveryCps)
        {
            // Forwards to GetDeliveryMappingListByDeliveryCps and returns every mapping for that
            // company code, where GetDeliveryInfoByDeliveryCps returns only one.
            return _deliveryMappingService.GetDeliveryMappingListByDeliveryCps(DeliveryCps);
        }

        /// <summary>
        /// 修改物流时的重复判断
        /// </summary>
        public bool GetDeliveryIsRepeat(int Id, string DeliveryCps)
        {
            return _deliveryMappingService.GetDeliveryIsRepeat(Id, DeliveryCps);
        }
    }
}
