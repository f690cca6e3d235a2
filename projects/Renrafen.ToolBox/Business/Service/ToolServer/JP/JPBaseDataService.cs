/*
 * Refreshes a shop's order-service subscription data. It logs in with the shop's stored
 * credentials, looks up the order service for the session, and writes deadline, state and version
 * back to the shop before saving it. The single instance is created by a static field initializer.
 */
namespace Renrafen.ToolBox.Business.Service.ToolServer.JP {
	using System;
	using Renrafen.ToolBox.IDao.ToolServer;
	using Renrafen.ToolBox.Common;
	using Renrafen.ToolBox.DbEntity;
	using Renrafen.ApiClient;
	using Renrafen.ApiClient.Request.Login;
	using Renrafen.ApiClient.Response.Login;
	using Renrafen.CommonUtil;
	using Renrafen.ApiClient.Service;
	internal class JPBaseDataService {
		private JPBaseDataService() {
			// Runs after the field initializer below, so the DAO set here is not overwritten by
			// null.
			_shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
		}
		private IShopDataDao _shopDataDao = null;
		private  static JPBaseDataService _JPBaseDataService = new JPBaseDataService();
		public static JPBaseDataService Singleton() {
			return _JPBaseDataService;
		}
		public void DownloadBaseData(Sys_shop shop) {
			DownloadOrderInfo(shop);
		}
		private string LoginDomainName {
			get { return AppConfig.GetConfig ("AppConfig", "Domain", "Login"); }
		}
		private string JPServiceCode {
			get { return "ORDER_JP"; }
		}
		private void DownloadOrderInfo(Sys_shop shop) {
			LoginRequest request = new LoginRequest (LoginDomainName);
			request.UserName = shop.Sszgusername;
			// The stored password is decrypted, then MD5-hashed before login.
			request.Password = MD5Crypt.Encrypt (RijndaelCrypt.DecryptTo (shop.Password));
			LoginResponse response = request.GetResponse ();
			if (response != null && response.IsOk) {
                string sequence = response.Sequence;
				GetUserServiceResponse temp = UserService.GetUserService(sequence, JPServiceCode, string.Empty, false);
				if (temp != null && !temp.IsError) {
                        shop.OrderDeadLine = DataConvert.ToDateTime(temp.ExpiryDate);
						// Two days left gives state 2 and ten days left gives 1; a deadline
						// already past also gives 2.
						if ((shop.OrderDeadLine  - DateTime.Now).TotalDays <= 3) {
							shop.OrderState = 2;
						} else if (shop.OrderDeadLine  > DateTime.Now) {
							shop.OrderState = 1;
						} else {
							shop.OrderState = 0;
						}
						shop.OrderVerNum = DataConvert.ToInt(temp.VersionNum);
					    // Version 0 is labelled trial and its number is raised to 1.
					    if (shop.OrderVerNum == 0)
					    {
					        shop.OrderVer = "试用版";
					        shop.OrderVerNum = 1;
					    }
					    else
					    {
					        shop.OrderVer = "标准版";
					    }
				}
			}
			// Saved even when login or the lookup fails, keeping the shop's previous values.
			_shopDataDao.InsertOrUpdateShop (shop);
		}
	}
}
