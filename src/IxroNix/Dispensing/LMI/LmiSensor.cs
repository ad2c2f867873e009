/*
 * Wraps a 3D line-profile sensor reached through the GoSdk, turns its uniform-surface data
 * messages into HALCON height images, and offers static helpers that post-process such images.
 * Connect finds the sensor by IP, caches its active Z area and registers matchDataHandler. That
 * handler decodes each surface, refreshes the shared DataContext scaling, replaces VisionImage and
 * raises CompleteEvent, which then stops the sensor. Start or Trigger begins acquisition, and
 * GetHeightValue samples the latest VisionImage through the DataContext scaling. The static
 * helpers save, load, subtract, shift, plane-level and sample images and build point clouds, and
 * they share -100 as the marker for a pixel without data.
 */
namespace IxroNix.Dispensing.LMI
{
    using Lmi3d.GoSdk.Messages;
    using Lmi3d.GoSdk;
    using Lmi3d.Zen.Io;
    using Lmi3d.Zen;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Media;
    using System.Windows.Forms;
    using SharpDX;
    using System.Linq;
    using HalconDotNet;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// One instance drives one sensor; Sensor stays null until Connect succeeds, and most members
    /// check for that before touching it.
    /// </summary>
    public class LmiSensor
    {
        public GoSensor Sensor;
        public static List<LmiSensor> Sensors = new List<LmiSensor>();
        /// <summary>
        /// Filled by matchDataHandler from every uniform-surface message and read by
        /// GetHeightValue, so its values describe the most recent surface only.
        /// </summary>
        public DataContext context = new DataContext();
        public bool EN;
        public HObject GreyImage;
        /// <summary>
        /// Backing field for IsCollecting: Start sets it true, a successful Stop sets it false, and
        /// Trigger refuses to fire while it is true.
        /// </summary>
        private bool isCollecting = false;
        public string Name = "";
        /// <summary>
        /// Fixed by the constructor; nothing in this class changes it afterwards.
        /// </summary>
        public readonly int Num;
        /// <summary>
        /// Replaced by matchDataHandler through the out parameter of GenHalconImage each time a
        /// surface arrives; it starts as an empty HALCON object.
        /// </summary>
        public HObject VisionImage;
        public short[] Contourline = new short[0];
        public byte[] Greyline = new byte[0];

        public event LogEventHandler LogEvent;
        public event StartEventHandler StartEvent;
        public event CompleteEventHandler CompleteEvent;
        public event LineCompleteEventHandler LineCompleteEvent;

        /// <summary>
        /// Both images begin as empty HALCON objects, so readers get an initialized object before
        /// any data has arrived.
        /// </summary>
        public LmiSensor(int Num)
        {
            this.Num = Num;
            HOperatorSet.GenEmptyObj(out this.VisionImage);
            HOperatorSet.GenEmptyObj(out this.GreyImage);
        }

        public GoAddressInfo Address
        {
            // Dereferences Sensor without a null check, so Connect must have succeeded before this
            // property is read.
            get { return this.Sensor.Address(); }
        }

        public bool IsConnected
        {
            get
            {
                if (this.Sensor == null)
                {
                    return false;
                }
                return this.Sensor.IsConnected();
            }
        }

        public bool IsCompatible
        {
            get
            {
                if (this.Sensor == null)
                {
                    return false;
                }
                return this.Sensor.IsCompatible();
            }
        }

        public bool IsCollecting
        {
            get { return this.isCollecting; }
            // Only assigns when the value changes; it raises nothing, so setting it never notifies
            // anyone.
            set
            {
                if (this.isCollecting != value)
                {
                    this.isCollecting = value;
                }
            }
        }

        private void OnLogEvent(string a) => LogEvent?.Invoke(a);
        /// <summary>
        /// StartEvent is raised from Start before Sensor.Start is called, so subscribers run while
        /// the sensor is still Ready.
        /// </summary>
        private void OnStartEvent()
        {
            StartEvent?.Invoke(this);
            this.OnUpdateDataEvent("开始连续采集");
        }
        /// <summary>
        /// Subscribers receive VisionImage before Stop runs, so every completed surface ends a
        /// running acquisition once handlers return.
        /// </summary>
        private void OnCompleteEvent(GoDataMessageType a)
        {
            CompleteEvent?.Invoke(this, VisionImage, a);
            this.OnUpdateDataEvent("拍摄完毕");
            this.Stop();
        }
        /// <summary>
        /// Hands subscribers whatever array Contourline currently holds.
        /// </summary>
        private void OnLineCompleteEvent()
        {
            LineCompleteEvent?.Invoke(this, Contourline);
            this.OnUpdateDataEvent("线采集成功");
        }
        private void OnUpdateDataEvent(string a)
        {

        }

        /// <summary>
        /// Returns true only if every step succeeds; any exception is shown in a message box and
        /// reported as false.
        /// </summary>
        public bool Connect(string IP)
        {
            try
            {
                KApiLib.Construct();
                GoSdkLib.Construct();
                GoSystem system = new GoSystem();
                KIpAddress address = KIpAddress.Parse(IP);
                // The SDK system object is local; the sensor handle is kept in Sensor for the rest
                // of the instance's life.
                this.Sensor = system.FindSensorByIpAddress(address);
                this.Sensor.Connect();
                // zStart and zRange are read once here for the Main role; later changes on the
                // sensor are not seen until Connect runs again.
                this.zStart = this.Sensor.Setup.GetActiveAreaZ(GoRole.Main);
                this.zRange = this.Sensor.Setup.GetActiveAreaHeight(GoRole.Main);
                system.EnableData(true);
                // From here on the SDK calls matchDataHandler for every data set the sensor sends.
                system.SetDataHandler(matchDataHandler);
                this.OnUpdateDataEvent("设备连接成功");
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                this.OnUpdateDataEvent(e.ToString());
                return false;
            }
        }

        public double zStart { get; private set; }

        public double zRange { get; private set; }

        /// <summary>
        /// Acquisition begins only when the sensor exists, is connected, reports CanStart and is in
        /// the Ready state; otherwise it returns false after logging why.
        /// </summary>
        public bool Start()
        {
            if (this.Sensor != null)
            {
                // CanStart is read once up front so the failure branch can report it alongside the
                // connection and state checks.
                var b = this.Sensor.CanStart();
                if (this.Sensor != null && this.Sensor.IsConnected() && b && this.Sensor.State == GoState.Ready)
                {
                    this.IsCollecting = true;
                    this.OnStartEvent();
                    this.Sensor.Start();
                    this.OnUpdateDataEvent("开始采集");
                    return true;
                }
                else
                {
                    // The checks are independent, so one failed call can log several reasons.
                    if (!this.IsConnected)
                    {
                        this.OnLogEvent("开始失败，相机未连接");
                    }
                    if (!b)
                    {
                        this.OnLogEvent("开始失败，相机未设置");
                    }
                    if (this.Sensor.State != GoState.Ready)
                    {
                        this.OnLogEvent($@"开始失败，相机处于{this.Sensor.State}状态");
                    }
                    return false;
                }

            }
            this.OnLogEvent("开始失败，相机未找到");
            return false;
        }
        /// <summary>
        /// Works only while the sensor is Running; in any other state it returns false and
        /// IsCollecting keeps its value.
        /// </summary>
        public bool Stop()
        {
            if (this.Sensor != null && this.Sensor.IsConnected() && this.Sensor.State == GoState.Running)
            {
                this.Sensor.Stop();
                this.IsCollecting = false;
                this.OnUpdateDataEvent("开始停止");
                return true;
            }
            return false;
        }
        /// <summary>
        /// Does nothing, and reports nothing, when the sensor is missing, disconnected or already
        /// collecting.
        /// </summary>
        public void Trigger()
        {
            if (this.Sensor != null && this.Sensor.IsConnected() && !this.IsCollecting)
            {
                this.Sensor.Trigger();
                this.OnUpdateDataEvent("开始拍摄");
            }
        }
        public void LogIn(GoUser user, string password)
        {
            if (this.Sensor != null && this.Sensor.IsConnected())
            {
                this.Sensor.LogIn(user, password);
            }
        }
        /// <summary>
        /// Converts world x and y to pixel column and row by subtracting the offset and dividing by
        /// the resolution, then averages VisionImage inside a circle of diameter size. Example: x =
        /// 5, xOffset = -10, xResolution = 0.05 gives column 300; size 1 gives a radius of 10
        /// pixels. It returns 0 when VisionImage is null.
        /// </summary>
        public float GetHeightValue(float x, float y, int size)
        {
            var z = 0f;
            if (this.VisionImage != null)
            {
                HTuple hv_X = (HTuple)((x - context.xOffset) / context.xResolution);
                HTuple hv_Y = (HTuple)((y - context.yOffset) / context.yResolution);
                // The radius uses xResolution alone, so the circle is only round in world units
                // when both resolutions match.
                HTuple hv_Radius = (HTuple)(size / context.xResolution / 2.0);
                HObject ho_ImageReduced, ho_Region;
                HOperatorSet.GenCircle(out ho_Region, hv_Y, hv_X, hv_Radius);
                HOperatorSet.ReduceDomain(this.VisionImage, ho_Region, out ho_ImageReduced);
                HTuple hv_SD, hv_MN;
                // The domain of ho_ImageReduced acts as the region, so the mean covers exactly the
                // circle's pixels, -100 markers included.
                HOperatorSet.Intensity(ho_ImageReduced, this.VisionImage, out hv_MN, out hv_SD);

                // The mean is returned as a float, keeping fractions of a millimetre.
                z = (float)hv_MN.D;
            }
            return z;
        }
        /// <summary>
        /// Acts only on data sets holding three or more messages; it examines items 1 and 2,
        /// skipping item 0 and anything after item 2, and of those it handles only uniform-surface
        /// messages.
        /// </summary>
        private void matchDataHandler(KObject _dataObj)
        {
            GoDataSet data = (GoDataSet)_dataObj;

            if (data.Count != 2)
            {
                if (data.Count >= 3)
                {
                    // Each data message are processed based on their message type.
                    for (int i = 1; i < 3; ++i)
                    {
                        GoDataMsg dataObj = (GoDataMsg)data.Get(i);
                        switch (dataObj.MessageType)
                        {
                            case GoDataMessageType.UniformSurface:
                                {
                                    GoUniformSurfaceMsg profileMsg = (GoUniformSurfaceMsg)dataObj;
                                    long lWidth = profileMsg.Width;
                                    long lLength = profileMsg.Length;
                                    // Resolutions are divided by one million and offsets by one
                                    // thousand, turning the SDK's nanometres and micrometres into
                                    // millimetres.
                                    context.xResolution = profileMsg.XResolution / 1000000.0;
                                    context.yResolution = profileMsg.YResolution / 1000000.0;
                                    context.zResolution = profileMsg.ZResolution / 1000000.0;
                                    context.xOffset = profileMsg.XOffset / 1000.0;
                                    context.yOffset = profileMsg.YOffset / 1000.0;
                                    context.zOffset = profileMsg.ZOffset / 1000.0;

                                    // One int16 per pixel, width columns by length rows; the
                                    // product is narrowed to int.
                                    int size = (int)(lWidth * lLength);
                                    // Marshal data into short array
                                    short[] Arr = new short[size];
                                    System.Runtime.InteropServices.Marshal.Copy(profileMsg.Data, Arr, 0, (Arr.Length));

                                    var tempArr = new float[size];
                                    var zOffset = (float)context.zOffset;
                                    var zResolution = (float)context.zResolution;
                                    for (int idx = 0; idx < size; idx++)
                                    {
                                        // The int16 minimum marks a pixel without data and becomes
                                        // -100; any other raw value becomes the negated height.
                                        // Example: raw 1000, zResolution 0.001, zOffset 5 gives
                                        // -(5 + 1) = -6.
                                        tempArr[idx] = Arr[idx] == -32768 ? -100 : (-((zOffset + zResolution * Arr[idx] - 0)));//单位毫米
                                    }
                                    // VisionImage is assigned even if building the image fails, in
                                    // which case it becomes an empty HObject and no event is
                                    // raised.
                                    if (this.GenHalconImage(tempArr, lWidth, lLength, out this.VisionImage))
                                    {
                                        this.OnCompleteEvent(dataObj.MessageType);
                                    }

                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the HALCON pixel type from the array's runtime type name and builds a
        /// single-channel image from its memory. Any other array type, double included, and any
        /// exception give false.
        /// </summary>
        public bool GenHalconImage(object pointsArr, long width, long height, out HObject image)
        {
            image = new HObject();
            try
            {
                string type = "";
                switch (pointsArr.GetType().Name)
                {
                    // An Int16 array is labelled "int2", HALCON's signed 2-byte type, and a float
                    // array is labelled "real", HALCON's 4-byte float type.
                    case "Int16[]":
                        type = "int2";
                        break;
                    case "Single[]":
                        type = "real";
                        break;
                    case "Double[]":
                    default:
                        return false;
                }
                // Pinning keeps the array at a fixed address while GenImage1 reads from the
                // pointer; the handle is freed even if GenImage1 throws.
                System.Runtime.InteropServices.GCHandle gchandle = System.Runtime.InteropServices.GCHandle.Alloc(pointsArr, System.Runtime.InteropServices.GCHandleType.Pinned);
                IntPtr bytearrayPtr = gchandle.AddrOfPinnedObject();
                try
                {
                    HOperatorSet.GenImage1(out image, type, width, height, bytearrayPtr);
                }
                finally
                {
                    if (gchandle.IsAllocated)
                    {
                        gchandle.Free();
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on every call, whether it succeeds or fails.
                GC.Collect();
            }
        }

        /// <summary>
        /// Returns false when the sensor is disconnected, without asking it.
        /// </summary>
        public bool FileExists(string name)
        {
            return this.IsConnected && this.Sensor.FileExists(name);
        }

        /// <summary>
        /// This and the following file and job methods forward to the sensor only while connected,
        /// and otherwise do nothing and raise nothing.
        /// </summary>
        public void CopyFile(string sourceName, string destName)
        {
            if (this.IsConnected)
            {
                this.Sensor.CopyFile(sourceName, destName);
            }
        }

        public void DeleteFile(string name)
        {
            if (this.IsConnected)
            {
                this.Sensor.DeleteFile(name);
            }
        }

        public void DownloadFile(string sourceName, string destPath)
        {
            if (this.IsConnected)
            {
                this.Sensor.DownloadFile(sourceName, destPath);
            }
        }

        public void UploadFile(string sourcePath, string destName)
        {
            if (this.IsConnected)
            {
                this.Sensor.UploadFile(sourcePath, destName);
            }
        }

        /// <summary>
        /// When disconnected, fileName and changed come back exactly as passed in.
        /// </summary>
        public void LoadedJob(ref string fileName, ref bool changed)
        {
            if (this.IsConnected)
            {
                this.Sensor.LoadedJob(ref fileName, ref changed);
            }
        }

        /// <summary>
        /// filePath and fileName are joined with no separator, so filePath must end in one.
        /// Example: "out/" and "scan" give "out/scan.tif".
        /// </summary>
        public static bool SaveImage(HObject image, string filePath, string fileName)
        {
            string destination = filePath + fileName + ".tif";
            try
            {
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // Any existing file at the destination is deleted first, so the write replaces it.
                if (File.Exists(destination))
                {
                    File.Delete(destination);
                }
                // Pixels outside the image's domain are written with the value -100, the same
                // marker used for missing data.
                HOperatorSet.WriteImage(image, "tiff", -100, destination);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(destination + "保存文件失败" + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Subtracts the stored base image from the live image, keeping the -100 marker wherever
        /// the live pixel was invalid. A missing base file returns the input object unchanged.
        /// </summary>
        public static HObject SubBaseImage(HObject Image, string BaseImage)
        {
            if (!File.Exists(BaseImage))
            {
                return Image;
            }
            var Image1 = GetImage(BaseImage);
            HOperatorSet.GetImageSize(Image, out var hv_Width, out var hv_Height);

            // Pixels above -100 up to 10000 count as valid in the live image. Every pixel
            // outside that range is painted -100 after the base image is subtracted, so invalid
            // input stays invalid in the result.
            HOperatorSet.Threshold(Image, out HObject out1, -100, 10000);
            HOperatorSet.Threshold(Image, out HObject invalid, -100, -100);
            HOperatorSet.Difference(out1, invalid, out out1);
            HObject out3;
            HObject ho_Rectangle;
            HObject ho_Difference;
            // Computes Image minus Image1 with a factor of 1 and no added constant; both images
            // must have the same size.
            HOperatorSet.SubImage(Image, Image1, out out3, 1, 0);
            // The full-frame rectangle minus the valid region gives every invalid pixel, and those
            // are painted -100 in the difference image.
            HOperatorSet.GenRectangle1(out ho_Rectangle, 0, 0, hv_Height - 1, hv_Width - 1);
            HOperatorSet.Difference(ho_Rectangle, out1, out ho_Difference);
            HOperatorSet.PaintRegion(ho_Difference, out3, out Image, -100.0d, "fill");

            return Image;
        }

        /// <summary>
        /// Shifts the image by Xoffset columns and Yoffset rows within its original size, then
        /// paints the strips that slide into view with -100. The transformed copy is what gets
        /// painted, so the caller's image is not modified.
        /// </summary>
        public static HObject ImageOffset(HObject image, int Xoffset, int Yoffset)
        {
            HObject hImage = image;
            HOperatorSet.GetImageSize(hImage, out var hv_Width, out var hv_Height);
            HTuple hv_HomMat2D = new HTuple();
            HOperatorSet.HomMat2dIdentity(out hv_HomMat2D);
            // HALCON's translation takes the row shift first, so Yoffset moves rows and Xoffset
            // moves columns.
            HOperatorSet.HomMat2dTranslate(hv_HomMat2D, Yoffset, Xoffset, out hv_HomMat2D);
            HOperatorSet.AffineTransImage(hImage, out hImage, hv_HomMat2D, "constant", "false");
            if (Yoffset >= 0)
            {
                // The rectangle bounds are inclusive, so a positive shift paints one more row than
                // it moves. Example: Yoffset 5 paints rows 0 to 5, and Yoffset 0 still paints row
                // 0.
                HOperatorSet.GenRectangle1(out var ho_Rectangle, 0, 0, Yoffset, hv_Width - 1);
                HOperatorSet.OverpaintRegion(hImage, ho_Rectangle, -100, "fill");
            }
            else
            {
                // A negative shift paints only the vacated rows. Example: height 100 and Yoffset
                // -5 paint rows 95 to 99.
                HOperatorSet.GenRectangle1(out var ho_Rectangle, hv_Height + Yoffset, 0, hv_Height - 1, hv_Width - 1);
                HOperatorSet.OverpaintRegion(hImage, ho_Rectangle, -100, "fill");
            }
            // Columns follow the same rules as rows: a non-negative Xoffset paints columns 0 to
            // Xoffset, a negative one the last -Xoffset columns.
            if (Xoffset >= 0)
            {
                HOperatorSet.GenRectangle1(out var ho_Rectangle, 0, 0, hv_Height - 1, Xoffset);
                HOperatorSet.OverpaintRegion(hImage, ho_Rectangle, -100, "fill");
            }
            else
            {
                HOperatorSet.GenRectangle1(out var ho_Rectangle, 0, hv_Width + Xoffset, hv_Height - 1, hv_Width - 1);
                HOperatorSet.OverpaintRegion(hImage, ho_Rectangle, -100, "fill");
            }

            return hImage;
        }

        /// <summary>
        /// Per-pixel resolutions and origin offsets of the last surface, in millimetres, written by
        /// matchDataHandler.
        /// </summary>
        public class DataContext
        {
            public double xResolution;
            public double yResolution;
            public double zResolution;
            public double xOffset;
            public double yOffset;
            public double zOffset;
            public uint serialNumber;
        }

        /// <summary>
        /// Settings for ExeFitPlaneThree, GetReduceRegion and ImageToDotCloud; ExeFitPlaneThree
        /// also writes its results back into Error and Offset.
        /// </summary>
        public class FitPlaneThreeParam
        {
            public bool Enable = true;

            /// <summary>
            /// Sample positions in world units, measured from the image centre; ExeFitPlaneThree
            /// converts them with xResolution and yResolution.
            /// </summary>
            public List<System.Drawing.PointF> inputPoint = new List<System.Drawing.PointF>();

            /// <summary>
            /// Dilation size in pixels around each sample point; ExeFitPlaneThree rejects values
            /// below 1.
            /// </summary>
            public double inputDilationValue = 1;

            public DilationShape inputDilationShape = DilationShape.Rectangele;

            public double xResolution = 1;

            public double yResolution = 1;

            /// <summary>
            /// Integer shrink factor for GetReduceRegion and ImageToDotCloud; ImageToDotCloud
            /// multiplies coordinates by it again to get back to world units.
            /// </summary>
            public int xyRatio = 3;

            public bool EnableJudgePointOffset = true;
            /// <summary>
            /// Largest allowed spread between the per-point median heights when
            /// EnableJudgePointOffset is on.
            /// </summary>
            public double EnableJudgePointOffsetMax = 2;
            /// <summary>
            /// ImageToDotCloud keeps only points whose height, after zStart is added, lies between
            /// MinZ and MaxZ; ZoomZ then scales the kept heights.
            /// </summary>
            public double MaxZ = double.MaxValue;
            public double MinZ = double.MinValue;
            public float ZoomZ = 1;
            public double Offset;
            public string Error = string.Empty;

            public enum DilationShape
            {
                Circle,
                Rectangele
            }
        }

        /// <summary>
        /// Settings for ExeGetGray: sample points with a reference Z each, the neighbourhood size
        /// and shape, and the Height added to every reference Z.
        /// </summary>
        public class GetGrayParam
        {
            public List<Vector3D> inputPoint = new List<Vector3D>();

            public double inputDilationValue = 3;

            public DilationShape inputDilationShape = DilationShape.Rectangele;

            public double xResolution = 1;

            public double yResolution = 1;

            public double Height = 1;

            public string Error = string.Empty;

            public enum DilationShape
            {
                Circle,
                Rectangele
            }
        }

        public delegate void CompleteEventHandler(LmiSensor sender, HObject VisionImage, GoDataMessageType MessageType);

        public delegate void LineCompleteEventHandler(LmiSensor sender, short[] Contourline);

        public delegate void LogEventHandler(string log);

        public delegate void StartEventHandler(LmiSensor sender);

        /// <summary>
        /// Levels a height image by fitting a plane through the pixels around the sample points and
        /// replacing each pixel with its value relative to that plane. Invalid settings set Error
        /// and return false, leaving outputImage as the input; a disabled fit returns false without
        /// clearing Error.
        /// </summary>
        public static bool ExeFitPlaneThree(HObject inputImage, FitPlaneThreeParam param, out HObject outputImage)
        {
            outputImage = inputImage;
            if (!param.Enable)
            {
                return false;
            }
            param.Error = "";
            try
            {
                if (inputImage == null || !inputImage.IsInitialized())
                {
                    param.Error = "输入的图像为空";
                    return false;
                }
                if (param.inputPoint == null || param.inputPoint.Count == 0)
                {
                    param.Error = "输入的点位数组为空";
                    return false;
                }
                if (param.inputDilationValue < 1)
                {
                    param.Error = $@"输入的膨胀参数({param.inputDilationValue})异常";
                    return false;
                }
                if (param.xResolution <= 0)
                {
                    param.Error = $@"输入的X方向分辨率参数({param.xResolution})异常";
                    return false;
                }
                if (param.yResolution <= 0)
                {
                    param.Error = $@"输入的Y方向分辨率参数({param.yResolution})异常";
                    return false;
                }
                if (param.xyRatio < 1)
                {
                    param.Error = $@"输入的xy轴比率参数({param.xyRatio})异常";
                    return false;
                }


                HOperatorSet.GetImageSize(inputImage, out HTuple w, out HTuple h);
                List<double> arry_x = new List<double>();
                List<double> arry_y = new List<double>();
                foreach (var item in param.inputPoint)
                {
                    // Points are mapped around the image centre, with arry_y receiving columns and
                    // arry_x rows. Example: width 1000, xResolution 0.02 and X = 1 give column
                    // 550.
                    arry_y.Add((item.X / param.xResolution) + (w / 2d));
                    arry_x.Add((item.Y / param.yResolution) + (h / 2d));
                }

                HOperatorSet.GenRegionPoints(out HObject regionPoint, arry_x.ToArray(), arry_y.ToArray());
                HObject regionDilation3;
                switch (param.inputDilationShape)
                {
                    case FitPlaneThreeParam.DilationShape.Circle:
                        HOperatorSet.DilationCircle(regionPoint, out regionDilation3, param.inputDilationValue);
                        break;
                    case FitPlaneThreeParam.DilationShape.Rectangele:
                        HOperatorSet.DilationRectangle1(regionPoint, out regionDilation3, param.inputDilationValue, param.inputDilationValue);
                        break;
                    default:
                        param.Error = $@"传入的模型类型错误 {param.inputDilationShape}";
                        return false;
                }
                HOperatorSet.GetDomain(inputImage, out HObject domain);
                // A percent of 0 makes MinMaxGray return the absolute minimum and maximum over the
                // whole domain.
                HOperatorSet.MinMaxGray(domain, inputImage, 0, out HTuple min, out HTuple max, out HTuple range);
                HOperatorSet.Threshold(inputImage, out HObject regionValid, min, max);//获取有效区域，基于灰度域
                HOperatorSet.Intersection(regionValid, regionDilation3, out HObject regionIntersection);//取交集

                HOperatorSet.GetRegionPoints(regionIntersection, out HTuple rows, out HTuple columns);
                HOperatorSet.GetGrayval(inputImage, rows, columns, out HTuple values);
                // A plane needs at least three samples.
                if (values.Length < 3)
                {
                    param.Error = $@" 处理范围的点有效像素不足3个，当前数量为：{values.Length} ";
                    return false;
                }
                //检查信号偏差是否过大
                //判断每一个信号是否位于允许偏差
                if (param.EnableJudgePointOffset)
                {
                    List<double> signalMedianList = new List<double>();
                    for (int i = 0; i < arry_x.Count; i++)
                    {
                        HOperatorSet.GenRegionPoints(out HObject regionPointSingle, arry_x[i], arry_y[i]);
                        switch (param.inputDilationShape)
                        {
                            case FitPlaneThreeParam.DilationShape.Circle:
                                HOperatorSet.DilationCircle(regionPointSingle, out regionPointSingle, param.inputDilationValue);
                                break;
                            case FitPlaneThreeParam.DilationShape.Rectangele:
                                HOperatorSet.DilationRectangle1(regionPointSingle, out regionPointSingle, param.inputDilationValue, param.inputDilationValue);
                                break;
                            default:
                                param.Error = $@"传入的模型类型错误 {param.inputDilationShape}";
                                return false;
                        }

                        HOperatorSet.Intersection(regionValid, regionPointSingle, out regionPointSingle);//取交集

                        HOperatorSet.GetRegionPoints(regionPointSingle, out HTuple rowsSingle, out HTuple columnsSingle);
                        HOperatorSet.GetGrayval(inputImage, rowsSingle, columnsSingle, out HTuple valuesSingle);

                        // One point with no usable pixel fails the whole fit.
                        if (valuesSingle.Length <= 0)
                        {
                            param.Error = $@"采集点{i} X={arry_x[i]} Y={arry_y[i]} 区域值校验失败 ，当前数量为：{valuesSingle.Length} ";
                            return false;
                        }
                        signalMedianList.Add((double)valuesSingle.TupleMedian());//信号位移 单位UM
                    }

                    // When the medians spread wider than EnableJudgePointOffsetMax, Error is set
                    // and the method returns false without fitting.
                    if (signalMedianList.Max() - signalMedianList.Min() > param.EnableJudgePointOffsetMax)
                    {
                        param.Error = $@"采集点合格性校验出错，信号偏差：{signalMedianList.Max() - signalMedianList.Min() }, 允许偏差{param.EnableJudgePointOffsetMax}";
                        return false;
                    }
                }

                // The cloud uses column as x, row as y and pixel value as z, so the fit mixes
                // pixel units in x and y with height units in z.
                HOperatorSet.GenObjectModel3dFromPoints(columns, rows, values, out HTuple objectModel3DID);

                HTuple primitiveType = new HTuple(new string[] { "shape", "primitive_parameter" });
                HTuple estimationMethod = new HTuple(new string[] { "least_squares", "least_squares" });
                HOperatorSet.FitPrimitivesObjectModel3d(objectModel3DID, primitiveType, estimationMethod, out HTuple parame);
                HOperatorSet.GetObjectModel3dParams(parame, "primitive_param_3d", out HTuple param1);
                HOperatorSet.GetObjectModel3dParams(parame, "primitive_param_error", out HTuple paramError);

                HTuple hv_a, hv_b, hv_c, hv_d;
                // The first four entries of primitive_param_3d are taken as the plane coefficients
                // a, b, c and d.
                hv_a = param1[0];
                hv_b = param1[1];
                hv_c = param1[2];
                hv_d = param1[3];

                HOperatorSet.GetRegionPoints(regionValid, out HTuple rows2, out HTuple columns2);//整张图中过阈值的点
                HOperatorSet.GetGrayval(inputImage, rows2, columns2, out HTuple values2);
                // Offset is the mean raw height of the sample pixels, taken before any correction.
                param.Offset = (double)(values.TupleMean());

                // Every pixel in the valid region becomes a * column + b * row + c * value - d,
                // its offset from the fitted plane.
                HTuple correctValues = hv_a * columns2 + hv_b * rows2 + hv_c * values2 - hv_d;
                // .D reads only the first element, so if that value is positive the whole tuple is
                // negated. Example: a first value of 0.3 flips the sign of every pixel.
                if (correctValues.D > 0)
                {
                    correctValues = -correctValues;
                }
                HTuple correctedGrayValues = correctValues;

                // Correcting a copy leaves the input image untouched; pixels outside the valid
                // region keep their original values in the copy.
                HOperatorSet.CopyImage(inputImage, out HObject correctedImage);
                HOperatorSet.SetGrayval(correctedImage, rows2, columns2, correctedGrayValues);

                outputImage = correctedImage;
                return true;
            }
            catch (Exception ex)
            {
                param.Error = $@"错误：" + ex.Message;
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// For each sample point, averages the image over a dilated neighbourhood and adds zStart.
        /// It also reports that sum minus the point's Z and Height. Example: mean -3, zStart 10, Z
        /// 2, Height 1 give 7 and 4.
        /// </summary>
        public static bool ExeGetGray(HObject inputImage, GetGrayParam param, double zStart, out List<double> outputGray, out List<double> GTC_Gray)
        {
            outputGray = new List<double>();
            GTC_Gray = new List<double>();
            param.Error = "";
            try
            {
                if (inputImage == null || !inputImage.IsInitialized())
                {
                    param.Error = "输入的图像为空";
                    return false;
                }
                if (param.inputPoint == null || param.inputPoint.Count == 0)
                {
                    param.Error = "输入的点位数组为空";
                    return false;
                }
                if (param.inputDilationValue < 1)
                {
                    param.Error = $@"输入的膨胀参数({param.inputDilationValue})异常";
                    return false;
                }

                HOperatorSet.GetImageSize(inputImage, out HTuple w, out HTuple h);
                foreach (var pos in param.inputPoint)
                {
                    // Rows come from Y and columns from X, both centred on the image like
                    // ExeFitPlaneThree; unlike there, the resolutions are not validated.
                    HOperatorSet.GenRegionPoints(out HObject regionPoint, (pos.Y / param.yResolution) + (h / 2d), (pos.X / param.xResolution) + (w / 2d));
                    HObject regionDilation3;
                    switch (param.inputDilationShape)
                    {
                        case GetGrayParam.DilationShape.Circle:
                            HOperatorSet.DilationCircle(regionPoint, out regionDilation3, param.inputDilationValue);
                            break;
                        case GetGrayParam.DilationShape.Rectangele:
                            HOperatorSet.DilationRectangle1(regionPoint, out regionDilation3, param.inputDilationValue, param.inputDilationValue);
                            break;
                        default:
                            param.Error = $@"传入的模型类型错误 {param.inputDilationShape}";
                            // An unknown shape records NaN in both lists so they stay one entry
                            // per point.
                            outputGray.Add(double.NaN);
                            GTC_Gray.Add(double.NaN);
                            continue;
                    }
                    HOperatorSet.Intensity(regionDilation3, inputImage, out HTuple meanGry, out HTuple dev);
                    // GTC_Gray.Count still equals the index of the current point, because both
                    // lists grow by exactly one entry per point.
                    GTC_Gray.Add((double)((-(param.inputPoint[GTC_Gray.Count].Z + param.Height)) + meanGry + zStart));

                    outputGray.Add((double)(meanGry + zStart));
                }
                // After an exception the lists keep the entries added before the failure.
                return true;
            }
            catch (Exception ex)
            {
                param.Error = $@"错误：" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns an uninitialized HObject when the file is missing or cannot be read; a read
        /// error is also shown in a message box.
        /// </summary>
        public static HObject GetImage(string filePath)
        {
            HObject hObject = new HObject();
            try
            {
                if (File.Exists(filePath))
                {
                    HOperatorSet.ReadImage(out hObject, filePath);
                }
                return hObject;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return hObject;
            }
        }

        /// <summary>
        /// 获取一定范围的区域
        /// </summary>
        public static void GetReduceRegion(HObject inputImage, FitPlaneThreeParam param, out HObject reduceRegion)
        {
            reduceRegion = new HObject();
            try
            {
                // Shrinks by 1/xyRatio, the same zoom ImageToDotCloud applies, so the region fits
                // the shrunken image. Example: xyRatio 3 turns 900 by 600 into 300 by 200.
                HOperatorSet.ZoomImageFactor(inputImage, out HObject ho_MemoryBlock1, 1.0d / param.xyRatio, 1.0d / param.xyRatio, "constant");
                // The range -90 to 255 drops the -100 no-data marker and any height above 255.
                HOperatorSet.Threshold(ho_MemoryBlock1, out reduceRegion, -90, 255);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 图片数据滤波生成点云
        /// </summary>
        public static Vector3[] ImageToDotCloud(HObject VisionImage, HObject reduceRegion, FitPlaneThreeParam param, double zStart)
        {
            // On an exception the points gathered so far are returned, which may be none.
            List<Vector3> points = new List<Vector3>();
            try
            {
                // The size is read before zooming so the centre can be worked out from the
                // original dimensions.
                HOperatorSet.GetImageSize(VisionImage, out HTuple w, out HTuple h);
                //双线性压缩
                HOperatorSet.ZoomImageFactor(VisionImage, out VisionImage, 1.0d / param.xyRatio, 1.0d / param.xyRatio, "constant");
                //截取数据域
                HOperatorSet.ReduceDomain(VisionImage, reduceRegion, out VisionImage);
                //转换为3d点云
                HOperatorSet.GetRegionPoints(VisionImage, out HTuple row, out HTuple col);
                HOperatorSet.GetGrayval(VisionImage, row, col, out HTuple z);
                var zArr = z.ToDArr();
                var rowArr = row.ToIArr();
                var colArr = col.ToIArr();
                // wMid and hMid are the shrunken image's width and height, so halving them gives
                // its centre.
                var wMid = (int)(w / param.xyRatio);
                var hMid = (int)(h / param.xyRatio);
                var count = z.Length;
                for (int i = 0; i < count; i++)
                {
                    var zi = (float)(zArr[i] + zStart);
                    if (zi <= param.MaxZ && zi >= param.MinZ)
                    {
                        // Centres the shrunken pixel and scales it back to world units. Example:
                        // width 900, xyRatio 3, column 160 and xResolution 0.02 give (160 - 150) *
                        // 0.02 * 3 = 0.6.
                        points.Add(new Vector3((float)((colArr[i] - wMid / 2.0) * param.xResolution * param.xyRatio), (float)((rowArr[i] - hMid / 2.0) * param.yResolution * param.xyRatio), zi * param.ZoomZ));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return points.ToArray();
        }
    }
}
