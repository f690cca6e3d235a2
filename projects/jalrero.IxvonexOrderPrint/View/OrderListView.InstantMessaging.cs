/*
 * Nested in the order list control, IMContext opens a chat with a buyer. The constructor looks up
 * the shop once and stores its platform id. GetBitmap and StartIM both switch on that stored id:
 * one picks an icon, the other picks a URL template. StartIM then replaces the template's {u}
 * placeholder with the chat account and opens the URL in the default browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using DevExpress.XtraEditors.DXErrorProvider;
using jalrero.IxvonexOrderPrint.DbEntity;
using Jalrero.OrderCommon.Logic.IDgv;
using Jalrero.OrderCommon.Logic;
using Jalrero.OrderCommon.Common;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.Logic;
using jalrero.Controls;
using jalrero.Common;
using jalrero.IxvonexOrderPrint.View;
using Jalrero.OrderCommon.Common.Extension.Other;
using jalrero.IxvonexOrderPrint.View.Properties;
using Jalrero.OrderCommon.Common.Extension;
using jalrero.IxvonexOrderPrint.OrderBackUp;

namespace jalrero.IxvonexOrderPrint.View
{
    /// <summary>
    /// 订单列表窗口类
    /// </summary>
    public partial class OrderListView : XtraUserControl
    {

        /// <summary>
        /// 打开IM聊天工具
        /// </summary>
        public class IMContext
        {
            private String im;
            /// <summary>
            /// Stays 0 when no shop matches the id, which sends both switches to their default
            /// branch: a blank bitmap and no launch.
            /// </summary>
            private int sysId;
            public IMContext(int shopid, String imAccount)
            {
                im = imAccount;
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                {
                    sysId = shop.Sysid;
                }
            }

            public Bitmap GetBitmap()
            {
                switch (sysId)
                {
                    //阿里
                    case 1:
                        return Resources.ww;
                    //拍拍
                    case 2:
                        return Resources.qq;
                    //ebay
                    case 3:
                        // Platforms without a chat icon get a 1x1 bitmap rather than null, so
                        // callers still receive an image object.
                        return new Bitmap(1, 1);
                    case 7:
                        return Properties.Resources.ww;
                    default:
                        return new Bitmap(1, 1);
                }
            }

            public  void StartIM()
            {
                try
                {
                    String url = null;
                    switch (sysId)
                    {
                        //阿里
                        case 1:                            
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        //拍拍
                        case 2:
                            url = "tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
                            break;
                        case 7:
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                    }               
                    // Any platform id other than 1, 2 or 7 has no template, so the method returns
                    // quietly without opening anything or showing a message.
                    if (url == null) return;

                    // For example, account abc on id 1 gives the template with uid=abc; the
                    // account text is inserted exactly as stored.
                    url = url.Replace("{u}",im);

                    OpenUrlUseDefaultBrowser(url);


                }
                catch (Exception)
                {
                    // Any exception from building or opening the URL lands here. Only ids 1 and 2
                    // get a specific message, so id 7 shows the generic text.
                    String msg = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    if (sysId == 1)
                    {
                        msg = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    }
                    else if (sysId == 2)
                    {
                        msg = "启动QQ失败，请确认您已经安装了QQ程序。";
                    }
                    MessageBox.Show(msg, "店铺助手提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }

}
