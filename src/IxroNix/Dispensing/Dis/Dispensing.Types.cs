/*
 * Turns the camera's vision results into stored correction positions once an operator confirms a
 * found-count dialog, then picks where the dispensing run continues. It also declares the event
 * delegates, enums and default-parameter struct used by the dispensing class. ShowVisionResults
 * reads the results for the owner's camera, scales and orders the points, and writes them into the
 * owner's CCD_Pos_List. It then raises VisionComplete, clears step flag S[3], and either ends the
 * group by clearing Busy or sets ResumeIndex and S[1]. Two small matcher classes hold a vision or
 * altimetry step and test whether an array record follows it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using static IxroNix.YKM.YK_Controler;
using IxroNix.Control;
using IxroNix.Data;
using IxroNix.Data.Main.BaseStructure;
using IxroNix.Dispensing.Main;
using IxroNix.YKM;
using System.Windows.Forms;
using System.Timers;
using System.Xml.Serialization;
using IxroNix.DispensingEx;
namespace IxroNix.Dispensing.Dis
{
	/// <summary>
	/// 点胶类
	/// </summary>
	public partial class Dispensing : IxroNix.DispensingEx.DispensingEx
	{
        internal sealed partial class RunState
        {
            /// <summary>
            /// Runs after a vision capture: pressing OK accepts the results and Cancel takes the
            /// failure path, so which branch runs is the operator's choice and does not depend on
            /// the counts.
            /// </summary>
            internal void ShowVisionResults()
            {
                // The dialog text is found count over expected FindCount, for example "3/4". OK is
                // accepted even when the two numbers differ.
                if (MessageBox.Show(owner: IxroNix.Control.Main.Base.MainForm, text: string.Format("{0}/{1}", Main.Camera.Camera.Cam.cloneobject.visionOperates[Owner.CameraNum].VisionResults.Count, Vision.FindCount), caption: "警告订单", buttons: MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    List<Main.Camera.Arrangement.Point2f> list = new List<Main.Camera.Arrangement.Point2f>();
                    for (int i = 0; i < Main.Camera.Camera.Cam.cloneobject.visionOperates[Owner.CameraNum].VisionResults.Count; i++)
                    {
                        // Column and row values are divided by 1000.0, so Q_COL 12345 becomes x
                        // 12.345. Column maps to x, row to y, and the angle is passed through
                        // unscaled.
                        list.Add(item: new Main.Camera.Arrangement.Point2f(x: (double)Main.Camera.Camera.Cam.cloneobject.visionOperates[Owner.CameraNum].VisionResults[i].Q_COL / 1000.0, y: (double)Main.Camera.Camera.Cam.cloneobject.visionOperates[Owner.CameraNum].VisionResults[i].Q_ROW / 1000.0, angle: Main.Camera.Camera.Cam.cloneobject.visionOperates[Owner.CameraNum].VisionResults[i].Q_Angle));
                    }
                    Main.Camera.Arrangement.Pathpara pathpara;
                    // IsBowShape chooses BowShape ordering, otherwise Line ordering, for the
                    // PointsArrange call below.
                    if (Vision.IsBowShape)
                    {
                        pathpara = Main.Camera.Arrangement.Pathpara.BowShape;
                    }
                    else
                    {
                        pathpara = Main.Camera.Arrangement.Pathpara.Line;
                    }
                    Main.Camera.Arrangement.Direction direction;
                    // Mode is compared as an integer: 0 selects the X direction and any other
                    // value selects Y.
                    if ((int)Vision.Mode == 0)
                    {
                        direction = Main.Camera.Arrangement.Direction.X;
                    }
                    else
                    {
                        direction = Main.Camera.Arrangement.Direction.Y;
                    }
                    // The list is replaced by the arranged result, so the slots are filled in
                    // arranged order and the arranged count drives the inner loop.
                    list = Main.Camera.Arrangement.PointsArrange(Points: list, LineSpacing: Vision.LineSpacing, Dir: direction, Pathpara: pathpara);
                    // SaveCount is the number of copies to store. With 0 nothing is written, but
                    // VisionComplete is still raised and the run still advances.
                    for (int i = 0; i < Vision.SaveCount; i++)
                    {
                        for (int j = 0; j < list.Count; j++)
                        {
                            // Target slot is savePosIndex + j + i * FindCount, so each saved copy i
                            // fills a block of FindCount entries. For example, with savePosIndex =
                            // 10 and FindCount = 4, copy 0 fills 10..13 and copy 1 fills 14..17.
                            // If the arranged list holds more points than FindCount, a copy writes
                            // into the next copy's block.
                            Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].X = Vision.X + Owner.GetOffsetX() + Owner.CurrOffset.X;
                            Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Y = Vision.Y + Owner.GetOffsetY() + Owner.CurrOffset.Y;
                            // Z takes the station height with no offset added.
                            Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Z = Vision.Z;
                            // The mode decides which of Xp, Yp and Cp are overwritten. Fields the
                            // mode does not name keep whatever the slot already held.
                            switch (Vision.SaveMode)
                            {
                                case SaveMode.XYC:
                                    // The vision offset ResultOffset is added to X and Y. The angle
                                    // is stored without any offset.
                                    Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Xp = list[j].X + Vision.ResultOffset.X;
                                    Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Yp = list[j].Y + Vision.ResultOffset.Y;
                                    Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Cp = list[j].Angle;
                                    break;
                                case SaveMode.XY:
                                    Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Xp = list[j].X + Vision.ResultOffset.X;
                                    Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Yp = list[j].Y + Vision.ResultOffset.Y;
                                    break;
                                case SaveMode.X:
                                    Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Xp = list[j].X + Vision.ResultOffset.X;
                                    break;
                                case SaveMode.Y:
                                    Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Yp = list[j].Y + Vision.ResultOffset.Y;
                                    break;
                                case SaveMode.C:
                                    Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].Cp = list[j].Angle;
                                    break;
                            }
                            // The slot is marked OK whatever the save mode.
                            Owner.CCD_Pos_List[Owner.savePosIndex + j + i * Vision.FindCount].OK = true;
                        }
                    }
                    // The event fires only after every slot is written, so handlers see the final
                    // list. With no subscriber the null-conditional call does nothing.
                    Owner.VisionComplete?.Invoke(Dis: Owner, Vision: Vision);
                    // S[3] is cleared in both branches before the next step is chosen.
                    Owner.S[3] = false;
                    // With Continue_Obj.Count 5, Index 4 is the last step and ends the group by
                    // clearing Busy. Index 2 resumes at step 3 through ResumeIndex and S[1].
                    if (Index >= Owner.Continue_Obj.Count - 1)
                    {
                        YK_Controler.DisBase.Bit_Base[Owner.GroupIndex].Busy = false;
                    }
                    else
                    {
                        ResumeIndex = Index + 1;
                        Owner.S[1] = true;
                    }
                }
                else
                {
                    // Only the first slot at savePosIndex is marked not OK. Other slots from
                    // earlier runs keep their flags.
                    Owner.CCD_Pos_List[Owner.savePosIndex].OK = false;
                    // The alarm is set before the branch, so it stays set whenever the group stops
                    // here.
                    Owner.ALM_Code = DJ_ALM.CCD2XYCCoordinate;
                    Owner.S[3] = false;
                    // A failed vision step that is the last step stops the group with the alarm
                    // still set.
                    if (Index >= Owner.Continue_Obj.Count - 1)
                    {
                        YK_Controler.DisBase.Bit_Base[Owner.GroupIndex].Busy = false;
                    }
                    else if (Vision.NG_Goto > 0)
                    {
                        // A positive NG_Goto resets the alarm to Success and jumps to that step
                        // index. Zero or a negative value falls to the else branch and stops the
                        // group with the alarm left set.
                        Owner.ALM_Code = DJ_ALM.Success;
                        ResumeIndex = Vision.NG_Goto;
                        Owner.S[1] = true;
                    }
                    else
                    {
                        YK_Controler.DisBase.Bit_Base[Owner.GroupIndex].Busy = false;
                    }
                }
            }
        }
        /// <summary>
        /// Holds a vision step so IsFollowArray can serve as a predicate over array records. Vision
        /// must be assigned before the test runs, or reading FollowArray throws
        /// NullReferenceException.
        /// </summary>
        internal sealed class VisionArrayMatch
        {
            public DJ_Vision Vision;

            internal bool IsFollowArray(DJ_Array a)
            {
                return a.Num == Vision.FollowArray;
            }
        }
        /// <summary>
        /// Same shape as VisionArrayMatch, keyed on an altimetry step's FollowArray instead.
        /// </summary>
        internal sealed class AltimetryArrayMatch
        {
            public DJ_Altimetry Altimetry;

            internal bool IsFollowArray(DJ_Array a)
            {
                return a.Num == Altimetry.FollowArray;
            }
        }

        /// <summary>
        /// 视觉完成事件
        /// </summary>
        /// <param name="Dis"></param>
        /// <param name="Vision"></param>
        public delegate void VisionCompleteEventHandler(Dispensing Dis, DJ_Vision Vision);

		/// <summary>
		/// Start and End carry the two positions of the flying-vision pass, and the same pair is
		/// given to the end event.
		/// </summary>
		public delegate void FlyVisionStartEventHandler(Dispensing Dis, DJ_FlyVision FlyVision,XYZPosition Start,XYZPosition End);
        public delegate void FlyVisionEndEventHandler(Dispensing Dis, DJ_FlyVision FlyVision,XYZPosition Start, XYZPosition End);

        /// <summary>
        /// Passes the calculate step whose processing finished, together with the owning dispenser.
        /// </summary>
        public delegate void CalculateCompleteEventHandler(Dispensing Dis, DJ_Calculate Calculate);
        public delegate void MoveOffsetChangeEventHandler(Dispensing Dis);

        /// <summary>
        /// Clear has the same value 0 as Init, so the two compare equal and a switch cannot give
        /// them separate cases.
        /// </summary>
        public enum DataInit_Type
        {
	        /// <summary>
	        /// 初始化
	        /// </summary>
            Init = 0,
            Clear = Init,
            /// <summary>
            /// 不初始化
            /// </summary>
            No_Init = 1
        }

        /// <summary>
        /// A value type, so assigning it copies every field. A default instance has all numbers at
        /// zero, Cen at its default, and DataInti equal to Init because Init is 0.
        /// </summary>
        public struct My_Default
        {
	        /// <summary>
	        /// 点胶元素最大尺寸
	        /// </summary>
            public double DotMaxWidth;
	        /// <summary>
	        /// 点胶元素最大尺寸备用(宽/外径)
	        /// </summary>
            public double DotMaxWidthFailover;
	        /// <summary>
	        /// 点胶元素左右留空
	        /// </summary>
            public double LeftRight_Spare;
	        /// <summary>
	        /// 点胶阵列(宽/行)间距
	        /// </summary>
            public double TV_Spare;
	        /// <summary>
	        /// 电容阵列(宽/行)间距
	        /// </summary>
            public double TV_Space;
	        /// <summary>
	        /// 阵列范围外部延长(圆弧外延/Arc扩大量)
	        /// </summary>
            public double UV_Extend;
	        /// <summary>
	        /// 电容留空(上)
	        /// </summary>
            public double Up_Spare;
	        /// <summary>
	        /// 电容留空(下)
	        /// </summary>
            public double Down_Spare;
            public double IC_LeftRight_Spare;
	        /// <summary>
	        /// IC上下留空
	        /// </summary>
	        public double IC_UpDown_Spare;
	        /// <summary>
	        /// 线条延长
	        /// </summary>
            public double Extend;
	        /// <summary>
	        /// 点胶起点校正偏移量
	        /// </summary>
            public double Shift;
	        /// <summary>
	        /// 点胶焊点间隔时间
	        /// </summary>
	        public int Ag_Time;
            public double DispensingVel;

            public double R_X_Offset;
            public double R_Y_Offset;
            public double R_R_Offset;
            public XYPosition Cen;
            /// <summary>
            /// Left unset, this is Init (value 0), the same as Clear.
            /// </summary>
            public DataInit_Type DataInti;
        }

        /// <summary>
        /// 输出触发方式
        /// </summary>
        public enum OutMode
        {
	        /// <summary>
	        /// 时间
	        /// </summary>
	        Time = 0,
	        /// <summary>
	        /// 距离
	        /// </summary>
            Distance = 1
        }

        /// <summary>
        /// 间隔方式
        /// </summary>
        public enum AlternateType
        {
	        /// <summary>
	        /// 时间
	        /// </summary>
	        Time = 0,
            /// <summary>
            /// 距离
            /// </summary>
            Dist = 1
        }
        /// <summary>
        /// 扩展轴模式
        /// </summary>
        public enum ExtAxisMode : ushort
        {
            /// <summary>
            /// The ushort base lets these values convert straight to a 16-bit integer and back.
            /// </summary>
            INC = 0x00,
            ABS = 0x01
        }

        /// <summary>
        /// 视觉保存模式
        /// </summary>
        public enum SaveMode
        {
	        /// <summary>
	        /// X轴Y轴C轴修正
	        /// </summary>
            XYC,
            /// <summary>
            /// XY轴修正
            /// </summary>
            XY,
	        /// <summary>
	        /// X轴修正
	        /// </summary>
            X,
            /// <summary>
            /// Y轴修正
            /// </summary>
            Y,
            /// <summary>
            /// C轴修正
            /// </summary>
            C,
        }

        /// <summary>
        /// 逻辑过程状态
        /// </summary>
        public enum State
        {
            /// <summary>
            /// No explicit values are given, so 无效 is 0, the value of an unset State field, and the
            /// members count up to 手动确认 as 5.
            /// </summary>
            无效,
            执行,
            执行中,
            成功,
            失败,
			手动确认
        }

        //点胶线顺序排序方式
        public enum ArrayMode
        {
	        /// <summary>
	        /// X主序排序
	        /// </summary>
            XY_Sort = 0,
            /// <summary>
            /// Y主序排序
            /// </summary>
            YX_Sort = 1
        }
		/// <summary>
		/// 点胶路径结束对象类型
		/// </summary>
        public enum EndObj_Type
        {
	        /// <summary>
	        /// 无
	        /// </summary>
	        None = 0,
            /// <summary>
            /// 点路径
            /// </summary>
            Dot = 1,
            /// <summary>
            /// 线条轨迹
            /// </summary>
            Line = 2,
            /// <summary>
            /// Arc轨迹通过3点确定
            /// </summary>
            Arc = 3,
            /// <summary>
            /// Arc圆心轨迹
            /// </summary>
            ArcCen = 4,
	        /// <summary>
	         /// 曲线轨迹
	         /// </summary>
	        Curve = 5
        }
		/// <summary>
		/// 路径改变事件
		/// </summary>
		/// <param name="Dis"></param>
		public delegate void PathChangeEventHandler(Dispensing Dis);

		/// <summary>
        /// 标记改变事件
        /// </summary>
        /// <param name="Dis"></param>
        /// <param name="CurMark"></param>
        public delegate void MarkChangeEventHandler(Dispensing Dis, int CurMark);

		     /// <summary>
        /// 启动事件
        /// </summary>
        /// <param name="Dis"></param>
        public delegate void RunStartEventHandler(Dispensing Dis);

		        /// <summary>
        /// 停止事件
        /// </summary>
        /// <param name="Dis"></param>
        public delegate void RunStopEventHandler(Dispensing Dis);
		/// <summary>
		/// 点胶开始事件
		/// </summary>
		/// <param name="Dis"></param>
		public delegate void DisStartEventHandler(Dispensing Dis);

		/// <summary>
        /// 点胶完成事件
        /// </summary>
        /// <param name="Dis"></param>
        /// <param name="ALM_Code"></param>
        public delegate void DisCompleteEventHandler(Dispensing Dis, DJ_ALM ALM_Code);

		/// <summary>
        /// 阵列组开始事件
        /// </summary>
        /// <param name="Dis"></param>
        /// <param name="GroupLine"></param>
        public delegate void GroupLineStartEventHandler(Dispensing Dis, DJ_GroupLine GroupLine);

		        /// <summary>
        /// 阵列组完成事件
        /// </summary>
        /// <param name="Dis"></param>
        /// <param name="GroupLine"></param>
        public delegate void GroupLineEndEventHandler(Dispensing Dis, DJ_GroupLine GroupLine);

		        /// <summary>
        /// 获取高度
        /// </summary>
        /// <param name="Dis"></param>
        public delegate AltimetryStatic GetAltimetryEventHandler(Dispensing Dis);
		/// <summary>
		/// 弧线类型
		/// </summary>
		public enum ArcType
		{
			/// <summary>
			/// 三点圆
			/// </summary>
			Arc,
			/// <summary>
			/// 渐变圆弧
			/// </summary>
			Evolvent,
			/// <summary>
			/// 渐变圆弧闭合
			/// </summary>
			EvolventClose
		}
    }
}
