namespace Renrafen.ToolBox.Business.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [CompilerGenerated, DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal class Resources
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    ResourceManager manager = new ResourceManager("Renrafen.ToolBox.Business.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap _1_03
        {
            get
            {
                object obj = ResourceManager.GetObject("1_03", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _1_17
        {
            get
            {
                object obj = ResourceManager.GetObject("1_17", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _1_20
        {
            get
            {
                object obj = ResourceManager.GetObject("1_20", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _14_主图视频
        {
            get
            {
                object obj = ResourceManager.GetObject("14_主图视频", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _14_制作数据包
        {
            get
            {
                object obj = ResourceManager.GetObject("14_制作数据包", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _14_手机详情
        {
            get
            {
                object obj = ResourceManager.GetObject("14_手机详情", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _14_批量删除
        {
            get
            {
                object obj = ResourceManager.GetObject("14_批量删除", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _14_批量编辑
        {
            get
            {
                object obj = ResourceManager.GetObject("14_批量编辑", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _14_重复商品
        {
            get
            {
                object obj = ResourceManager.GetObject("14_重复商品", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _1号店
        {
            get
            {
                object obj = ResourceManager.GetObject("1号店", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap _new
        {
            get
            {
                object obj = ResourceManager.GetObject("_new", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap ixvonex
        {
            get
            {
                object obj = ResourceManager.GetObject("ixvonex", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap alic2m
        {
            get
            {
                object obj = ResourceManager.GetObject("alic2m", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap amazon
        {
            get
            {
                object obj = ResourceManager.GetObject("amazon", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap beibei
        {
            get
            {
                object obj = ResourceManager.GetObject("beibei", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap C2M
        {
            get
            {
                object obj = ResourceManager.GetObject("C2M", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap Caigoudan
        {
            get
            {
                object obj = ResourceManager.GetObject("Caigoudan", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap Caramel_back
        {
            get
            {
                object obj = ResourceManager.GetObject("Caramel_back", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap chuchujie
        {
            get
            {
                object obj = ResourceManager.GetObject("chuchujie", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap copyToJd
        {
            get
            {
                object obj = ResourceManager.GetObject("copyToJd", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap copyTool
        {
            get
            {
                object obj = ResourceManager.GetObject("copyTool", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap copyToPaipai
        {
            get
            {
                object obj = ResourceManager.GetObject("copyToPaipai", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap createVideo
        {
            get
            {
                object obj = ResourceManager.GetObject("createVideo", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap csdd
        {
            get
            {
                object obj = ResourceManager.GetObject("csdd", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap dangdang
        {
            get
            {
                object obj = ResourceManager.GetObject("dangdang", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap ehelp
        {
            get
            {
                object obj = ResourceManager.GetObject("ehelp", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap elm
        {
            get
            {
                object obj = ResourceManager.GetObject("elm", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap fahuobao
        {
            get
            {
                object obj = ResourceManager.GetObject("fahuobao", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap FCC
        {
            get
            {
                object obj = ResourceManager.GetObject("FCC", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap goodtools
        {
            get
            {
                object obj = ResourceManager.GetObject("goodtools", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap goOperate
        {
            get
            {
                object obj = ResourceManager.GetObject("goOperate", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap gys
        {
            get
            {
                object obj = ResourceManager.GetObject("gys", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap help
        {
            get
            {
                object obj = ResourceManager.GetObject("help", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap home32_32
        {
            get
            {
                object obj = ResourceManager.GetObject("home32_32", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap importTool
        {
            get
            {
                object obj = ResourceManager.GetObject("importTool", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap importTool_old
        {
            get
            {
                object obj = ResourceManager.GetObject("importTool_old", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap itemCopy
        {
            get
            {
                object obj = ResourceManager.GetObject("itemCopy", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap itemcopy_common
        {
            get
            {
                object obj = ResourceManager.GetObject("itemcopy_common", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap jingdong
        {
            get
            {
                object obj = ResourceManager.GetObject("jingdong", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap juanpi
        {
            get
            {
                object obj = ResourceManager.GetObject("juanpi", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap letter16_16
        {
            get
            {
                object obj = ResourceManager.GetObject("letter16_16", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap log
        {
            get
            {
                object obj = ResourceManager.GetObject("log", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap makPackage
        {
            get
            {
                object obj = ResourceManager.GetObject("makPackage", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap mengtui
        {
            get
            {
                object obj = ResourceManager.GetObject("mengtui", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap pelbetec
        {
            get
            {
                object obj = ResourceManager.GetObject("pelbetec", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap orderPrint
        {
            get
            {
                object obj = ResourceManager.GetObject("orderPrint", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap orderprint_common
        {
            get
            {
                object obj = ResourceManager.GetObject("orderprint_common", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap paipai_14
        {
            get
            {
                object obj = ResourceManager.GetObject("paipai_14", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap picMove
        {
            get
            {
                object obj = ResourceManager.GetObject("picMove", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap print_small
        {
            get
            {
                object obj = ResourceManager.GetObject("print_small", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap run32_32
        {
            get
            {
                object obj = ResourceManager.GetObject("run32_32", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap salemanage
        {
            get
            {
                object obj = ResourceManager.GetObject("salemanage", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap search32_32_1
        {
            get
            {
                object obj = ResourceManager.GetObject("search32_32_1", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap sms
        {
            get
            {
                object obj = ResourceManager.GetObject("sms", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap sp
        {
            get
            {
                object obj = ResourceManager.GetObject("sp", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap suning14
        {
            get
            {
                object obj = ResourceManager.GetObject("suning14", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap taobao_14
        {
            get
            {
                object obj = ResourceManager.GetObject("taobao_14", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap taogongchang
        {
            get
            {
                object obj = ResourceManager.GetObject("taogongchang", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap tongyong
        {
            get
            {
                object obj = ResourceManager.GetObject("tongyong", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap tongzhi
        {
            get
            {
                object obj = ResourceManager.GetObject("tongzhi", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap ToolBox
        {
            get
            {
                object obj = ResourceManager.GetObject("ToolBox", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap vip
        {
            get
            {
                object obj = ResourceManager.GetObject("vip", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap weidian
        {
            get
            {
                object obj = ResourceManager.GetObject("weidian", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap weidian1
        {
            get
            {
                object obj = ResourceManager.GetObject("weidian1", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap xiapi
        {
            get
            {
                object obj = ResourceManager.GetObject("xiapi", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap yhd
        {
            get
            {
                object obj = ResourceManager.GetObject("yhd", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap garrerix_14
        {
            get
            {
                object obj = ResourceManager.GetObject("garrerix_14", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap zhe800_14
        {
            get
            {
                object obj = ResourceManager.GetObject("zhe800_14", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap zyorder
        {
            get
            {
                object obj = ResourceManager.GetObject("zyorder", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 下载升级
        {
            get
            {
                object obj = ResourceManager.GetObject("下载升级", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 主菜单
        {
            get
            {
                object obj = ResourceManager.GetObject("主菜单", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 亚马逊
        {
            get
            {
                object obj = ResourceManager.GetObject("亚马逊", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 亚马逊订单
        {
            get
            {
                object obj = ResourceManager.GetObject("亚马逊订单", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 京东
        {
            get
            {
                object obj = ResourceManager.GetObject("京东", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 京东订单
        {
            get
            {
                object obj = ResourceManager.GetObject("京东订单", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 亮灯提示
        {
            get
            {
                object obj = ResourceManager.GetObject("亮灯提示", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 人人店
        {
            get
            {
                object obj = ResourceManager.GetObject("人人店", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 修改
        {
            get
            {
                object obj = ResourceManager.GetObject("修改", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 删除
        {
            get
            {
                object obj = ResourceManager.GetObject("删除", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 升
        {
            get
            {
                object obj = ResourceManager.GetObject("升", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 卷皮
        {
            get
            {
                object obj = ResourceManager.GetObject("卷皮", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 厂商代打
        {
            get
            {
                object obj = ResourceManager.GetObject("厂商代打", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 发货宝logo
        {
            get
            {
                object obj = ResourceManager.GetObject("发货宝logo", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 发货宝new
        {
            get
            {
                object obj = ResourceManager.GetObject("发货宝new", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 发货宝消息
        {
            get
            {
                object obj = ResourceManager.GetObject("发货宝消息", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 发货宝消息new
        {
            get
            {
                object obj = ResourceManager.GetObject("发货宝消息new", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 售后管理
        {
            get
            {
                object obj = ResourceManager.GetObject("售后管理", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 唯品会
        {
            get
            {
                object obj = ResourceManager.GetObject("唯品会", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 商品管理
        {
            get
            {
                object obj = ResourceManager.GetObject("商品管理", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 图片搬家
        {
            get
            {
                object obj = ResourceManager.GetObject("图片搬家", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 天猫供销
        {
            get
            {
                object obj = ResourceManager.GetObject("天猫供销", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 好食期
        {
            get
            {
                object obj = ResourceManager.GetObject("好食期", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 客户管理
        {
            get
            {
                object obj = ResourceManager.GetObject("客户管理", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 导入
        {
            get
            {
                object obj = ResourceManager.GetObject("导入", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 工具详情
        {
            get
            {
                object obj = ResourceManager.GetObject("工具详情", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 已安装
        {
            get
            {
                object obj = ResourceManager.GetObject("已安装", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 当当
        {
            get
            {
                object obj = ResourceManager.GetObject("当当", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 微店
        {
            get
            {
                object obj = ResourceManager.GetObject("微店", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 微店1
        {
            get
            {
                object obj = ResourceManager.GetObject("微店1", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 微盟
        {
            get
            {
                object obj = ResourceManager.GetObject("微盟", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 微盟萌店
        {
            get
            {
                object obj = ResourceManager.GetObject("微盟萌店", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 快手
        {
            get
            {
                object obj = ResourceManager.GetObject("快手", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 手机详情
        {
            get
            {
                object obj = ResourceManager.GetObject("手机详情", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 手机详情1
        {
            get
            {
                object obj = ResourceManager.GetObject("手机详情1", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 批量修改
        {
            get
            {
                object obj = ResourceManager.GetObject("批量修改", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 批量修改_old
        {
            get
            {
                object obj = ResourceManager.GetObject("批量修改_old", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 批量删除
        {
            get
            {
                object obj = ResourceManager.GetObject("批量删除", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 抖音
        {
            get
            {
                object obj = ResourceManager.GetObject("抖音", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 抖音助理
        {
            get
            {
                object obj = ResourceManager.GetObject("抖音助理", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 抖音厂家代发
        {
            get
            {
                object obj = ResourceManager.GetObject("抖音厂家代发", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 折800
        {
            get
            {
                object obj = ResourceManager.GetObject("折800", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 拍拍订单
        {
            get
            {
                object obj = ResourceManager.GetObject("拍拍订单", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 拼多多
        {
            get
            {
                object obj = ResourceManager.GetObject("拼多多", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 拼多多上货
        {
            get
            {
                object obj = ResourceManager.GetObject("拼多多上货", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 拼趣多1
        {
            get
            {
                object obj = ResourceManager.GetObject("拼趣多1", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 搬家
        {
            get
            {
                object obj = ResourceManager.GetObject("搬家", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 数据包
        {
            get
            {
                object obj = ResourceManager.GetObject("数据包", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 日志
        {
            get
            {
                object obj = ResourceManager.GetObject("日志", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 更多平台
        {
            get
            {
                object obj = ResourceManager.GetObject("更多平台", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 有赞
        {
            get
            {
                object obj = ResourceManager.GetObject("有赞", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 未安装
        {
            get
            {
                object obj = ResourceManager.GetObject("未安装", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 楚楚街
        {
            get
            {
                object obj = ResourceManager.GetObject("楚楚街", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 楚楚通
        {
            get
            {
                object obj = ResourceManager.GetObject("楚楚通", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 楚楚通1
        {
            get
            {
                object obj = ResourceManager.GetObject("楚楚通1", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 浏览器_关闭1
        {
            get
            {
                object obj = ResourceManager.GetObject("浏览器_关闭1", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 淘宝
        {
            get
            {
                object obj = ResourceManager.GetObject("淘宝", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 淘工厂
        {
            get
            {
                object obj = ResourceManager.GetObject("淘工厂", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 物流查询
        {
            get
            {
                object obj = ResourceManager.GetObject("物流查询", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 短信SMS
        {
            get
            {
                object obj = ResourceManager.GetObject("短信SMS", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 短信营销
        {
            get
            {
                object obj = ResourceManager.GetObject("短信营销", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 美丽说
        {
            get
            {
                object obj = ResourceManager.GetObject("美丽说", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 美丽说_14
        {
            get
            {
                object obj = ResourceManager.GetObject("美丽说_14", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 美团
        {
            get
            {
                object obj = ResourceManager.GetObject("美团", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 自由订单
        {
            get
            {
                object obj = ResourceManager.GetObject("自由订单", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 苏宁
        {
            get
            {
                object obj = ResourceManager.GetObject("苏宁", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 苏宁1
        {
            get
            {
                object obj = ResourceManager.GetObject("苏宁1", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 荐
        {
            get
            {
                object obj = ResourceManager.GetObject("荐", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 萌店
        {
            get
            {
                object obj = ResourceManager.GetObject("萌店", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 萌推
        {
            get
            {
                object obj = ResourceManager.GetObject("萌推", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 蘑菇街
        {
            get
            {
                object obj = ResourceManager.GetObject("蘑菇街", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 虾皮
        {
            get
            {
                object obj = ResourceManager.GetObject("虾皮", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 视频
        {
            get
            {
                object obj = ResourceManager.GetObject("视频", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 订单打印
        {
            get
            {
                object obj = ResourceManager.GetObject("订单打印", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 订单查询
        {
            get
            {
                object obj = ResourceManager.GetObject("订单查询", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 订单管理
        {
            get
            {
                object obj = ResourceManager.GetObject("订单管理", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 订单统计
        {
            get
            {
                object obj = ResourceManager.GetObject("订单统计", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 贝壳优品
        {
            get
            {
                object obj = ResourceManager.GetObject("贝壳优品", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 贝贝
        {
            get
            {
                object obj = ResourceManager.GetObject("贝贝", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 运费结算
        {
            get
            {
                object obj = ResourceManager.GetObject("运费结算", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 运费结算消息
        {
            get
            {
                object obj = ResourceManager.GetObject("运费结算消息", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 返利网
        {
            get
            {
                object obj = ResourceManager.GetObject("返利网", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 返利网1
        {
            get
            {
                object obj = ResourceManager.GetObject("返利网1", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 透明图
        {
            get
            {
                object obj = ResourceManager.GetObject("透明图", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 通用
        {
            get
            {
                object obj = ResourceManager.GetObject("通用", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 重复商品
        {
            get
            {
                object obj = ResourceManager.GetObject("重复商品", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 重复检查
        {
            get
            {
                object obj = ResourceManager.GetObject("重复检查", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 金瓜
        {
            get
            {
                object obj = ResourceManager.GetObject("金瓜", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 金瓜大图
        {
            get
            {
                object obj = ResourceManager.GetObject("金瓜大图", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 阿里巴巴
        {
            get
            {
                object obj = ResourceManager.GetObject("阿里巴巴", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 阿里巴巴订单
        {
            get
            {
                object obj = ResourceManager.GetObject("阿里巴巴订单", resourceCulture);
                return (Bitmap) obj;
            }
        }

        internal static Bitmap 非常采购
        {
            get
            {
                object obj = ResourceManager.GetObject("非常采购", resourceCulture);
                return (Bitmap) obj;
            }
        }
    }
}
