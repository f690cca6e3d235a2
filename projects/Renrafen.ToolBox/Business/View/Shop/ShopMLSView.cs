/*
 * A modal dialog collects a shop account, a shop name, an authorization code or token, and a
 * username and password, then passes a ShopViewEntity to the presenter to save. A caller opens it
 * through ShowViewForAddShop or ShowViewForEditShop, which fill the editors, bind the entity to
 * them and block on ShowDialog. The presenter then answers with OnSaveSuc or OnSaveFail. On save,
 * BaseCheck either accepts the pasted text as a ready token or, when the text contains "code=",
 * extracts the code, and GetAcessToken exchanges it by HTTPS POST with the shop platform's OAuth
 * service for access and refresh tokens and their expiry times. The remaining handlers read the
 * clipboard or open web pages in the default browser.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IView.Shop;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Business.View.Shop
{
	/// <summary>
	/// 美丽说店铺配置
	/// </summary>
	internal class ShopMLSView :DevExpress.XtraEditors.XtraForm,IShopMLSView,Renrafen.ToolBox.Common.IViewBase
	{
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.SimpleButton btnOrder;
		private DevExpress.XtraEditors.SimpleButton btnSave;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton btnPaste;
		private System.Windows.Forms.TextBox txtAuthCode;
		private DevExpress.XtraEditors.SimpleButton btnGetAuthCode;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.PictureEdit pictureEdit1;
		private System.Windows.Forms.LinkLabel lnkGetAuthCodeHelp;
		private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
		private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
		private DevExpress.XtraEditors.TextEdit txtAcount;
		private DevExpress.XtraEditors.TextEdit txtShopName;
		private DevExpress.XtraEditors.LabelControl label1;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private DevExpress.XtraEditors.SimpleButton btn_getSecretBack;
		private DevExpress.XtraEditors.SimpleButton btn_regist;
		private DevExpress.XtraEditors.TextEdit txt_renrafenPwd;
		private DevExpress.XtraEditors.TextEdit txt_renrafenUserName;
		private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel11;
		private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel10;
		private DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private System.Windows.Forms.LinkLabel linkLabel2;
		private System.ComponentModel.IContainer components = null;

		#region "基本方法"
		/// <summary>
		/// Backing field for ViewEntity; null means no entity has been created yet for the current
		/// dialog session.
		/// </summary>
		private Renrafen.ToolBox.ViewEntity.ShopViewEntity _viewEntity = null;

		public ShopMLSView()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			this.Icon=Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
		}

		/// <summary>
		/// The presenter calls this after a successful save; the OK DialogResult is what makes
		/// ShowViewForAddShop and ShowViewForEditShop return true once ShowDialog unblocks.
		/// </summary>
		public void OnSaveSuc()
		{
			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The presenter calls this when saving fails; a null argument is ignored, otherwise the
		/// error info is shown through ErrInfoShow using the dialog's own ViewEntity.
		/// </summary>
		public void OnSaveFail(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
		{
			if(viewEntity==null)
			{
				return;
			}

			Renrafen.ToolBox.Common.ErrInfoShow.ShowError(this.ViewEntity);
		}

		/// <summary>
		/// Blanks every editor and enables the account box, then clears ViewEntity so the next read
		/// of the property creates and binds a fresh entity. It returns true only when OnSaveSuc
		/// set DialogResult to OK; Cancel or the close box give false.
		/// </summary>
		public bool ShowViewForAddShop()
		{
			this.txtAcount.Enabled=true;
			this.txtAcount.Text="";
			this.txtShopName.Text="";
			this.txtAuthCode.Text="";
            this.txt_renrafenUserName.Text = "";
            this.txt_renrafenPwd.Text = "";

			this.ViewEntity=null;

            this.lblAuthcodeInfo.Visible = false;

			this.ShowDialog();
			
			if(this.DialogResult==DialogResult.OK)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The account box is disabled here, so the account cannot change while editing. viewEntity
		/// must not be null, because its members are read before any check. The red
		/// authorization-code notice is shown only when the stored AuthCode is null or empty.
		/// </summary>
		public bool ShowViewForEditShop(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
		{
			this.txtAcount.Enabled=false;
			this.txtAcount.Text=viewEntity.Acount;
			this.txtShopName.Text=viewEntity.ShopName;
			this.txtAuthCode.Text=viewEntity.AuthCode;
            this.txt_renrafenUserName.Text = viewEntity.SsUserName;
            this.txt_renrafenPwd.Text =viewEntity.SsPwd;

			this.ViewEntity=viewEntity;

            //当AuthCode为空时，显示授权码为空
            if (string.IsNullOrEmpty(viewEntity.AuthCode))
            {
                this.lblAuthcodeInfo.Visible = true;
            }
            else
            {
                this.lblAuthcodeInfo.Visible = false;
            }

			this.ShowDialog();
			
			if(this.DialogResult==DialogResult.OK)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// This must be set before the user saves, because btnSave_Click calls Presenter.OnSave
		/// without a null check.
		/// </summary>
		public IShopMLSPresenter Presenter{set;get;}

		
		/// <summary>
		/// Passes Acount, ShopName and AuthCode, each with its editor, to
		/// RelativePropertyToControl. The username and password editors are not passed, which is
		/// why btnSave_Click copies those two values by hand. A null entity is ignored, so setting
		/// ViewEntity to null is allowed.
		/// </summary>
		private void RegisterCtlToShopViewEntity(Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity)
		{
			if(viewEntity==null)
			{
				return;
			}

			viewEntity.RelativePropertyToControl("Acount",this.txtAcount);
			viewEntity.RelativePropertyToControl("ShopName",this.txtShopName);
			viewEntity.RelativePropertyToControl("AuthCode",this.txtAuthCode);
			
		}

		/// <summary>
		/// Setting the property binds the new entity to the editors. Reading it while the backing
		/// field is null creates and binds an empty entity, so a read never returns null.
		/// </summary>
		private ToolBox.ViewEntity.ShopViewEntity ViewEntity
		{
			set
			{
				_viewEntity=value;
				RegisterCtlToShopViewEntity(_viewEntity);
			}
			get
			{
				if(_viewEntity==null)
				{
					_viewEntity=new ToolBox.ViewEntity.ShopViewEntity();
					RegisterCtlToShopViewEntity(_viewEntity);
				}

				return _viewEntity;
			}
			
		}


		#endregion

		#region 事件处理

		private void btnOrder_Click(object sender, System.EventArgs e)
		{
            string strOrderUrl = "https://shop.meilishuo.com/application/appinfo/?id=1027";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(strOrderUrl);
		}

		/// <summary>
		/// Builds the authorize URL with response_type=code, the cached app key and a redirect URI.
		/// GetAcessToken sends the same redirect URI, and OAuth 2.0 requires the token request to
		/// repeat the one used here.
		/// </summary>
		public string GetRedirectUrl()
		{
			//end point url
			string redirectUri = "http://auth.vendor.example/mls.aspx";

			string url = "https://oauth.meilishuo.com/authorize?response_type=" +
				"code&app_key=" + Renrafen.ToolBox.Service.Cache.MLSAppInfo.MLSAppKey + 
				"&redirect_uri=" + redirectUri ;

			return url;
		}
		
		/// <summary>
		/// Sends the user to the authorize page. The text pasted back may be the whole redirect
		/// address, because BaseCheck searches it for "code=" and "state=".
		/// </summary>
		private void btnGetAuthCode_Click(object sender, System.EventArgs e)
		{
			string url=GetRedirectUrl();

			Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
		}

		/// <summary>
		/// Clears the box first, so a failed or empty clipboard read leaves it blank instead of
		/// holding old text.
		/// </summary>
		private void btnPaste_Click(object sender, System.EventArgs e)
		{
			this.txtAuthCode.Text="";
			string cbStr=null;
			// Reading the clipboard can throw, for example while another process holds it; any
			// exception is swallowed and handled like an empty clipboard.
			try
			{
				cbStr= System.Windows.Forms.Clipboard.GetText();
			}
			catch
			{
			}

			if(!string.IsNullOrEmpty(cbStr))
			{
				this.txtAuthCode.Text= cbStr;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("剪切板中无数据。您需要先在网页中复制授权码，再单击本按钮");
			}
		}

		/// <summary>
		/// Checks the account, turns the auth text into a token through BaseCheck, copies all
		/// fields into ViewEntity and hands it to the presenter.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
            string authCode = string.Empty;
            string userName = string.Empty;
            string storeId = string.Empty;
            bool needOrder = false;
            DateTime expires_in = DateTime.MinValue;
            string refresh_token = string.Empty;
            DateTime re_expires_in = DateTime.MinValue;

			if(this.txtAcount.Text.Trim().Length<=0)
			{
				XtraMessageBox.Show("请先输入美丽说网店帐号");
				return;
			}

            // This must be computed before BaseCheck, because on success BaseCheck replaces
            // txtAuthCode with the access token, which no longer contains "code=". True means a
            // code exchange ran and expiry data exists.
            bool isSecond = this.txtAuthCode.Text.Trim().IndexOf("code=", StringComparison.OrdinalIgnoreCase) >= 0;

            bool check = BaseCheck(out authCode, out userName, out needOrder, out expires_in, out refresh_token, out re_expires_in);

			if(!check)
			{
				return ;
			}
  
			this.ViewEntity.ShopName=this.txtShopName.Text.Trim();
			this.ViewEntity.Acount=this.txtAcount.Text.Trim();
			this.ViewEntity.AuthCode=authCode;
			// Each save from this dialog sets the same system id.
			this.ViewEntity.SysId=15;

            //易掌柜账号密码
            this.ViewEntity.SsUserName = this.txt_renrafenUserName.Text;
            this.ViewEntity.SsPwd = this.txt_renrafenPwd.Text;

            // Only a code exchange gives a refresh token and expiry times, and the refresh token
            // is kept in Remark. A directly pasted token saves with HasExpiryInfo false and leaves
            // the entity's expiry fields untouched.
            if (isSecond)
            {
                this.ViewEntity.Remark = refresh_token;
                this.ViewEntity.R2_expires_in = expires_in;
                this.ViewEntity.W2_expires_in = re_expires_in;
                this.ViewEntity.HasExpiryInfo = true;
            }
            else
            {
                this.ViewEntity.HasExpiryInfo = false;
            }

			Renrafen.ToolBox.ViewEntity.ShopViewEntity viewEntity=this.ViewEntity;

            Presenter.OnSave(viewEntity);
		}

        /// <summary>
        /// Shows a message and returns false when the text is empty or the exchange fails. It
        /// returns true with token set either to the pasted text, when it has no "code=", or to the
        /// exchanged access token. As a side effect, txtAuthCode is cleared on failure and replaced
        /// by the token on success.
        /// </summary>
        private bool BaseCheck(out string token,out string userName, out bool needOrder, out DateTime expires_in,out string refresh_token,out DateTime re_expires_in)
        {
            bool result = true;

            token = string.Empty;
            userName = string.Empty;
            needOrder = false;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            re_expires_in = DateTime.MinValue;

            string authCode = this.txtAuthCode.Text.Trim();

            
            #region "基本性检查"

            if (string.IsNullOrEmpty(authCode))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("还未完成店铺授权。请先获取并输入授权验证码（即执行界面上的第1，2，3步）");

                return false;
            }

            #endregion "基本性检查"


            //如果不是code，则默认是tocken
            if (authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase) < 0)
            {
                token = authCode;
                return result;
            }

            //先解析出code
            int k = authCode.IndexOf("code=", StringComparison.OrdinalIgnoreCase);
            // Example: for "x?code=ab12&state=s1", k points at "code=", skipping its 5 characters
            // leaves "ab12&state=s1", and cutting at the '&' at index 4 leaves "ab12". Without an
            // '&', the rest of the text is the code.
            String code = authCode.Substring(k + 5);//拿到code
            int l = code.IndexOf("&");
            if (l > 0)
            {
                code = code.Substring(0, l);
            }


            //取出state
            DateTime endExpireTime = DateTime.MinValue;
            string expireInRefresh = string.Empty;

            string endRefreshToken = string.Empty;
            string realityState = string.Empty;//真是返回的状态码


            // The state value is cut the same way, skipping the 6 characters of "state=".
            k = authCode.IndexOf("state=", StringComparison.OrdinalIgnoreCase);
            if (k >= 0)
            {
                realityState = authCode.Substring(k + 6);//拿到state

                l = realityState.IndexOf("&");
                if (l > 0)
                {
                    realityState = realityState.Substring(0, l);
                }
            }

            //如果传入的是授权码，则使用code获取token
            string strRes = string.Empty;
            GetAcessToken(code, out userName, out token, out needOrder, out strRes, out expires_in, out refresh_token, out re_expires_in);

            // An empty token means the exchange failed. When needOrder is set (a non-success
            // statusCode), the configured order page opens; otherwise the user is told the code is
            // wrong or expired and the authorize page opens again. Either path ends in false.
            if (string.IsNullOrEmpty(token))
            {
                if (needOrder)
                {
                    this.txtAuthCode.Text = string.Empty;
                    //需要订购
                    XtraMessageBox.Show("您还未在美丽说服务市场订购易掌柜！" + Environment.NewLine + "请先订购易掌柜美丽说版本");

                    string strUrl = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "OrderUrl");

                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(strUrl);
                }
                else
                {
                    this.txtAuthCode.Text = string.Empty;
                    if (!string.IsNullOrEmpty(strRes))
                    {
                        if (!string.IsNullOrEmpty(strRes))
                        {
                            if (strRes.IndexOf("请联系主账号添加权限") >= 0)
                            {
                                DevExpress.XtraEditors.XtraMessageBox.Show(strRes + ",请查看帮助，并根据打开的帮助给该子帐号进行授权");
                                string strUrl = Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Suning", "SetChildAccountHelp");
                                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(strUrl);

                                return false;
                            }
                        }
                    }
                    DevExpress.XtraEditors.XtraMessageBox.Show("授权码不正确或已过期！" + System.Environment.NewLine + "请重新获取授权码");

                    //错误需要重新获取授权码
                    string url = GetRedirectUrl();
                    Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                }

                return false;
            }
            else
            {
                // The box now holds the token, so a later save takes the plain-token path in
                // BaseCheck without a second exchange.
                this.txtAuthCode.Text = token;
                return result;
            }
        }

        /// <summary>
        /// Outputs start empty or DateTime.MinValue and keep those values when no usable answer
        /// arrives. The parameters are assembled with AddParmToUrl into a query URL, whose query
        /// part is later sent as the POST body.
        /// </summary>
        private void GetAcessToken(string code, out string userName, out string token,out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token, out DateTime re_expires_in)
        {
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;

            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;

            string appKey = Renrafen.ToolBox.Service.Cache.MLSAppInfo.MLSAppKey;
            string secret = Renrafen.ToolBox.Service.Cache.MLSAppInfo.MLSAppSecret;

            string urlEndRedirectUri = "http://auth.vendor.example/mls.aspx";
            string url3 = "https://oauth.meilishuo.com/token";

            url3 = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url3, "app_key", appKey);
            url3 = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url3, "app_secret", secret);
            url3 = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url3, "code", code);
            url3 = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url3, "redirect_uri", urlEndRedirectUri);
            url3 = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(url3, "grant_type", "authorization_code");

            int failTime = 0;


            HttpWebRequest httpRequest = null;
            System.Net.WebResponse httpRes = null;
            Stream receiveStream = null;
            StreamReader readStream = null;


            // The outer loop repeats only while no response object was obtained, that is, when an
            // exception came before GetResponse returned. failTime goes 1, 2, 3, so at most four
            // passes run in total.
            do
            {
                httpRequest = null;
                httpRes = null;
                receiveStream = null;
                readStream = null;
                try
                {

                    string strResult = string.Empty;
                    //系统繁忙时最多请求3次，每次间隔1秒
                    for (int i = 1; i <= 3; i++)
                    {
                        // The body is the text after the endpoint and '?', so it depends on
                        // AddParmToUrl having placed the first parameter after a '?'.
                        // ContentLength comes from this array and must equal the bytes written
                        // below.
                        byte[] sData = System.Text.Encoding.ASCII.GetBytes(url3.Replace("https://oauth.meilishuo.com/token?", ""));
                        httpRequest = (HttpWebRequest)WebRequest.Create("https://oauth.meilishuo.com/token");
                        httpRequest.Method = "POST";
                        httpRequest.ContentType = "application/x-www-form-urlencoded";

                        httpRequest.ContentLength = sData.Length;
                        using (Stream newStream = httpRequest.GetRequestStream())
                        {
                            newStream.Write(sData, 0, sData.Length);
                        }

                        //得到服务器的响应数据
                        //包括响应状态等等
                        //如果响应状态不是200，则是错误格式，应该进入错误处理状态
                        using (WebResponse httpResponse = httpRequest.GetResponse())
                        {
                            httpRes = httpResponse;
                            // The whole body is read as UTF-8 before the using block disposes the
                            // response. httpRes keeps the reference so the outer loop can tell
                            // that a response arrived.
                            readStream = new StreamReader(httpResponse.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                            strResult = readStream.ReadToEnd();
                        }

                        if (!string.IsNullOrEmpty(strResult))
                        {
                            if (strResult.IndexOf("请稍等系统繁忙") >= 0)
                            {
                                //继续访问
                            }
                            else
                            {
                                //退出循环
                                break;
                            }
                        }

                        System.Threading.Thread.Sleep(1000);
                    }

                    if (!string.IsNullOrEmpty(strResult))
                    {
                        // A body that is not a JSON object makes the parse or the cast throw. The
                        // catch logs it, and because httpRes is already set, no outer retry
                        // follows.
                        Newtonsoft.Json.Linq.JObject strobj = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(strResult);
                        //返回授权信息
                        Newtonsoft.Json.Linq.JValue tempNickName = (Newtonsoft.Json.Linq.JValue)strobj["statusCode"];

                        // Any statusCode other than "0000000" sets needOrder, and break leaves the
                        // outer do-while, so no tokens are read. A body without statusCode goes
                        // straight on to the token fields.
                        if (tempNickName != null && Renrafen.CommonUtil.DataConvert.ToString(tempNickName.Value) != "0000000")
                        {
                            needOrder = true;
                            break;
                        }

                        Newtonsoft.Json.Linq.JValue tempToken = (Newtonsoft.Json.Linq.JValue)strobj["access_token"];
                        if (tempToken != null) token = Renrafen.CommonUtil.DataConvert.ToString(tempToken.Value);

                        Newtonsoft.Json.Linq.JValue tempUserId = (Newtonsoft.Json.Linq.JValue)strobj["userId"];
                        if (tempUserId != null) userName = Renrafen.CommonUtil.DataConvert.ToString(tempUserId.Value);

                        Newtonsoft.Json.Linq.JValue tempReExpiresIn = (Newtonsoft.Json.Linq.JValue)strobj["refresh_expires_in"];
                        // The expiry values are read as Unix-epoch seconds and become local times
                        // through StampToDateTime.
                        if (tempReExpiresIn != null) re_expires_in = StampToDateTime(Renrafen.CommonUtil.DataConvert.ToString(tempReExpiresIn.Value));

                        Newtonsoft.Json.Linq.JValue tempExpiresIn = (Newtonsoft.Json.Linq.JValue)strobj["access_expires_in"];
                        if (tempExpiresIn != null) expires_in = StampToDateTime(Renrafen.CommonUtil.DataConvert.ToString(tempExpiresIn.Value));

                        Newtonsoft.Json.Linq.JValue tempReToken = (Newtonsoft.Json.Linq.JValue)strobj["refresh_token"];
                        if (tempReToken != null) refresh_token = Renrafen.CommonUtil.DataConvert.ToString(tempReToken.Value);
                    }
                }

                catch (Exception err)
                {
                    Renrafen.CommonUtil.Log.WriteLog(err);
                }
                finally
                {
                    // Runs on every pass, also when break leaves the loop.
                    if (readStream != null)
                    {
                        readStream.Close();
                        readStream.Dispose();
                    }
                    if (receiveStream != null)
                    {
                        receiveStream.Close();
                        receiveStream.Dispose();
                    }


                    if (httpRes != null)
                    {
                        httpRes.Close();
                    }
                }
            }
            while (httpRes == null && ++failTime <= 3);
        }


		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Keeps the shop name following the account while they differ by one trailing character.
		/// Example: name "abc", account typed to "abcd" starts with "abc" and is one longer, so the
		/// name becomes "abcd". Deleting back to "ab" matches the second test and sets the name to
		/// "ab". &amp;&amp; binds tighter than ||, so each pair is tested as a unit, and nothing is
		/// copied while the name is empty.
		/// </summary>
		private void txtAcount_EditValueChanged(object sender, System.EventArgs e)
		{
			string s=this.txtAcount.Text.Trim();
			if(this.txtShopName.Text.Trim().Length>0)
			{
				if(s.IndexOf(this.txtShopName.Text.Trim(),StringComparison.OrdinalIgnoreCase)==0 &&
					this.txtShopName.Text.Trim().Length+1==s.Length ||
					(this.txtShopName.Text.Trim().IndexOf(s,StringComparison.OrdinalIgnoreCase)==0 &&
					this.txtShopName.Text.Trim().Length==s.Length+1))
				{
					this.txtShopName.Text=s;
				}
			}
		}

		/// <summary>
		/// Opens the help page for getting the authorization code.
		/// </summary>
		private void lnkGetAuthCodeHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string Url = "http://www.product.example/Help.aspx";

			Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(Url);
		}

		/// <summary>
		/// Opens the account registration page.
		/// </summary>
		private void btn_regist_Click(object sender, EventArgs e)
		{
			string Url = "http://www.vendor.example/Reg.aspx";
			Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(Url);
		}

		/// <summary>
		/// Opens the password recovery page.
		/// </summary>
		private void btn_getSecretBack_Click(object sender, EventArgs e)
		{
			string Url = "http://www.vendor.example/RegPsw.aspx";
			Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(Url);
		}

		/// <summary>
		/// Opens the page for ordering the service.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string Url = "http://www.vendor.example/services/Service.aspx?id=31";
			Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(Url);
		}



		#endregion

		#region 

		/// <summary>
		/// 获取时间戳字符串
		/// </summary>
		private string GetTimeStamp(DateTime time)
		{
			// Seconds since 1970-01-01 with no time-zone conversion, so the DateTime passed in
			// decides what the number means. Example: 1970-01-01 00:01:40 gives "100", and
			// fractional seconds are rounded by Convert.ToInt64.
			return Convert.ToInt64((time - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
		}

		/// <summary>
		/// 将指定时间戳转换为日期时间
		/// </summary>
		/// <param name="timeStamp">字符串型的时间戳</param>
		/// <returns>日期时间</returns>
		private DateTime StampToDateTime(String timeStamp)
		{
			// The epoch is converted to local time first, so the results are local wall-clock
			// times.
			DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); // 当地时区

			// Appending seven zeros multiplies the seconds by 10,000,000, which gives 100 ns
			// ticks: "90" becomes 900000000 ticks, 90 seconds after the local epoch. A non-numeric
			// string makes long.Parse throw.
			long lTime = long.Parse(timeStamp + "0000000");
			TimeSpan toNow = new TimeSpan(lTime);

			return dateTimeStart.Add(toNow);
		}


		#endregion

        /// <summary>
        /// Opens the merchant back office in the browser.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //打开商家后台
            string url = "http://xd.meilishuo.com";
            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

		/// <summary>
		/// InitializeComponent never assigns components, so the null check skips it and
		/// base.Dispose does the disposal work.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Designer layout: it creates and places the controls, wires the Click, LinkClicked and
		/// EditValueChanged handlers above, and masks the multiline txtAuthCode and the password
		/// box with '*'.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOrder = new DevExpress.XtraEditors.SimpleButton();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.label4 = new System.Windows.Forms.Label();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
			this.txtAuthCode = new System.Windows.Forms.TextBox();
			this.btnGetAuthCode = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.btn_getSecretBack = new DevExpress.XtraEditors.SimpleButton();
			this.btn_regist = new DevExpress.XtraEditors.SimpleButton();
			this.lnkGetAuthCodeHelp = new System.Windows.Forms.LinkLabel();
			this.txt_renrafenPwd = new DevExpress.XtraEditors.TextEdit();
			this.txt_renrafenUserName = new DevExpress.XtraEditors.TextEdit();
			this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
			this.txtAcount = new DevExpress.XtraEditors.TextEdit();
			this.txtShopName = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new DevExpress.XtraEditors.LabelControl();
			this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.renrafenLabel11 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.renrafenLabel10 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(88, 308);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(102, 14);
			this.label3.TabIndex = 58;
			this.label3.Text = "3.复制后，请单击";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(307, 238);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(102, 14);
			this.label2.TabIndex = 57;
			this.label2.Text = "2.已订购用户，请";
			// 
			// btnOrder
			// 
			this.btnOrder.Location = new System.Drawing.Point(310, 203);
			this.btnOrder.Name = "btnOrder";
			this.btnOrder.Size = new System.Drawing.Size(108, 23);
			this.btnOrder.TabIndex = 4;
			this.btnOrder.Text = "免费订购易掌柜";
			this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(277, 343);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 12;
			this.btnSave.Text = "保存";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(307, 181);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(102, 14);
			this.label4.TabIndex = 55;
			this.label4.Text = "1.首次配置，请先";
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(309, 16);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(96, 14);
			this.labelControl1.TabIndex = 54;
			this.labelControl1.Text = "输入美丽说店帐号";
			// 
			// btnPaste
			// 
			this.btnPaste.Location = new System.Drawing.Point(196, 304);
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.Size = new System.Drawing.Size(108, 23);
			this.btnPaste.TabIndex = 7;
			this.btnPaste.Text = "粘贴授权码";
			this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
			// 
			// txtAuthCode
			// 
			this.txtAuthCode.Location = new System.Drawing.Point(84, 178);
			this.txtAuthCode.Multiline = true;
			this.txtAuthCode.Name = "txtAuthCode";
			this.txtAuthCode.PasswordChar = '*';
			this.txtAuthCode.Size = new System.Drawing.Size(212, 120);
			this.txtAuthCode.TabIndex = 3;
			// 
			// btnGetAuthCode
			// 
			this.btnGetAuthCode.Location = new System.Drawing.Point(310, 256);
			this.btnGetAuthCode.Name = "btnGetAuthCode";
			this.btnGetAuthCode.Size = new System.Drawing.Size(108, 23);
			this.btnGetAuthCode.TabIndex = 5;
			this.btnGetAuthCode.Text = "获取并复制授权码";
			this.btnGetAuthCode.Click += new System.EventHandler(this.btnGetAuthCode_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(363, 342);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "取消";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.groupBox1.Controls.Add(this.linkLabel2);
			this.groupBox1.Controls.Add(this.labelControl2);
			this.groupBox1.Controls.Add(this.linkLabel1);
			this.groupBox1.Controls.Add(this.btn_getSecretBack);
			this.groupBox1.Controls.Add(this.btn_regist);
			this.groupBox1.Controls.Add(this.txtAuthCode);
			this.groupBox1.Controls.Add(this.lnkGetAuthCodeHelp);
			this.groupBox1.Controls.Add(this.txt_renrafenPwd);
			this.groupBox1.Controls.Add(this.renrafenLabel3);
			this.groupBox1.Controls.Add(this.txt_renrafenUserName);
			this.groupBox1.Controls.Add(this.btnGetAuthCode);
			this.groupBox1.Controls.Add(this.renrafenLabel11);
			this.groupBox1.Controls.Add(this.btnPaste);
			this.groupBox1.Controls.Add(this.renrafenLabel10);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.labelControl1);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.pictureEdit1);
			this.groupBox1.Controls.Add(this.btnOrder);
			this.groupBox1.Controls.Add(this.renrafenLabel1);
			this.groupBox1.Controls.Add(this.renrafenLabel2);
			this.groupBox1.Controls.Add(this.txtAcount);
			this.groupBox1.Controls.Add(this.txtShopName);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(438, 331);
			this.groupBox1.TabIndex = 14;
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(81, 139);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(271, 14);
			this.linkLabel1.TabIndex = 80;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "如果没有订购易掌柜美丽说版本，请【点击订购】";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// btn_getSecretBack
			// 
			this.btn_getSecretBack.Location = new System.Drawing.Point(311, 108);
			this.btn_getSecretBack.Name = "btn_getSecretBack";
			this.btn_getSecretBack.Size = new System.Drawing.Size(108, 23);
			this.btn_getSecretBack.TabIndex = 78;
			this.btn_getSecretBack.Text = "找回示例网密码";
			this.btn_getSecretBack.Click += new System.EventHandler(this.btn_getSecretBack_Click);
			// 
			// btn_regist
			// 
			this.btn_regist.Location = new System.Drawing.Point(311, 79);
			this.btn_regist.Name = "btn_regist";
			this.btn_regist.Size = new System.Drawing.Size(108, 23);
			this.btn_regist.TabIndex = 77;
			this.btn_regist.Text = "注册示例网账号";
			this.btn_regist.Click += new System.EventHandler(this.btn_regist_Click);
			// 
			// lnkGetAuthCodeHelp
			// 
			this.lnkGetAuthCodeHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lnkGetAuthCodeHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
			this.lnkGetAuthCodeHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.lnkGetAuthCodeHelp.Location = new System.Drawing.Point(307, 282);
			this.lnkGetAuthCodeHelp.Name = "lnkGetAuthCodeHelp";
			this.lnkGetAuthCodeHelp.Size = new System.Drawing.Size(125, 16);
			this.lnkGetAuthCodeHelp.TabIndex = 6;
			this.lnkGetAuthCodeHelp.TabStop = true;
			this.lnkGetAuthCodeHelp.Text = "获取授权码帮助";
			this.lnkGetAuthCodeHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetAuthCodeHelp_LinkClicked);
			// 
			// txt_renrafenPwd
			// 
			this.txt_renrafenPwd.Location = new System.Drawing.Point(85, 108);
			this.txt_renrafenPwd.Name = "txt_renrafenPwd";
			this.txt_renrafenPwd.Properties.PasswordChar = '*';
			this.txt_renrafenPwd.Size = new System.Drawing.Size(214, 21);
			this.txt_renrafenPwd.TabIndex = 76;
			// 
			// txt_renrafenUserName
			// 
			this.txt_renrafenUserName.Location = new System.Drawing.Point(85, 80);
			this.txt_renrafenUserName.Name = "txt_renrafenUserName";
			this.txt_renrafenUserName.Size = new System.Drawing.Size(214, 21);
			this.txt_renrafenUserName.TabIndex = 75;
			// 
			// pictureEdit1
			// 
			this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pictureEdit1.Location = new System.Drawing.Point(0, 330);
			this.pictureEdit1.Name = "pictureEdit1";
			this.pictureEdit1.Properties.ShowMenu = false;
			this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
			this.pictureEdit1.TabIndex = 17;
			// 
			// txtAcount
			// 
			this.txtAcount.Location = new System.Drawing.Point(85, 14);
			this.txtAcount.Name = "txtAcount";
			this.txtAcount.Size = new System.Drawing.Size(215, 21);
			this.txtAcount.TabIndex = 1;
			this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
			// 
			// txtShopName
			// 
			this.txtShopName.Location = new System.Drawing.Point(86, 44);
			this.txtShopName.Name = "txtShopName";
			this.txtShopName.Size = new System.Drawing.Size(214, 21);
			this.txtShopName.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(309, 46);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 14);
			this.label1.TabIndex = 5;
			this.label1.Text = "不多于30个字符";
			// 
			// lblAuthcodeInfo
			// 
			this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
			this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
			this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
			this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblAuthcodeInfo.Location = new System.Drawing.Point(21, 346);
			this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
			this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
			this.lblAuthcodeInfo.TabIndex = 23;
			this.lblAuthcodeInfo.Text = "授权码已过期，请重新获取授权码！";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Red;
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Appearance.Options.UseForeColor = true;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl2.Location = new System.Drawing.Point(9, 156);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(423, 19);
			this.labelControl2.TabIndex = 81;
			this.labelControl2.Text = "注意：若登录提示“用户不存在”，请先登录xd.meilishuo.com ,然后再获取授权码";
			// 
			// renrafenLabel3
			// 
			this.renrafenLabel3.AutoSize = true;
			this.renrafenLabel3.Location = new System.Drawing.Point(24, 182);
			this.renrafenLabel3.Name = "renrafenLabel3";
			this.renrafenLabel3.ShowSuffix = true;
			this.renrafenLabel3.Size = new System.Drawing.Size(50, 14);
			this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
			this.renrafenLabel3.SuffixText = "*";
			this.renrafenLabel3.TabIndex = 11;
			this.renrafenLabel3.Text = "授权码*";
			// 
			// renrafenLabel11
			// 
			this.renrafenLabel11.AutoSize = true;
			this.renrafenLabel11.Location = new System.Drawing.Point(4, 108);
			this.renrafenLabel11.Name = "renrafenLabel11";
			this.renrafenLabel11.ShowSuffix = true;
			this.renrafenLabel11.Size = new System.Drawing.Size(74, 14);
			this.renrafenLabel11.SuffixColor = System.Drawing.Color.Red;
			this.renrafenLabel11.SuffixText = "*";
			this.renrafenLabel11.TabIndex = 74;
			this.renrafenLabel11.Text = "示例网密码*";
			// 
			// renrafenLabel10
			// 
			this.renrafenLabel10.AutoSize = true;
			this.renrafenLabel10.Location = new System.Drawing.Point(3, 83);
			this.renrafenLabel10.Name = "renrafenLabel10";
			this.renrafenLabel10.ShowSuffix = true;
			this.renrafenLabel10.Size = new System.Drawing.Size(74, 14);
			this.renrafenLabel10.SuffixColor = System.Drawing.Color.Red;
			this.renrafenLabel10.SuffixText = "*";
			this.renrafenLabel10.TabIndex = 73;
			this.renrafenLabel10.Text = "示例网账号*";
			// 
			// renrafenLabel1
			// 
			this.renrafenLabel1.AutoSize = true;
			this.renrafenLabel1.Location = new System.Drawing.Point(4, 18);
			this.renrafenLabel1.Name = "renrafenLabel1";
			this.renrafenLabel1.ShowSuffix = true;
			this.renrafenLabel1.Size = new System.Drawing.Size(74, 14);
			this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
			this.renrafenLabel1.SuffixText = "*";
			this.renrafenLabel1.TabIndex = 1;
			this.renrafenLabel1.Text = "美丽说账号*";
			// 
			// renrafenLabel2
			// 
			this.renrafenLabel2.AutoSize = true;
			this.renrafenLabel2.Location = new System.Drawing.Point(18, 47);
			this.renrafenLabel2.Name = "renrafenLabel2";
			this.renrafenLabel2.ShowSuffix = true;
			this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
			this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
			this.renrafenLabel2.SuffixText = "*";
			this.renrafenLabel2.TabIndex = 2;
			this.renrafenLabel2.Text = "网店名称*";
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Location = new System.Drawing.Point(235, 158);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(102, 14);
			this.linkLabel2.TabIndex = 82;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "xd.meilishuo.com";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
			// 
			// ShopMLSView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(442, 373);
			this.Controls.Add(this.lblAuthcodeInfo);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ShopMLSView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "美丽说店铺配置";
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txt_renrafenPwd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_renrafenUserName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
    }



}
