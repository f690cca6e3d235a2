/*
 * Supplies the operator used for product uploads. Each call builds a new BaseUploader for the
 * given system id, with no caching.
 */
using System.Windows.Forms;

using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using ToolServer;
using Renrafen.Common;
using ToolServer.Utils;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    /// <summary>
    /// 上传商品的操作工厂类
    /// </summary>
    public class UploaderFactory : BaseOperaterFactory
    {
        /// <summary>
        /// 实例化一个BaseOpertater对象
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public override BaseOperater GetBaseOperater(int sysId)
        {
            // Every request gets a new instance, and no state is shared between callers.
            return new BaseUploader(sysId);
        }
    }

}
