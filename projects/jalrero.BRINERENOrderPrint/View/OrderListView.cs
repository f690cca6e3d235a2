/*
 * Picks a chat icon and a link template for starting an instant-messaging chat with an account,
 * based on the system id of a shop. The constructor looks up the system id once from the shop id,
 * and GetBitmap and StartIM both branch on that stored value.
 */
using DevExpress.XtraEditors;
using jalrero.Controls;
using jalrero.DbEntity;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.View.Properties;
using jalrero.Tool;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace jalrero.BRINERENOrderPrint.View
{
	public partial class OrderListView : XtraUserControl
	{
		public class IMContext
		{
			private string im;

			private int sysId;

			public IMContext(int shopid, string imAccount)
			{
				im = imAccount;
				Sys_shop shopById = ToolServer.ShopData.GetShopById(shopid);
				// If the shop is not found, sysId stays 0, so GetBitmap returns a blank bitmap and
				// StartIM opens nothing.
				if (shopById != null)
				{
					sysId = shopById.Sysid;
				}
			}

			public Bitmap GetBitmap()
			{
				switch (sysId)
				{
				case 1:
					return Resources.ww;
				case 2:
					return Resources.qq;
				case 3:
					// Id 3 and unknown ids get a 1x1 placeholder instead of an icon.
					return new Bitmap(1, 1);
				case 7:
					return Resources.ww;
				default:
					return new Bitmap(1, 1);
				}
			}

			public void StartIM()
			{
				try
				{
					string imUrl = null;
					switch (sysId)
					{
					case 1:
						imUrl = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
						break;
					case 2:
						imUrl = "tencent://Message/?Uin={u}&websiteName=q-zone.qq.com&Menu=yes";
						break;
					case 7:
						imUrl = "http://amos1.taobao.com/msg.ww?v=2&uid={u}&s=1";
						break;
					}
					// Ids without a template leave imUrl null, and no link is opened.
					if (imUrl != null)
					{
						// The account replaces {u} as it is, with no URL encoding.
						imUrl = imUrl.Replace("{u}", im);
						OrderListView.OpenUrlUseDefaultBrowser(imUrl);
					}
				}
				catch (Exception)
				{
					// Any failure while opening the link ends up here, and ids 1 and 2 get their
					// own messages.
					string errorMessage = "启动IM工具失败，请确认您已经安装了相关IM程序。";
					if (sysId == 1)
					{
						errorMessage = "启动阿里旺旺失败，请确认您已经安装了阿里旺旺程序。";
					}
					else if (sysId == 2)
					{
						errorMessage = "启动QQ失败，请确认您已经安装了QQ程序。";
					}
					MessageBox.Show(errorMessage, "蓝桥软件提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
	}
}
