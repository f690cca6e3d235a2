/*
 * Runs a modal settings dialog for one online-shop account. A presenter opens it with
 * ShowViewForAddShop or ShowViewForEditShop; each fills or clears the fields, then waits in
 * ShowDialog until the form closes. The user opens the OAuth authorize page in the browser and
 * pastes back either a raw token or a redirect address containing code=. On save, BaseCheck swaps
 * such a code for an access token through GetAcessToken. btnSave_Click then copies the fields and
 * expiry data into the shared ViewEntity and hands it to Presenter.OnSave, which answers with
 * OnSaveSuc (close with OK) or OnSaveFail.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Renrafen.CommonUtil;
using System.Net;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using DevExpress.XtraEditors;
using System.Drawing;

namespace Renrafen.ToolBox.Business.View.Shop
{
	/// <summary> 
	/// 店铺管理界面  
	/// </summary>
	internal partial class ShopPELBETECView : DevExpress.XtraEditors.XtraForm, IShopPELBETECView
	{
		#region "字段"
		/// <summary>
		/// 视图实体 
		/// </summary>
		private ShopViewEntity _viewEntity = null;
		#endregion

		#region "构造函数"
		public ShopPELBETECView()
		{
			// Builds the controls from the designer part first, then applies the toolbox icon to
			// the finished form.
			InitializeComponent();
			this.Icon = ToolServer.ToolBoxIcon;
		}
		#endregion

		#region "方法"		   
		#region IShopView 成员
		/// <summary>
		/// 保存成功
		/// </summary>  
		public void OnSaveSuc()
		{
			// Setting DialogResult to OK is what makes the waiting ShowViewForAddShop or
			// ShowViewForEditShop call return true.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// 保存失败
		/// </summary>
		public void OnSaveFail(ShopViewEntity viewEntity)
		{
			if (viewEntity == null)
				return;
			// The argument is used only for the null check. ShowError gets the form's own
			// ViewEntity, the same object btnSave_Click passed to the presenter.
			ErrInfoShow.ShowError(this.ViewEntity);
		}

		/// <summary>
		/// 显示界面添加数据
		/// </summary>             
		/// <returns>具体如何处理 由业务者自己决定</returns>
		public bool ShowViewForAddShop()
		{
			//不用赋值
			txtAcount.Enabled = true;
			txtAcount.Text = "";
			txtShopName.Text = "";
			this.txtAuthCode.Text = "";
			this.txt_renrafenUserName.Text = "";
			this.txt_renrafenPwd.Text = "";
			// Dropping the entity makes the next ViewEntity read create a fresh one and bind it to
			// the controls, so nothing from an earlier edit carries into the new shop.
			this.ViewEntity = null;
			this.lblAuthcodeInfo.Visible = false;
			// Blocks until the form closes. Only OnSaveSuc sets OK; closing through
			// btnCancel_Click leaves the modal result as Cancel, so the method returns false.
			this.ShowDialog();
			if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 显示界面修改数据
		/// </summary>
		/// <returns>具体如何处理 由业务者自己决定</returns>
		public bool ShowViewForEditShop(ShopViewEntity viewEntity)
		{
			//赋值
			txtAcount.Enabled = false;
			// The account is shown but locked, because an existing shop keeps its account; only
			// the other fields can change here.
			txtAcount.Text = viewEntity.Acount;
			txtShopName.Text = viewEntity.ShopName;
			txtAuthCode.Text = viewEntity.AuthCode;
			this.txt_renrafenUserName.Text = viewEntity.SsUserName;
			this.txt_renrafenPwd.Text = viewEntity.SsPwd;
			this.ViewEntity = viewEntity;
			// An empty stored code means the shop has no usable authorization, so the red expiry
			// warning is shown.
			if (string.IsNullOrEmpty(viewEntity.AuthCode))
			{
				this.lblAuthcodeInfo.Visible = true;
			}
			else
			{
				this.lblAuthcodeInfo.Visible = false;
			}
			this.ShowDialog();
			if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion

		#region 属性
		/// <summary>
		/// 业务者  
		/// </summary>
		public IShopPELBETECPresenter Presenter { get; set; }

		/// <summary>
		/// 将视图实体和控件绑定
		/// </summary>  
		private void RegisterCtlToShopViewEntity(ShopViewEntity viewEntity)
		{
			if (viewEntity == null)
				return;
			viewEntity.RelativePropertyToControl("Acount", txtAcount);
			viewEntity.RelativePropertyToControl("ShopName", txtShopName);
			viewEntity.RelativePropertyToControl("AuthCode", this.txtAuthCode);
		}

		/// <summary>
		/// 商店视图实体
		/// </summary>
		private ShopViewEntity ViewEntity
		{
			get
			{
				// Created and bound lazily, so code that reads ViewEntity after a reset still gets
				// an entity tied to the controls.
				if (_viewEntity == null)
				{
					_viewEntity = new ShopViewEntity();
					RegisterCtlToShopViewEntity(_viewEntity);
				}
				return _viewEntity;
			}
			set
			{
				// Assigning null skips binding and leaves the field empty, which defers creation
				// to the next get.
				_viewEntity = value;
				RegisterCtlToShopViewEntity(_viewEntity);
			}
		}
		#endregion

		#region 授权码

		private void btnOrder_Click(object sender, EventArgs e)
		{
			string url = "http://www.vendor.example/services/Service.aspx?id=37";
			UrlUtil.OpenUrlUseDefaultBrowser(url);
		}

		public string GetRedirectUrl()
		{
			//http://developer.mogujie.com/addon/#detail?linkid=button_get  --获取授权按钮
			string redirect_uri = "http://auth.vendor.example/pelbetec.aspx";
			// The authorize request asks for response_type=code. Once the user signs in, the
			// redirect address carries a code= parameter that BaseCheck later extracts.
			string strUrl = "https://oauth.mogujie.com/authorize?response_type=code&app_key=" + PELBETECAppInfo.PELBETECAppKey + "&redirect_uri=" + redirect_uri;
			return strUrl;
		}

		private void btnGetAuthCode_Click(object sender, EventArgs e)
		{
			// Opens the sign-out page before the authorize page and blocks the UI thread for one
			// second, so the browser handles the two pages in that order.
			UrlUtil.OpenUrlUseDefaultBrowser("http://www.mogujie.com/logout");
			System.Threading.Thread.Sleep(1000);
			string strUrl = GetRedirectUrl();
			UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
		}

		private void btnPaste_Click(object sender, EventArgs e)
		{
			this.txtAuthCode.Text = "";
			string clipBoardTxt = null;
			try
			{
				// A clipboard read failure is swallowed and treated like an empty clipboard, so
				// the user sees the copy-first message instead of an exception.
				clipBoardTxt = Clipboard.GetText();
			}
			catch
			{
			}
			if (!string.IsNullOrEmpty(clipBoardTxt))
			{
				this.txtAuthCode.Text = clipBoardTxt;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			string token = string.Empty;
			string userName = string.Empty;
			string refresh_token = string.Empty;
			bool needOrder = false;
			DateTime expires_in = DateTime.MinValue;
			string refreshToken = string.Empty;
			DateTime re_expires_in = DateTime.MinValue;
			if (txtAcount.Text.Trim().Length <= 0)
			{
				XtraMessageBox.Show("请先输入蘑菇街网店帐号");
				return;
			}
			// Checked before BaseCheck, because BaseCheck replaces the text box contents with the
			// token and the code= marker would be gone afterwards.
			bool isUrl = this.txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;
			bool ok = BaseCheck(out token, out userName, out needOrder, out expires_in, out refreshToken, out re_expires_in);
			if (!ok)
				return;
			this.ViewEntity.ShopName = txtShopName.Text.Trim();
			this.ViewEntity.Acount = txtAcount.Text.Trim();
			this.ViewEntity.AuthCode = token;
			this.ViewEntity.SysId = 20;
			this.ViewEntity.SsUserName = txt_renrafenUserName.Text;
			this.ViewEntity.SsPwd = txt_renrafenPwd.Text;
			// Expiry data and the refresh token exist only when a code was exchanged here. A
			// pasted raw token is saved with HasExpiryInfo false. Remark holds the refresh token,
			// R2_expires_in the access expiry and W2_expires_in the refresh expiry.
			if (isUrl)
			{
				this.ViewEntity.Remark = refreshToken;
				this.ViewEntity.R2_expires_in = expires_in;
				this.ViewEntity.W2_expires_in = re_expires_in;
				this.ViewEntity.HasExpiryInfo = true;
			}
			else
			{
				this.ViewEntity.HasExpiryInfo = false;
			}
			ShopViewEntity viewEntity = this.ViewEntity;
			this.Presenter.OnSave(viewEntity);
			return;
		}

		/// <summary>
		/// 对店铺配置数据进行必要的有效性检查
		/// </summary>
		private bool BaseCheck(out string token, out string userName, out bool needOrder, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in)
		{
			bool ok = true;
			token = string.Empty;
			userName = string.Empty;
			needOrder = false;
			expires_in = DateTime.MinValue;
			refresh_token = string.Empty;
			re_expires_in = DateTime.MinValue;

			string accessToken = txtAuthCode.Text.Trim();
			if (string.IsNullOrEmpty(accessToken))
			{
				XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");
				return false;
			}
			string code = string.Empty;
			// Text without code= is accepted as a ready token, with no network call.
			if (accessToken.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
			{
				token = accessToken;
				return ok;
			}
			else
			{
				int pos = accessToken.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
				// Takes everything after code= up to the next &, e.g. "...?code=abc&state=x" gives
				// "abc". With no following &, the rest of the string is used.
				code = accessToken.Substring(pos + 5);
				int endPos = code.IndexOf("&");
				if (endPos > 0)
				{
					code = code.Substring(0, endPos);
				}

				DateTime expires = DateTime.MinValue;
				string errMsg = string.Empty;
				string refresh = string.Empty;
				string state = string.Empty;
				pos = accessToken.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
				if (pos >= 0)
				{
					state = accessToken.Substring(pos + 6);
					endPos = state.IndexOf("&");
					if (endPos > 0)
					{
						state = state.Substring(0, endPos);
					}
				}

				string response = string.Empty;
				// The response out parameter receives GetAcessToken's errMsg.
				GetAcessToken(code, out userName, out token, out needOrder, out response, out expires_in, out refresh_token, out re_expires_in);
				// An empty token means the exchange failed. Every failure path clears the text
				// box, so the next attempt starts from a new paste.
				if (string.IsNullOrEmpty(token))
				{
					//获取授权失败
					if (needOrder)
					{
						txtAuthCode.Text = string.Empty;
						XtraMessageBox.Show("授权码错误");
						return false;
					}
					txtAuthCode.Text = string.Empty;
					if (!string.IsNullOrEmpty(response) && !string.IsNullOrEmpty(response) && response.IndexOf("请联系主账号添加权限") >= 0)
					{
						XtraMessageBox.Show(response + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
						string url = AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
						UrlUtil.OpenUrlUseDefaultBrowser(url);
						return false;
					}
					XtraMessageBox.Show("授权码不正确或已过期！" + Environment.NewLine + "请重新获取授权码");
					// Reopens the authorize page so the user can copy a fresh code straight away.
					string strUrl = GetRedirectUrl();
					UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
					return false;
				}
				else
				{
					// Writing the token back means a later save of the same dialog takes the
					// raw-token path and does not exchange the spent code again.
					txtAuthCode.Text = token;
				}
				return ok;
			}
		}

		private void GetAcessToken(string code, out string userName, out string token, out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in)
		{
			userName = string.Empty;
			token = string.Empty;
			needOrder = false;
			errMsg = string.Empty;
			re_expires_in = DateTime.MinValue;
			expires_in = DateTime.MinValue;
			refresh_token = string.Empty;
			string app_key = PELBETECAppInfo.PELBETECAppKey;
			string app_secret = PELBETECAppInfo.PELBETECAppSecret;

			string redirect_uri = "http://auth.vendor.example/pelbetec.aspx";

			string geturl = "https://oauth.mogujie.com/token";
			geturl = UrlUtil.AddParmToUrl(geturl, "app_key", app_key);
			geturl = UrlUtil.AddParmToUrl(geturl, "app_secret", app_secret);
			geturl = UrlUtil.AddParmToUrl(geturl, "code", code);
			geturl = UrlUtil.AddParmToUrl(geturl, "redirect_uri", redirect_uri);
			geturl = UrlUtil.AddParmToUrl(geturl, "grant_type", "authorization_code");
			// Counts extra passes of the outer loop. The test runs while no response was received
			// and errorCount++ <= 3, so the values 0 to 3 allow up to five passes in all.
			int errorCount = 0;
			HttpWebRequest request = null;
			WebResponse rsp = null;
			Stream stm = null;
			StreamReader srIn = null;
			do
			{
				request = null;
				rsp = null;
				stm = null;
				srIn = null;
				try
				{
					string strRslt = string.Empty;
					// Up to three POSTs per pass, with a one-second pause after each response that
					// is empty or contains the busy text.
					for (int tryCount = 1; tryCount <= 3; tryCount++)
					{
						// Whatever follows the endpoint prefix in geturl (the parameters added
						// above) is sent as the ASCII form body of the POST.
						byte[] bs = System.Text.Encoding.ASCII.GetBytes(geturl.Replace("https://oauth.mogujie.com/token?", ""));
						request = (HttpWebRequest)HttpWebRequest.Create("https://oauth.mogujie.com/token");
						// 将 Method 属性设置为 POST.
						request.Method = "POST";
						// 将 ContentType 设置为 application/x-www-form-urlencoded.
						request.ContentType = "application/x-www-form-urlencoded";
						// 将内容长度设置为 postData 的长度.
						request.ContentLength = bs.Length;
						// 获取数据流，并将该数据写入数据流,然后将 postData 作为 POST.
						using (Stream reqStream = request.GetRequestStream())
						{
							reqStream.Write(bs, 0, bs.Length);
						}

						using (WebResponse rspTemp = request.GetResponse())
						{
							// Keeping any response, even a busy one, sets rsp non-null, which
							// stops the outer loop after this pass.
							rsp = rspTemp;
							srIn = new StreamReader(rspTemp.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));
							strRslt = srIn.ReadToEnd();
						}

						//蘑菇街的接口在调用过于频繁的时候（尤其当前蘑菇街的接口 刚恢复的时候） 很可能返回 请稍等系统繁忙  之类的信息
						if (!string.IsNullOrEmpty(strRslt) && strRslt.IndexOf("请稍等系统繁忙") < 0)
						{
							//正确的返回
							break;
						}
						else
						{
							//防止使用 线程池的时候 并发量放特别大，进而再次被蘑菇街锁定，则进行重试。如果重试了许多次之后 还是返回 请稍等系统繁忙，那就说明可以提交了，一般第二次 第三次就正常了
                            //不进行沉睡也没问题。为了安全起见 适当进行了等待   
							System.Threading.Thread.Sleep(1000);
						}
					}
					if (!string.IsNullOrEmpty(strRslt))
					{
						JObject ob = (JObject)JsonConvert.DeserializeObject(strRslt);
						JValue statusV = (JValue)ob["statusCode"];
						if (statusV != null)
						{
							string msg = DataConvert.ToString(statusV.Value);
							// A statusCode present with any other value marks the code as rejected
							// and leaves the outer loop at once, with the token still empty.
							if (msg != "0000000")
							{
								needOrder = true;
								break;
							}
						}
						JValue tokenV = (JValue)ob["access_token"];
						if (tokenV != null)
						{
							token = DataConvert.ToString(tokenV.Value);
						}
						JValue userNameV = (JValue)ob["userId"];
						if (userNameV != null)
						{
							userName = DataConvert.ToString(userNameV.Value);
						}
						JValue re_expires_inStr = (JValue)ob["refresh_expires_in"];
						if (re_expires_inStr != null)
						{
							// Both expiry fields go through StampToDateTime. A non-numeric value
							// makes long.Parse throw; the catch below logs it, and the fields not
							// yet read keep their defaults.
							re_expires_in = StampToDateTime(DataConvert.ToString(re_expires_inStr.Value));
						}
						JValue expires_inStr = (JValue)ob["access_expires_in"];
						if (expires_inStr != null)
						{
							expires_in = StampToDateTime(DataConvert.ToString(expires_inStr.Value));
						}
						JValue refresh_tokenV = (JValue)ob["refresh_token"];
						if (refresh_tokenV != null)
						{
							refresh_token = DataConvert.ToString(refresh_tokenV.Value);
						}
					}
				}
				catch (Exception ex)
				{
					// Errors from the request, the JSON parse or the casts are logged, not
					// rethrown. If no response had been received yet, rsp is still null and the
					// outer loop tries again.
					Log.WriteLog(ex);
				}
				finally
				{
					if (srIn != null)
					{
						srIn.Close();
						srIn.Dispose();
					}
					if (stm != null)
					{
						stm.Close();
						stm.Dispose();
					}
					if (rsp != null)
					{
						rsp.Close();
					}
				}
			} while (rsp == null && (errorCount++) <= 3);
		}
		#endregion

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void txtAcount_EditValueChanged(object sender, EventArgs e)
		{
			string acount = txtAcount.Text.Trim();
			// The shop name follows the account while it is empty or differs from it by one
			// trailing character, ignoring case. Example: name "ab", account becomes "abc", so the
			// name becomes "abc". A name the user typed differently, such as "My Shop", is left
			// alone.
			if (txtShopName.Text.Trim().Length <= 0 || ((acount.IndexOf(txtShopName.Text.Trim(), StringComparison.OrdinalIgnoreCase) == 0
				&& txtShopName.Text.Trim().Length + 1 == acount.Length) || (txtShopName.Text.Trim().IndexOf(acount, StringComparison.OrdinalIgnoreCase) == 0
				&& txtShopName.Text.Trim().Length == acount.Length + 1)))
			{
				txtShopName.Text = acount;
			}
		}

		private void lnkGetAuthCodeHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string url = "http://www.shophelper.example/Help.aspx";
			UrlUtil.OpenUrlUseDefaultBrowser(url);
		}

		private void btn_regist_Click(object sender, EventArgs e)
		{
			string url = "http://www.vendor.example/Reg.aspx";
			UrlUtil.OpenUrlUseDefaultBrowser(url);
		}

		private void btn_getSecretBack_Click(object sender, EventArgs e)
		{
			string url = "http://www.vendor.example/RegPsw.aspx";
			UrlUtil.OpenUrlUseDefaultBrowser(url);
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string url = "http://www.vendor.example/services/Service.aspx?id=37";
			UrlUtil.OpenUrlUseDefaultBrowser(url);
		}

		/// <summary>
		/// STAMP格式转换成时间 
		/// </summary>
		private DateTime StampToDateTime(string timeStamp)
		{
			// Converts the epoch to local time, so results are local times, not UTC.
			DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
			// Appending seven zeros multiplies seconds by 10,000,000, giving 100-nanosecond ticks.
			// Example: "60" becomes 600000000 ticks, so the result is one minute after the local
			// epoch.
			long lTime = long.Parse(timeStamp + "0000000");
			TimeSpan toNow = new TimeSpan(lTime);
			return dateTimeStart.Add(toNow);
		}
		#endregion
	}
}
