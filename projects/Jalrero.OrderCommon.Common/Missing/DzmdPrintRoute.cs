// DzmdPrintRoute: the e-waybill branch of the order tools' 批量设置打印信息 dialogs (BatchEditPrintInfoView, parts 127/137/220: 确定 and
// 预览结果 alike), which picks the print call from the marks of the template check (电子面单, 网点账号, 顺丰, CaiNiaoPrint); kept once
// here for the written copies of that dialog.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.Common
{
    public static class DzmdPrintRoute
    {
        /// <summary>
        /// 电子面单取号打印：网点账号的模板按快递公司（printByBranch），其余按顺丰、菜鸟组件（print(isSF, isCaiNiao)）；
        /// 没有选发货人时不打印并返回 false
        /// </summary>
        public static bool Print(string check, Action<string> printByBranch, Func<bool> checkIsExit, Action<bool, bool> print)
        {
            if (check.IndexOf("请选择发货人") >= 0)
            {
                MessageBox.Show("请选择发货人", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (check.IndexOf("网点账号") >= 0)
            {
                string[] names = { "圆通", "中通", "申通", "韵达" };
                printByBranch(Array.Find(names, name => check.IndexOf(name + "网点账号") >= 0) ?? string.Empty);
                return true;
            }
            bool isCaiNiao = check.IndexOf("CaiNiaoPrint") >= 0;
            if (isCaiNiao && ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "UseYunCaiNiao", "true") == "true")
            {
                if (!checkIsExit())
                {
                    if (XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        UrlUtil.OpenUrlUseDefaultBrowser("https://www.cainiao.com/markets/cnwww/print?spm=a1z0f.7.0.0.AIAt5J");
                    }
                    return true;
                }
            }
            else if (isCaiNiao && !ComRegisterState.GetComRegisterState(@"CLSID\{09896DB8-1189-44B5-BADC-D6DB5286AC57}\InprocServer32"))
            {
                if (XtraMessageBox.Show("您目前还没有安装新版菜鸟的组件，如不安装无法使用，是否现在安装？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    UrlUtil.OpenUrlUseDefaultBrowser("http://www.taobao.com/market/cainiao/eleprint.php");
                }
                return true;
            }
            print(check.IndexOf("顺丰") >= 0, isCaiNiao);
            return true;
        }
    }
}
