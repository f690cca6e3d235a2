// Blank placeholder for a form's missing image list data (imageList.ImageStream of a .resx that is
// not in the first commit). Stored in the form's .resources; when the resource is read, it turns
// into an ImageListStreamer of Count blank 16x16 images, so InitializeComponent's SetKeyName calls
// find their indices. (Mono cannot serialize an ImageListStreamer itself.)
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Placeholders
{
    [Serializable]
    public sealed class BlankImageListStream : IObjectReference
    {
        public int Count;
        public int Size = 16;

        public object GetRealObject(StreamingContext context)
        {
            ImageList list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.ImageSize = new Size(Size, Size);
            Image[] images = new Image[Count];
            for (int i = 0; i < Count; i++)
            {
                images[i] = new Bitmap(Size, Size);
                list.Images.Add(images[i]);
            }
            ImageListStreamer stream = list.ImageStream;
            // Mono's streamer made from a collection hands no images to the list it is set on; the
            // images and size are filled in as its deserializing constructor would.
            FieldInfo imagesField = typeof(ImageListStreamer).GetField("images", BindingFlags.Instance | BindingFlags.NonPublic);
            FieldInfo sizeField = typeof(ImageListStreamer).GetField("image_size", BindingFlags.Instance | BindingFlags.NonPublic);
            if (stream != null && imagesField != null && imagesField.FieldType == typeof(Image[]))
            {
                imagesField.SetValue(stream, images);
                if (sizeField != null && sizeField.FieldType == typeof(Size))
                {
                    sizeField.SetValue(stream, new Size(Size, Size));
                }
            }
            return stream;
        }
    }
}
