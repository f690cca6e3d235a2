/*
 * Holds one download task as an integer id and its string content.
 */
namespace Renrafen.Tool.ComModule.ShowItemList.ViewEntity
{
    /// <summary>
    /// 下载任务实体类
    /// </summary>
 public class DownPicItem
{
		 private int _id;

        public int Id
        {
          get { return _id; }
          set { _id = value; }
        } 
		 private string _content;

        public string Content
        {
          get { return _content; }
          set { _content = value; }
        } 
}
}
