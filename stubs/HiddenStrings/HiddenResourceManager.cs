// Stand-in for the designers' hidden resources: the .resx files were not shipped, so the component resource
// manager a designer reads applies nothing, and the only object the designers read from it (an image list's
// ImageStream) is answered with 32 blank 16x16 images, enough for every index the designers name.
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

    public override void ApplyResources(object value, string objectName, CultureInfo culture) { }

    public override object GetObject(string name) => GetObject(name, null);

    public override object GetObject(string name, CultureInfo culture)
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
