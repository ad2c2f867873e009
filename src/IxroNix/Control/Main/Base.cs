using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxroNix.Control.Main
{
    /// <summary>
    /// 程序的公共运行环境：主窗体、数据目录、登录名、操作日志、图标换色。
    /// 各功能区的其余成员在 Base.&lt;功能区&gt;.cs 中。
    /// </summary>
    public static partial class Base
    {
        /// <summary>设计器中运行时为真（运行程序时为假）。</summary>
        public static bool IsDesignMode;

        /// <summary>程序主窗体（消息框的所有者、跨线程调用的目标）。</summary>
        public static Form MainForm;

        /// <summary>程序数据目录（末尾不带分隔符）。</summary>
        public static string AppDataPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        /// <summary>当前登录的用户名，写入操作日志。</summary>
        public static string LoginName = "";

        /// <summary>
        /// A single lock serializes all log writes, so lines from different threads do not
        /// interleave or collide on the file.
        /// </summary>
        private static readonly object logLock = new object();

        /// <summary>操作日志：每行加时间，按日写入数据目录下的 Log 文件夹。</summary>
        public static void AddLog(string text)
        {
            lock (logLock)
            {
                string dir = Path.Combine(AppDataPath, "Log");
                // CreateDirectory does nothing if the folder already exists. The file name uses
                // the date at write time, so a new file starts at midnight.
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), DateTime.Now.ToString("HH:mm:ss.fff") + "\t" + text + Environment.NewLine);
            }
        }

        /// <summary>
        /// 图标换色：灰度在 min 到 max 之间的像素取反色（透明度不变），
        /// 使黑色图标在暗色主题下变白、白色图标在亮色主题下变黑。
        /// </summary>
        public static void InvertColor(this Bitmap image, int min, int max)
        {
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    Color c = image.GetPixel(x, y);
                    // Integer luma with weights 0.299/0.587/0.114. White gives 255 and pure red
                    // gives 76245/1000 = 76.
                    int gray = (c.R * 299 + c.G * 587 + c.B * 114) / 1000;
                    if (gray >= min && gray <= max)
                    {
                        // Alpha is kept so transparent backgrounds stay transparent.
                        image.SetPixel(x, y, Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B));
                    }
                }
            }
        }
    }
}
