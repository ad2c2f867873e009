/*
 * Singleton front end that drives the inherited vision operations in cloneobject.visionOperates
 * and mirrors their state into the shared PLC table CameraBase.Bit_Base, one slot per operation
 * index. Init must run first to create Cam, its CameraMan, the stopwatch array and the 50 ms
 * timer. Run then seeds every slot, routes the static VisionOperate callbacks to this instance,
 * and, if the PLC is running, hooks WorkEx to PLC.Work and starts the timer. WorkEx turns trigger
 * requests written into the table into single or continuous runs. The state callback writes
 * results and CameraState back and raises TriggerComplete when a run ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using QuintinAvision;
using IxroNix.Dispensing;
using IxroNix.Data;
using IxroNix.Dispensing.Main.Camera;
using static IxroNix.Data.PLC.CameraBase;

namespace IxroNix.Dispensing.Main.Camera
{
    public class Camera : C_KTvision
    {
        #region 事件和变量 



        /// <summary>
        /// Receives the index of the vision operation whose run reached RunState.End.
        /// </summary>
        public delegate void TriggerCompleteEventHandler(int Index);
        /// <summary>
        /// Shared by all instances; it is created in Init, started in Run and restarted only by its
        /// own tick handler.
        /// </summary>
        static System.Windows.Forms.Timer timer_Print;
        /// <summary>
        /// Init allocates only the array, sized by YK_Controler.GroupCount, so each element is null
        /// until assigned.
        /// </summary>
        public  Stopwatch[] Watchs;
        /// <summary>
        /// Set by Init; the static methods WorkEx, WindoesWorkEx and Run dereference it, so they
        /// need Init to have run.
        /// </summary>
        public static Camera Cam;
        TriggerCompleteEventHandler TriggerCompleteEvent;
        public event TriggerCompleteEventHandler TriggerComplete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                this.TriggerCompleteEvent = (TriggerCompleteEventHandler)Delegate.Combine(this.TriggerCompleteEvent, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                this.TriggerCompleteEvent = (TriggerCompleteEventHandler)Delegate.Remove(this.TriggerCompleteEvent, value);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnTriggerComplete(int index)//完成触发
        {
            // With no subscribers the completion is silently dropped.
            if (TriggerCompleteEvent != null)
            {
                TriggerCompleteEvent(index);
            }
        }

        private  static int mStartNum;
        public CameraMan Man;
        #endregion

        #region 初始化
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Init()
        {
            Cam = new Camera();
            // CameraMan gets a back-reference to the instance just created, so Cam is assigned
            // first.
            Cam.Man = new CameraMan(Cam);
            Cam.Watchs = new Stopwatch[IxroNix.YKM.YK_Controler.GroupCount];
            timer_Print = new System.Windows.Forms.Timer();
            // A 50 ms tick; the handler below stops and restarts it, so ticks do not overlap.
            timer_Print.Interval = 50; //设置间隔时间为50毫秒
            timer_Print.Tick += WindoesWorkEx;//到时间处理函数
        }
        #endregion

        #region 参数设置
        /// <summary>
        /// 起始工站号
        /// </summary>
        public static int StartNum { [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mStartNum; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { mStartNum = value; } }

        #endregion

        #region 视觉方法
        /// <summary>
        /// 抓取一张图像（虚拟相机）
        /// </summary>
        /// <param name="Index"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateImage(int Index)
        {
            // Captures into the operation's own buffer without returning the image; GetImage is
            // the variant that hands the bitmap back.
            this.cloneobject.visionOperates[Index].CaptureImage();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetImage(int Index)
        {
            Bitmap bmp= default(Bitmap);
            // bmp starts as null and is filled through the ref argument.
            this.cloneobject.visionOperates[Index].CaptureImage(ref bmp);
            return bmp;
        }

        /// <summary>
        /// 查詢當前任務是否完成
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe bool Busy(int Index)
        {
            // True when the shared state equals 0; Run seeds 1 and cloneobject_States later stores
            // the numeric RunState.
            return IxroNix.Data.PLC.CameraBase.Bit_Base[Index].CameraState == 0;
        }
        /// <summary>
        /// 获取任务号
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Jobnumber(int Index)
        {
            return this.cloneobject.visionOperates[Index].Jobnumber();
        }
		/// <summary>
		/// 设置当前工站标定(单次)
		/// </summary>
		/// <param name="Num"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SetTrigger(int Index, int Num,double X=0,double Y=0,double Angle=0)
        {
           
            // The defaults of 0 overwrite any offsets left by an earlier call, so omitting them
            // resets the tool position and angle.
            this.cloneobject.visionOperates[Index].ToolX = X;
            this.cloneobject.visionOperates[Index].ToolY = Y;
            this.cloneobject.visionOperates[Index].ToolPhi = Angle;
            return this.cloneobject.visionOperates[Index].RunOnce(Num);
		}

		/// <summary>
		/// 设置当前工站标定(高频)
		/// </summary>
		/// <param name="Num"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SetHighTrigger(int Index, int Num, double X = 0, double Y = 0, double Angle = 0)
		{

			this.cloneobject.visionOperates[Index].ToolX = X;
			this.cloneobject.visionOperates[Index].ToolY = Y;
			this.cloneobject.visionOperates[Index].ToolPhi = Angle;
			// Runs continuously for job Num until CloseHighTrigger calls RunStop.
			return this.cloneobject.visionOperates[Index].RunCycle(Num);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseHighTrigger(int Index)
		{
			this.cloneobject.visionOperates[Index].RunStop();
		}
		/// <summary>
		/// 获取距离误差
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe double GetDistanceErr(int Index)
        {
            // Reads the PLC table only; the vision operation is not consulted.
            return IxroNix.Data.PLC.CameraBase.Bit_Base[Index].CameraDistanceErr;
        }

        /// <summary>
        /// 更新距离误差
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe void SetDistanceErr(int Index,double value)
        {
            IxroNix.Data.PLC.CameraBase.Bit_Base[Index].CameraDistanceErr = value;
        }

        /// <summary>
        /// 获取角度误差
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe double GetAngleErr(int Index)
        {
            return IxroNix.Data.PLC.CameraBase.Bit_Base[Index].CameraAngleErr;
        }

        /// <summary>
        /// 更新角度误差
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public unsafe void SetAngleErr(int Index,double value)
        {
            IxroNix.Data.PLC.CameraBase.Bit_Base[Index].CameraAngleErr = value;
        }
        /// <summary>
        /// 获取所有算子
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<VisionResult> Result(int Index)
        {
            return this.cloneobject.visionOperates[Index].VisionResults;
        }

        /// <summary>
        /// 清除结果
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResultClear(int Index)
        {
            // Both result collections are emptied so the next SetResult does not publish stale
            // data.
            this.cloneobject.visionOperates[Index].VisionResults.Clear();
            this.cloneobject.visionOperates[Index].MoudelResults.Clear();
        }
        #endregion

        #region 主线程

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void WorkEx()
        {
            // Requests are polled per index: a single trigger (job number ≥ 0) wins over a
            // continuous request, and only one action is taken per index per pass; -1 means idle.
            for (int i = 0; i < Cam.cloneobject.visionOperates.Count; i++)
            {
                if (IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraTrigger >= 0)//单步触发
                {
                    if (Cam.SetTrigger(i, IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraTrigger))
                    {
                        // Cleared only when RunOnce succeeds, so a failed start is retried on the
                        // next WorkEx pass.
                        IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraTrigger = -1;
                    }
                }
                else if (IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraHighTrigger >= 0)//进入连续模式
                {
					Cam.SetHighTrigger(i, IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraHighTrigger);
					// Cleared whatever RunCycle returns, so a failed continuous start is not
					// retried.
					IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraHighTrigger = -1;
				}
                else if (IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraHighTrigger == -2)//关闭连续模式
                {
                    Cam.CloseHighTrigger(i);
					IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraHighTrigger = -1;
				}
			}

		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void WindoesWorkEx(object sender, EventArgs e)
        {
			// Stopped while the flags are processed and restarted only while PLC.Runing holds, so
			// the polling ends once the PLC stops.
			timer_Print.Stop();

			for (int i = 0; i < Cam.cloneobject.visionOperates.Count; i++)
			{
				// ManEnNoTime acts as a one-shot request: it is cleared and turned into Man[i] =
				// true.
				if (IxroNix.Data.PLC.CameraBase.Bit_Base[i].Man.ManEnNoTime)
				{
					IxroNix.Data.PLC.CameraBase.Bit_Base[i].Man.ManEnNoTime = false;
					Cam.Man[i] = true;
				}
			}
			if (IxroNix.Data.PLC.Runing)
            {
				timer_Print.Start();
			}
		}
        #endregion

        #region 初始化启动
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static unsafe void Run()//起始代码
        {
            int Count= Cam.cloneobject.visionOperates.Count;
            // Published before the empty check, so a count of 0 still reaches the PLC.
            IxroNix.Data.PLC.Sys[0].CameraOperatesCount= Count;
            if (Count == 0) return;
            for (int i = 0; i < Count; i++)
            {
                // Each slot starts in state 1 with both trigger fields idle (-1), so WorkEx does
                // not fire a stale request.
                IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraState = 1;
                IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraTrigger = -1;
                IxroNix.Data.PLC.CameraBase.Bit_Base[i].CameraHighTrigger = -1;
                SetResult(i, Cam.cloneobject.visionOperates[i].VisionResults);
            }


            // These callbacks are static on VisionOperate, so every operation reports through this
            // one Camera instance.
            VisionOperate.ImageOriginX = new ImageOrigin(Cam.cloneobject_ImageOriginX);
            VisionOperate.ImageOriginY = new ImageOrigin(Cam.cloneobject_imageOriginY);
            VisionOperate.ImageScale = new ImageScale(Cam.cloneobject_ImageScale);

            VisionOperate.States = new Status(Cam.cloneobject_States);

            if (IxroNix.Data.PLC.Runing)
            {
                // Hooked only if the PLC is already running when Run is called; each further call
                // adds another subscription, and WorkEx then runs once per subscription per event.
                IxroNix.Data.PLC.Work += WorkEx;
				timer_Print.Start();
			}
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
            // Delegates shutdown to the base class's FromClose.
            base.FromClose();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void cloneobject_ImageOriginX(int index, int value)
        {
            // index selects the operation in visionOperates, matching its Bit_Base slot.
            this.cloneobject.visionOperates[index].Set_OringinX(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void cloneobject_imageOriginY(int index, int value)
        {
            this.cloneobject.visionOperates[index].Set_OringinY(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void cloneobject_ImageScale(int index, double value)
        {
            this.cloneobject.visionOperates[index].Set_Scale(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        unsafe void cloneobject_States(int index, RunState state, Bitmap image)
        {
            // Ready and End both publish results, but only End raises TriggerComplete; other
            // states only update CameraState below.
            switch (state)
            {
                case RunState.Ready:
                    SetResult(index, this.cloneobject.visionOperates[index].VisionResults);
                    break;
                case RunState.End:
                    SetResult(index, this.cloneobject.visionOperates[index].VisionResults);
                    OnTriggerComplete(index);
                    break;
            }


            // Written after SetResult and the event, so TriggerComplete handlers still read the
            // previous CameraState.
            IxroNix.Data.PLC.CameraBase.Bit_Base[index].CameraState = (int)state;
        }
        #endregion
    }


   
}
