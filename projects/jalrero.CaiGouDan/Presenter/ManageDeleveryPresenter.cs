/*
 * Runs the sender address management dialog. The view is created lazily and wired back to this
 * presenter. Both Start overloads load the address list, bind it with a mode flag and show the
 * dialog modally; the out overload also returns the address whose id the view holds when the
 * dialog closes with OK. The mode is kept in _flag so that Refresh, called after a successful shop
 * download, rebinds in the same mode. The remaining methods pass straight through to the delivery
 * service.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;

namespace jalrero.CaiGouDan.Presenter
{
	public class ManageDeleveryPresenter : IManageDeleveryPresenter
	{
		public ManageDeleveryPresenter(IManageDeleveryService manageDeleveryService)
		{
			_manageDeleveryService = manageDeleveryService;
		}

		#region IManageDeleveryPresenter 成员

		public ManageDeleveryView View
		{
			get
			{
				// Built once on first access and kept until Dispose clears it, after which the
				// next access builds a new view.
				if (_manageDeleveryView == null)
				{

					_manageDeleveryView = new ManageDeleveryView();
					_manageDeleveryView.Presenter = this;
				}
				return _manageDeleveryView;

			}
		}

		public IDownloadDeleveryByShopPresenter DownloadDeleveryByShopPresenter
		{
			get
			{
				if (_downloadDeleveryByShopPresenter == null)
				{ _downloadDeleveryByShopPresenter = ObjectGetter.GetPresenter<IDownloadDeleveryByShopPresenter>(); }
				return _downloadDeleveryByShopPresenter;
			}

		}

		public void Start(out Bill_deliveryAddress billDeliveryAddress)
		{
			_flag = true;
			var billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
			View.BindView(billDeliveryAddresses, _flag);
			// ShowDialog blocks until the dialog closes. Only an OK result looks up the address
			// for the view's CId; any other result sets the out value to null.
			var result = View.ShowDialog();
			if (result == DialogResult.OK)
			{
				var id = View.CId;
				billDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(id);
				return;
			}
			billDeliveryAddress = null;
		}

		public void Start()
		{
			// Unlike the overload with the out parameter, this one returns no address and ignores
			// the dialog result.
			_flag = false;
			var billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
			View.BindView(billDeliveryAddresses, _flag);
			View.ShowDialog();
		}

		public void Refresh()
		{
			var billDeliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
			View.BindView(billDeliveryAddresses, _flag);
		}

		public Sys_shop GetSysShop(int shopId)

		{
			return ShopData.GetShopById(shopId);
		}

		/// <summary>
		/// 3.2.0.9 获取授权店铺
		/// </summary>
		/// <returns></returns>
		public IList<BeanWithImg> GetSysShop()
		{
			return _manageDeleveryService.GetSysShop();
		}


		public void OnDownloadDelevery(IList<BeanWithImg> beanWithImgs)
		{
			// The download presenter is disposed whatever the result, but the cached reference
			// stays set, so later downloads reuse that same instance.
			var result = DownloadDeleveryByShopPresenter.Satrt(beanWithImgs);
			if (result == DialogResult.OK)
			{
				Refresh();
			}
			DownloadDeleveryByShopPresenter.Dispose();
		}


		public void Dispose()
		{
			// Expects View to have been created already. Unlinking the presenter before disposing
			// lets the field be reset, so the next View access rebuilds the dialog.
			_manageDeleveryView.Presenter = null;
			_manageDeleveryView.Dispose();
			_manageDeleveryView = null;
		}

		public void Delete(int id)
		{
			_manageDeleveryService.Delete(id);
		}

		public void SetDefult(int id)
		{
			_manageDeleveryService.SetDefult(id);
		}

		public Bill_deliveryAddress GetBillDeliveryAddress(int id)
		{
			return _manageDeleveryService.GetBillDeliveryAddress(id);
		}

		public void OnUpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
		{
			_manageDeleveryService.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
		}

		#endregion

		/// <summary>
		/// 字段声明
		/// </summary>
		private readonly IManageDeleveryService _manageDeleveryService;
		private IDownloadDeleveryByShopPresenter _downloadDeleveryByShopPresenter;


		/// <summary>
		/// g管理发件人view
		/// </summary>
		private ManageDeleveryView _manageDeleveryView;




		/// <summary>
		/// Mode passed to BindView: true when opened through the out overload of Start, false
		/// through the plain one. Refresh reuses the last value.
		/// </summary>
		private bool _flag;
	}
}
