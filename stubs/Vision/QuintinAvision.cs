// Stand-in for the QuintinAvision vision library and its cameras: each vision operation grabs a
// blank image of its configured size, and a run reports the results set in RunResults.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuintinAvision
{
    public delegate void ImageOrigin(int index, int value);

    public delegate void ImageScale(int index, double value);

    public delegate void Status(int index, RunState state, Bitmap image);

    public delegate void Changecthread();

    /// <summary>运行状态：Running 为忙</summary>
    public enum RunState
    {
        Running,
        Ready,
        End
    }

    public enum ToolType
    {
        VISION_TOOL_QUINTIN
    }

    /// <summary>一个检测结果：Q_COL/Q_ROW 为位置（μm），Q_Angle 为角度。</summary>
    public class VisionResult
    {
        public int ModelNum;
        public ToolType Tooltype;
        public double Q_COL;
        public double Q_ROW;
        public double Q_Angle;
        public double Radius;
        public double Diameter;
        public double Circular;
        public double Q_Pscale;
        public double Q_Socre;
        public string str;
    }

    /// <summary>One camera with its vision job.</summary>
    public class VisionOperate
    {
        public static ImageOrigin ImageOriginX;
        public static ImageOrigin ImageOriginY;
        public static ImageScale ImageScale;
        public static Status States;

        private readonly int index;
        private int originX;
        private int originY;
        private double scale = 1.0;
        private int job;

        public string Operatename;
        internal int Width;
        internal int Height;
        public bool Cambool = true;
        public bool MultipleframeModel;
        /// <summary>连续触发中</summary>
        public bool Cycling;
        public double ToolX;
        public double ToolY;
        public double ToolPhi;
        /// <summary>The last image grabbed.</summary>
        internal Bitmap Image;
        public List<VisionResult> VisionResults = new List<VisionResult>();
        public List<VisionResult> MoudelResults = new List<VisionResult>();
        /// <summary>The results each run reports (set by a test or by hand).</summary>
        public List<VisionResult> RunResults = new List<VisionResult>();

        public VisionOperate(int index, string name, int width, int height)
        {
            this.index = index;
            Operatename = name;
            Width = width;
            Height = height;
            originX = width / 2;
            originY = height / 2;
        }

        public void CaptureImage()
        {
            Image = new Bitmap(Width, Height);
        }

        /// <summary>Gives a copy of a new image, or of the last one when Last is set and there is one.</summary>
        public void CaptureImage(ref Bitmap bmp, bool Last = false)
        {
            if (!Last || Image == null)
            {
                CaptureImage();
            }
            bmp = new Bitmap(Image);
        }

        /// <summary>图像原点 X（像素）</summary>
        public int GetoX() => originX;

        public int GetoY() => originY;

        /// <summary>比例（μm/像素）</summary>
        public double GetScale() => scale;

        public void Set_OringinX(int value) => originX = value;

        public void Set_OringinY(int value) => originY = value;

        public void Set_Scale(double value) => scale = value;

        public int Jobnumber() => job;

        /// <summary>Runs job Num once: grabs an image, reports RunResults and ends.</summary>
        public bool RunOnce(int Num)
        {
            job = Num;
            States?.Invoke(index, RunState.Running, null);
            CaptureImage();
            VisionResults.Clear();
            VisionResults.AddRange(RunResults);
            States?.Invoke(index, RunState.End, Image);
            return true;
        }

        public bool RunCycle(int Num)
        {
            Cycling = true;
            return RunOnce(Num);
        }

        public void RunStop()
        {
            Cycling = false;
            States?.Invoke(index, RunState.Ready, Image);
        }
    }

    public class CloneObject
    {
        public List<VisionOperate> visionOperates = new List<VisionOperate>();
    }

    /// <summary>The vision window: holds the cameras (visionOperates) and shows the first one's last image.</summary>
    public class C_KTvision : UserControl
    {
        /// <summary>Cameras a new vision window has, and their image size.</summary>
        internal static int CameraCount = 4;
        internal static Size ImageSize = new Size(640, 480);

        /// <summary>Raised when the vision jobs change: the stand-in's never do, so no handler is kept.</summary>
        public static event Changecthread ChangeCthread { add { } remove { } }

        public CloneObject cloneobject = new CloneObject();

        public C_KTvision()
        {
            for (int i = 0; i < CameraCount; i++)
            {
                cloneobject.visionOperates.Add(new VisionOperate(i, "CCD" + (i + 1), ImageSize.Width, ImageSize.Height));
            }
        }

        /// <summary>Results shown in the vision window: this one shows none.</summary>
        public static void SetResult(int index, List<VisionResult> results) { }

        public void Multipleframecamer(string name, bool on)
        {
            foreach (VisionOperate operate in cloneobject.visionOperates.Where(a => a.Operatename == name))
            {
                operate.MultipleframeModel = on;
            }
        }

        /// <summary>The vision settings window: there is none to open or close.</summary>
        public void OpenUImain() { }

        public void F_Mainclose() { }

        /// <summary>清除ROI：无ROI可清</summary>
        public void ClearRoi() => Invalidate();

        public void FromClose()
        {
            foreach (VisionOperate operate in cloneobject.visionOperates)
            {
                operate.Cycling = false;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Bitmap image = cloneobject.visionOperates.FirstOrDefault()?.Image;
            if (image != null)
            {
                e.Graphics.DrawImage(image, ClientRectangle);
            }
        }
    }

    public class ProjectInfo
    {
        public int ProjectID;
        public string ProjectName;
    }

    public class Job
    {
        public ProjectInfo ProjectInfo = new ProjectInfo();
    }

    public class Engine
    {
        public List<Job> L_jobList = new List<Job>();
    }

    /// <summary>The vision jobs on hand; the stand-in camera has none.</summary>
    public class Project
    {
        public static Project Instance { get; } = new Project();

        public Engine curEngine { get; } = new Engine();
    }

    /// <summary>相机编号选择：TextStr 为从 1 开始的相机号</summary>
    public class C_NdividualImage : NumericUpDown
    {
        public C_NdividualImage()
        {
            Minimum = 0;
            Maximum = C_KTvision.CameraCount;
        }

        public int TextStr
        {
            get => (int)Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }
    }
}
