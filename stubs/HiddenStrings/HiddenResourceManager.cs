// Stand-in for the designers' hidden resources: the .resx files were not shipped, so the component resource
// manager a designer reads gives an item or control without text its key as a placeholder, and the only
// object the designers read from it (an image list's ImageStream) is answered with 32 blank 16x16 images,
// enough for every index the designers name.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

public class HiddenResourceManager : ComponentResourceManager
{
    public HiddenResourceManager(Type t) : base(t) { }

    /// <summary>The texts the resource held are hidden: an item or control left without text shows its key instead.</summary>
    public override void ApplyResources(object value, string objectName, CultureInfo culture)
    {
        switch (value)
        {
            case ToolStripSeparator _:
            case ToolStripControlHost _:
                break;
            case ToolStripItem item when string.IsNullOrEmpty(item.Text):
                item.Text = Placeholder(objectName);
                // 图标也在资源里：只显示图标的项改为同时显示文字
                if (item.DisplayStyle == ToolStripItemDisplayStyle.Image)
                {
                    item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                }
                break;
            case ButtonBase _:
            case Label _:
            case TabPage _:
            case GroupBox _:
                System.Windows.Forms.Control control = (System.Windows.Forms.Control)value;
                if (string.IsNullOrEmpty(control.Text)) control.Text = Placeholder(objectName);
                break;
        }
    }

    /// <summary>A key that is itself a hidden-string placeholder stays as it is.</summary>
    private static string Placeholder(string key) => key.StartsWith("#") ? key : "#" + key;

    /// <summary>A hidden text read by its key (a combo box's items) is the key's placeholder.</summary>
    public override string GetString(string name, CultureInfo culture) => Placeholder(name);

    public override object GetObject(string name)
    {
        Image[] images = new Image[32];
        for (int i = 0; i < images.Length; i++) { images[i] = new Bitmap(16, 16); }
        // Mono's streamer carries its images in fields that only its deserialising constructor fills.
        FieldInfo field = typeof(ImageListStreamer).GetField("images", BindingFlags.Instance | BindingFlags.NonPublic);
        if (field == null)
        {
            ImageList list = new ImageList();
            list.Images.AddRange(images);
            return list.ImageStream;
        }
        ImageListStreamer stream = (ImageListStreamer)FormatterServices.GetUninitializedObject(typeof(ImageListStreamer));
        field.SetValue(stream, images);
        typeof(ImageListStreamer).GetField("image_size", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(stream, new Size(16, 16));
        return stream;
    }
}
