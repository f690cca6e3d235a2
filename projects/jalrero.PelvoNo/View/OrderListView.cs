/*
 * IMContext is nested in OrderListView and links a shop to the chat tool used for its account. The
 * constructor looks up the shop by id and keeps its Sysid along with the account. GetBitmap and
 * StartIM both switch on that id: one picks an icon, the other fills a chat link template with the
 * account and passes it to OpenUrlUseDefaultBrowser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvoNo.View
{
    public partial class OrderListView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        ///  IM聊天上下文
        /// </summary>
        public class IMContext
        {
            string im;
            /// <summary>
            /// Stays 0 when the shop lookup returns null, so both switches fall to their default
            /// branches.
            /// </summary>
            int sysId;

            #region IMContext
            public IMContext(int shopid, String imAccount)
            {
                im = imAccount;
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopid);
                if (shop != null)
                {
                    sysId = shop.Sysid;
                }
                
            }
            #endregion

            #region GetBitmap

            public Bitmap GetBitmap()
            {
                
                // Ids 1 and 7 share one resource icon; id 3 and any other id, including 0 from a
                // missing shop, get a new 1x1 bitmap as a blank placeholder.
                switch (sysId)
                {
                    case 1:
                        return Properties.Resources.ww;
                    case 2:
                        return Properties.Resources.qq;
                    case 3:
                        return new Bitmap(1, 1);
                    case 7:
                        return Properties.Resources.ww;
                    default:
                        return new Bitmap(1, 1);
                }
            }
            #endregion

            #region StartIM

            public void StartIM()
            {
                try
                {
                    String url = null;
                    // Only ids 1, 2 and 7 have a template; any other id leaves url null, so
                    // nothing is launched and no message appears.
                    switch(sysId)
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
                    }
                    if(url != null )
                    {
                        // Every "{u}" is replaced as is, so account "abc" yields "...uid=abc&s=1".
                        url = url.Replace("{u}", im);
                        OpenUrlUseDefaultBrowser(url);
                    }
                    
                }
                catch(Exception)
                {
                    // Any exception while building or opening the link ends here; ids 1 and 2 get
                    // tool-specific text, while 7 and all others get this generic text.
                    string  start = "启动IM工具失败，请确认您已经安装了相关IM程序。";
                    if(sysId == 1)
                    {
                        start = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
                    }
                    else if(sysId == 2)
                    {
                        start = "启动QQ失败，请确认您已经安装了QQ程序。";
                    }

                    MessageBox.Show(start, "小店助手提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            #endregion
        }
    }

}
