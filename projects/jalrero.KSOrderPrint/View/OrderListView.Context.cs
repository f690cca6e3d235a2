/*
 * Pairs an IM account with the system id of its shop, which is looked up once in the constructor.
 * GetBitmap picks a display icon from that id. StartIM fills the account into a per-id URL
 * template and opens it, showing a message box if that throws.
 */
using System;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using jalrero.KSOrderPrint.View.Properties;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;

namespace jalrero.KSOrderPrint.View
{
    public partial class OrderListView
    {
        /// <summary>
        /// 聊天的上下文
        /// </summary>
        public class IMContext
        {
            private string im;
            /// <summary>
            /// Stays 0 when the shop lookup returns null, so both methods then fall into their
            /// default branches: a blank icon and no launch.
            /// </summary>
            private int sysId;

            public IMContext(int shopid, string imAccount)
            {
                im = imAccount;
                var shop = ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                {
                    sysId = shop.Sysid;
                }
            }

            /// <summary>
            /// 获取对应IM的ICON，用于显示图标
            /// </summary>
            /// <returns></returns>
            public Bitmap GetBitmap()
            {
                // Ids 1 and 7 share the ww icon. Id 3 and unknown ids get a new blank 1x1 bitmap
                // rather than null, so callers always receive an image.
                switch (sysId)
                {
                    case 1:
                        return Resources.ww;
                    case 2:
                        return Resources.qq;
                    case 3:
                        return new Bitmap(1, 1);
                    case 7:
                        return Resources.ww;
                    default:
                        return new Bitmap(1, 1);
                }
            }
            /// <summary>
            /// 根据对应的IM名字启动对象的IM工具
            /// </summary>
            public void StartIM()
            {
                try
                {
                    string url = null;
                    switch (sysId)
                    {
                        case 1:
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        case 2:
                            url = "tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
                            break;
                        case 7:
                            url = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        default:
                            // Ids without a template, such as 3 or 0, return without opening
                            // anything or showing a message.
                            return;
                    }
                    // Every "{u}" is replaced by the account, so "abc" gives "...uid=abc&s=1". A
                    // null account removes the placeholder.
                    url = url.Replace("{u}", im);
                    OpenUrlUseDefaultBrowser(url);
                }
                catch (Exception)
                {
                    // Only ids 1 and 2 get specific text. Id 7 gets this generic message even
                    // though it shares id 1's template.
                    var msg = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    if (sysId == 1)
                    {
                        msg = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    }
                    else if (sysId == 2)
                    {
                        msg = "启动QQ失败，请确认您已经安装了QQ程序。";
                    }
                    MessageBox.Show(msg, "订单打印提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}
