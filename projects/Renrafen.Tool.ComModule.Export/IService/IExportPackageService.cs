/*
 * Defines the contract for an export that a caller drives and then watches. The caller picks a
 * platform from SysEnum and can check a target path with CheckPath, which returns a bool and
 * passes a message back through its out parameter. The caller then runs one StartExport overload
 * with a file name and photo path. Results come back through ProgressChanged and ExportCompleted,
 * InExc reports whether an export is running, and Stop ends it.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Export.ViewEntity;

namespace Renrafen.Tool.ComModule.Export.IService
{
    /// <summary>
    /// Each progress report passes one ProgressBarViewEntity, so subscribers read every detail of
    /// the report from that single object.
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>
    /// StartExport overloads without itemIdList take no explicit item selection. The others limit
    /// the export to the listed ids. The remaining overloads add the optional picOptType, isTaobao5
    /// or isExportWireless settings.
    /// </summary>
    public interface IExportPackageService: ICommonServiceBase
    {
        /// <summary>
        /// 执行过程；传出执行过程百分比和当前操作记录id
        /// </summary>
        event ProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// 完成事件；
        /// </summary>
        event ExportCompletedEventHandler ExportCompleted;

        /// <summary>
        /// 获取默认导出路径.
        /// </summary>
        string GetDefaultExportPath(SysEnum sysEnum);

        /// <summary>
        /// 判断路径是否存在
        /// </summary>
        bool CheckPath(string path, out string message);

        /// <summary>
        /// 开始导出.
        /// </summary>
        void StartExport(SysEnum sysEnum, string fileName, string photoPath);

        /// <summary>
        /// 开始导出.
        /// </summary>
        void StartExport(SysEnum sysEnum, string fileName, string photoPath, int picOptType);
       
        /// <summary>
        /// 开始导出.
        /// </summary>
        void StartExport(SysEnum sysEnum, string fileName, string photoPath, bool isTaobao5);
		 
		/// <summary>
        /// 开始导出.
        /// </summary>
        void StartExport(SysEnum sysEnum, string fileName, string photoPath, bool isTaobao5, int picOptType);


        /// <summary>
        /// 开始导出.
        /// </summary>
        void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath);

        /// <summary>
        /// 开始导出.
        /// </summary>
        void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, int picOptType);

        /// <summary>
        /// 开始导出.
        /// </summary>
        void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5);

        /// <summary>
        /// 开始导出.
        /// </summary>
        void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5, bool isExportWireless);

        /// <summary>
        /// 开始导出.
        /// </summary>
        void StartExport(SysEnum sysEnum, IList<int> itemIdList, string fileName, string photoPath, bool isTaobao5, int picOptType);

        /// <summary>
        /// 结束执行.
        /// </summary>
        void Stop();

        /// <summary>
        /// 判断是否正在执行
        /// </summary>
        bool InExc { get; }
    }
}
