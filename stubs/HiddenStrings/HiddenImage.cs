// Stand-in for the hidden toolbar images: the pictures were in the resources this build does not have, so each
// image is a placeholder made from its own name (its first letters drawn small), the same name always giving
// the same picture.
using System.Drawing;
using System.Runtime.CompilerServices;

internal static class HiddenImage
{
    internal static Bitmap Of([CallerMemberName] string name = "")
    {
        Bitmap image = new Bitmap(16, 16);
        using (Graphics g = Graphics.FromImage(image))
        using (Font font = new Font(FontFamily.GenericSansSerif, 5.5f))
        {
            g.DrawString(name.Length > 3 ? name.Substring(0, 3) : name, font, Brushes.DarkOrange, -1, 3);
        }
        return image;
    }
}
