// Stand-in for the missing page-automation engine's gather part (GatherEngine, its steps and operation types): no steps are configured, so callers take their own fall-back address; scripts are not run, as the stand-in browser renders no page.
using System.Collections.Generic;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 采集的内容类型
    /// </summary>
    public enum ContentTypeEnum
    {
        /// <summary>启动淘宝消息服务应用</summary>
        TmcStartupApp
    }

    /// <summary>
    /// 操作类型
    /// </summary>
    public enum OpeTypeEnum
    {
        /// <summary>启动淘宝消息服务</summary>
        TaobaoTmcStartRicp
    }

    /// <summary>
    /// 一种数据操作（内容类型 + 操作类型）
    /// </summary>
    public class DataOpeType
    {
        public ContentTypeEnum ContentType { get; set; }

        public OpeTypeEnum OpeType { get; set; }
    }

    /// <summary>
    /// 取数据操作
    /// </summary>
    public static class DataOpeTypeGetter
    {
        public static DataOpeType GetFirstDataOpeType(ContentTypeEnum contentType, OpeTypeEnum opeType)
        {
            DataOpeType result = new DataOpeType();
            result.ContentType = contentType;
            result.OpeType = opeType;
            return result;
        }
    }

    /// <summary>
    /// 操作的一步：要打开的页面
    /// </summary>
    public class BaseStep
    {
        public string Url { get; set; }
    }

    /// <summary>
    /// 页面操作者
    /// </summary>
    public class BaseOperater
    {
        public BaseOperater(int sysId)
        {
            this.SysId = sysId;
        }

        public int SysId { get; private set; }
    }

    /// <summary>
    /// 按系统ID给出页面操作者
    /// </summary>
    public class BaseOperaterFactory
    {
        public static readonly BaseOperaterFactory GatherFactory = new BaseOperaterFactory();

        public BaseOperater GetBaseOperater(int sysId)
        {
            return new BaseOperater(sysId);
        }
    }

    /// <summary>
    /// 采集引擎：替身中没有配置任何步骤
    /// </summary>
    public class GatherEngine
    {
        private readonly BaseOperater _operater;

        public GatherEngine(BaseOperater operater)
        {
            _operater = operater;
        }

        /// <summary>
        /// 某种操作的第一层步骤（替身中为空）
        /// </summary>
        public IList<BaseStep> GetStepOfTopLevel(ContentTypeEnum contentType, DataOpeType dataOpeType)
        {
            return new List<BaseStep>();
        }
    }

    /// <summary>
    /// 在页面上执行脚本
    /// </summary>
    public static class JOperate
    {
        /// <summary>
        /// 执行脚本，出错不抛出；替身浏览器不显示网页，所以没有可执行脚本的页面
        /// </summary>
        public static void ExecScriptSafe(MyWebBrowser wb, string frameName, string script)
        {
        }
    }
}
