/*
 * Works out which chat system a buyer's account belongs to and uses it to pick an icon and to open
 * a chat. The constructor looks up the shop by id and copies its system id, and GetBitmap and
 * StartIM both switch on that value. StartIM fills the account into a URL template for the system
 * and hands it to the default browser. If that fails, it shows an install hint instead of
 * throwing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.Common.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Printer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.DbData;
using Renrafen.ToolBox.Tool.WebInterface;

namespace jalrero.AliC2MOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        #region IM
        /// <summary>
        /// 买家IM聊天信息
        /// </summary>
        public class IMContext
        {
            //im:比如阿里旺旺
            private string im;
            //系统id:比如阿里为1
            private int sysId = 0;
            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="shopid">店铺ID</param>
            /// <param name="imAccount">IM账号</param>
            public IMContext(int shopid, string imAccount)
            {
                // The account is stored exactly as given. The system id stays 0 when the shop
                // lookup returns null, so both methods then fall to their default branches.
                this.im = imAccount;
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopid);                
                if (shop != null)
                {
                    this.sysId = shop.Sysid;
                }
            }
            /// <summary>
            /// 获取对应的图标
            /// </summary>
            /// <returns>图标图像</returns>
            public Bitmap GetBitmap()
            {
                // Ids 1 and 7 share one icon. Id 3 and every unknown id, including 0 from a
                // missing shop, get a blank 1x1 bitmap, so callers always get a non-null image.
                switch (this.sysId)
                {
                    case 1:
                        //淘宝
                        return jalrero.AliC2MOrderPrint.View.Properties.Resources.ww;
                    case 2:
                        //拍拍
                        return jalrero.AliC2MOrderPrint.View.Properties.Resources.qq;
                    case 3:
                        //站长
                        return new Bitmap(1, 1);
                    case 7:
                        //1688,目前使用淘宝聊天工具的图标
                        return jalrero.AliC2MOrderPrint.View.Properties.Resources.ww;
                    default:
                        return new Bitmap(1, 1);
                }
            }
            /// <summary>
            /// 启动聊天
            /// </summary>
            public void StartIM()
            {
                try
                {
                    string url = null;
                    // Only ids 1, 2 and 7 get a template, and id 7 reuses the id-1 template.
                    switch (this.sysId)
                    {
                        case 1:
                            //淘宝
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        case 2:
                            //拍拍
                            url = "tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
                            break;
                        case 7:
                            //1688,调用淘宝聊天工具,安装淘宝就可以打开淘宝
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                    }
                    // Any other id, for example 3 or 0, leaves url null, so the method returns
                    // without opening anything or showing a message.
                    if (url == null)
                    {
                        return;
                    }
                    // Every "{u}" placeholder in the template is replaced with the stored account
                    // text.
                    url = url.Replace("{u}", this.im);
                    // Any exception thrown while opening the URL is caught by the handler below.
                    OrderListView.OpenUrlUseDefaultBrowser(url);
                }
                catch (Exception)
                {
                    // The generic text is used unless the system id is 1 or 2. Id 7 also gets it,
                    // even though it opens the id-1 template.
                    string errMsg = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    if (this.sysId == 1)
                    {
                        errMsg = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    }
                    else if (this.sysId == 2)
                    {
                        errMsg = "启动QQ失败，请确认您已经安装了QQ程序。";
                    }
                    // The error is only shown to the user and then swallowed, so the caller is
                    // never told the chat failed to start.
                    MessageBox.Show(errMsg, "甩手掌柜提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
        }
        #endregion
    }
}
