/*
 * Turns a shop's messaging system into a buyer-contact icon and chat link. The IMContext
 * constructor looks up the shop once and caches its system id, and both GetBitmap and StartIM then
 * branch on that id. StartIM puts the buyer account into a URL template for that system and passes
 * it to OrderListView.OpenUrlUseDefaultBrowser. Any exception while building or opening the link
 * is shown to the user in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.JPOrderPrint.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        static OrderListView()
        {
        }

        /// <summary>
        /// IM上下文类（封装IM的具体实现）
        /// </summary>
        public class IMContext
        {
            private string im;
            /// <summary>
            /// 在线联系IM系统
            /// </summary>
            private int sysId = 0;
            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="shopid">店铺ID</param>
            /// <param name="imAccount">买家IM账号</param>
            public IMContext(int shopid, string imAccount)
            {
                this.im = imAccount;
                Sys_shop tempshop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopid);
                if (tempshop != null)
                {
                    this.sysId = tempshop.Sysid;
                }
            }

            /// <summary> 
            /// 获取头像图像
            /// </summary>
            public System.Drawing.Bitmap GetBitmap()
            {
                switch (this.sysId)
                {
                    case 1: return jalrero.JPOrderPrint.View.Properties.Resources.ww;//阿里旺旺
                    case 2: return jalrero.JPOrderPrint.View.Properties.Resources.qq;  //Qq
                    // A 1x1 bitmap is returned instead of null, so callers always get an image
                    // they can draw even when there is no icon.
                    case 3: return new Bitmap(1, 1); //手机 没有找到合适的图片
                    case 7: return jalrero.JPOrderPrint.View.Properties.Resources.ww;//微信
                    // Covers id 0 from a missing shop and any id not listed above.
                    default: return new Bitmap(1, 1);
                }
            }

            /// <summary>
            /// 启动IM
            /// </summary>
            public void StartIM()
            {
                try
                {
                    string url = null;
                    switch (this.sysId)
                    {
                        case 1://阿里旺旺
                            url = @"http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                        case 2: //Qq
                            url = @"tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
                            break;
                        case 7://微信
                            url = @"http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
                            break;
                    }
                    // Ids without a template, such as 3 or 0, return here without opening anything
                    // or showing a message.
                    if (url == null)
                    {
                        return;
                    }
                    // Every {u} is replaced with the account, e.g. account "abc" turns
                    // "uid={u}&s=1" into "uid=abc&s=1".
                    url = url.Replace("{u}", this.im);
                    OrderListView.OpenUrlUseDefaultBrowser(url);
                }
                catch (Exception)
                {
                    string tempMes = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    // Ids 1 and 2 get their own text, and every other id, including 7, gets the
                    // generic message.
                    if (this.sysId == 1)
                    {
                        tempMes = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    }
                    else if (this.sysId == 2)
                    {
                        tempMes = "启动QQ失败，请确认您已经安装了QQ程序。";
                    }
                    MessageBox.Show(tempMes, "店铺助手提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}
