// jalrero.CreateVideo.View.SetVideoPicAndAudioView: the dialog that sets one item's video pictures (no part holds it), the plainest form that its presenter's calls need; the chosen pictures are kept as the item's pictures 10 and up, which the video takes before its main pictures.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.ViewEntity;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 设置视频图片及背景音乐
    /// </summary>
    public class SetVideoPicAndAudioView : Form, ISetVideoPicAndAudioView
    {
        private readonly ListBox _lstPics = new ListBox();
        private readonly Label _lblAudio = new Label();
        private ItemPicViewEntity _entity;

        public ISetVideoPicAndAudioPresenter SetVideoPicAndAudioPresenter { get; set; }

        public SetVideoPicAndAudioView()
        {
            this.Size = new System.Drawing.Size(600, 360);
            _lstPics.Dock = DockStyle.Fill;
            _lblAudio.Dock = DockStyle.Top;
            _lblAudio.Height = 30;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            AddButton(buttons, "重新选择全部图片", delegate
            {
                SetVideoPicAndAudioPresenter.FromNewAllSetPic(_entity);
                BindPics();
            });
            AddButton(buttons, "替换选中图片", btnReplace_Click);
            AddButton(buttons, "保存", btnSave_Click);
            this.Controls.Add(_lstPics);
            this.Controls.Add(buttons);
            this.Controls.Add(_lblAudio);
        }

        private static void AddButton(FlowLayoutPanel buttons, string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            button.Size = new System.Drawing.Size(120, 25);
            button.Click += click;
            buttons.Controls.Add(button);
        }

        public void ShowView(IDictionary<int, ItemPicViewEntity> dicItemPicViewEntity, int itemId)
        {
            if (!dicItemPicViewEntity.TryGetValue(itemId, out _entity))
            {
                _entity = new ItemPicViewEntity();
                _entity.ItemId = itemId;
            }
            if (_entity.spPictureList == null)
            {
                _entity.spPictureList = new List<Sp_pictures>();
            }
            this.Text = "设置视频图片：" + _entity.ItemName;
            _lblAudio.Text = "背景音乐：" + SetVideoPicAndAudioPresenter.GetAudioPathSpItemById(itemId);
            BindPics();
            this.ShowDialog();
        }

        private void BindPics()
        {
            _lstPics.Items.Clear();
            foreach (Sp_pictures pic in _entity.spPictureList)
            {
                _lstPics.Items.Add(string.IsNullOrEmpty(pic.Localpath) ? pic.Url : pic.Localpath);
            }
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            int index = _lstPics.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            string location = null;
            SetVideoPicAndAudioPresenter.ReplaceVideoPic(_entity, ref location);
            if (!string.IsNullOrEmpty(location))
            {
                _entity.spPictureList[index].Localpath = location;
                BindPics();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IList<Sp_pictures> listpic = new List<Sp_pictures>();
            for (int i = 0; i < _entity.spPictureList.Count; i++)
            {
                Sp_pictures pic = new Sp_pictures();
                pic.Itemid = _entity.ItemId;
                pic.Picindex = 10 + i;
                pic.Localpath = _entity.spPictureList[i].Localpath;
                pic.Url = _entity.spPictureList[i].Url;
                listpic.Add(pic);
            }
            Sp_item item = new Sp_item();
            item.Id = _entity.ItemId;
            string audio = SetVideoPicAndAudioPresenter.GetAudioPathSpItemById(_entity.ItemId);
            item.Shopsortnames = File.Exists(audio) ? audio : string.Empty;
            SetVideoPicAndAudioPresenter.UpdateSpItemAndSpPictures(item, listpic);
            this.Close();
        }
    }
}
