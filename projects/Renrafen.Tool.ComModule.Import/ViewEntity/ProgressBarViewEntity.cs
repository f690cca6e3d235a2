/*
 * Holds the state shown by a progress bar: a task label, a maximum and a current value, and
 * progress text.
 */
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.ComModule.Import.ViewEntity
{
    public class ProgressBarViewEntity : ViewEntityBase
    {
        private string _taskInfo;
        private int _maxValue;
        private int _curValue;
        private string _progressInfo;
        public string TaskInfo
        {
            get { return _taskInfo; }
            set { _taskInfo = value; }
        }
        /// <summary>
        /// Neither setter checks CurValue against MaxValue, and each setter only stores its value
        /// without calling into ViewEntityBase.
        /// </summary>
        public int MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }
        public int CurValue
        {
            get { return _curValue; }
            set { _curValue = value; }
        }
        public string ProgressInfo
        {
            get { return _progressInfo; }
            set { _progressInfo = value; }
        }
    }
}
