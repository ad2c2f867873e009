/*
 * Defines nested types for DispensingKuka: command structs that convert between fields and
 * TreeListNode entries, plus the enums and a delegate used elsewhere in the class. DJ_LineSpeed
 * and DJ_Label follow one pattern. ToNode builds a command node whose child holds the editable
 * value. ToObj reads that child back and refreshes the node caption. For each struct that has
 * ApplyTo, ApplyTo then copies the values into the owning instance's DJINIT settings. The caption
 * text and image index come from the same CmdMessages slot, and that slot number equals the
 * matching DJ_Type value.
 */
using IxroNix.Dispensing.Main;
using static IxroNix.Dispensing.Main.Trajectory;
using HelixToolkit.Wpf;
using HelixToolkit.Wpf.SharpDX;
using Garretor.Repository;
using Net3dBool;
using netDxf;
using IxroNix.Control;
using IxroNix.Control.Main;
using static IxroNix.Control.Main.Language;
using IxroNix.YKM;
using SharpDX;
using SharpDX.Mathematics.Interop;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Serialization;
using Color = SharpDX.Color;
using Colors = System.Windows.Media.Colors;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using Grid = System.Windows.Controls.Grid;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Font = System.Drawing.Font;
using System.IO.Ports;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Security.Policy;
using System.Windows.Media.Media3D;
using System.Numerics;

namespace IxroNix.Dispensing.Kuka
{
	public partial class DispensingKuka
	{
		#region 数据流结构体

		/// <summary>
		/// 数据流:回拉参数
		/// </summary>
		public partial struct DJ_BackParameter
		{
			/// <summary>
			/// Overwrites the seven forward and back settings in DJINIT with this struct's values,
			/// so the most recently applied parameter block wins.
			/// </summary>
			internal void ApplyTo(DispensingKuka dispensing)
			{
				dispensing.DJINIT.FwdLength = this.FwdLength;
				dispensing.DJINIT.FwdHeight = this.FwdHeight;
				dispensing.DJINIT.FwdSpeed = this.FwdSpeed;
				dispensing.DJINIT.BackLength = this.BackLength;
				dispensing.DJINIT.BackHeight = this.BackHeight;
				dispensing.DJINIT.BackSpeed = this.BackSpeed;
				dispensing.DJINIT.BacktrackType = this.BacktrackType;
			}
		}

		/// <summary>
		/// 数据流:线速度
		/// 对应标签: LineStart
		/// </summary>
		public struct DJ_LineSpeed
		{
			public double LineSpeed;

			/// <summary>
			/// Only a node named "LineStart" is accepted; any other name returns false and leaves
			/// the fields unchanged. Init runs first, so a missing "LineSpeed" child leaves the
			/// speed at 10. The cast throws if the child's Value is not a boxed double.
			/// </summary>
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == "LineStart")
				{
					Init();
					foreach (TreeListNode node in Node.Nodes)
					{
						if (node.Name == "LineSpeed")
						{
							LineSpeed = (double)node.Value;

						}
					}
					// Rebuilds the caption from the value just read, so the tree shows the edited
					// speed.
					Node.Text = "" + DispensingKuka.CmdMessages.String[17] + " " + Convert.ToString(LineSpeed);
					return true;
				}
				return false;
			}
			/// <summary>
			/// The child node carries the speed and its "mm/s" unit. Slot 17 for the image and
			/// caption matches DJ_Type 线段速度.
			/// </summary>
			public TreeListNode ToNode()
			{
				return new TreeListNode("LineStart",
					"" + DispensingKuka.CmdMessages.String[17] + " " + Convert.ToString(LineSpeed))
				{
					ImageIndex = 17,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes =
					{
						new TreeListNode("LineSpeed",
							DisLanguage.SpeedMessage.String,
							LineSpeed,
							2,
							1000,
							0.01,
							"mm/s")

					}
				};
			}
			public void Init()
			{
				LineSpeed = 10;
			}
			/// <summary>
			/// Sets the line speed in DJINIT from this command.
			/// </summary>
			internal void ApplyTo(DispensingKuka dispensing)
			{
				dispensing.DJINIT.LineSpeed = this.LineSpeed;
			}
		}

		/// <summary>
		/// 数据流:标签（文本）
		/// 对应标签: LABLE
		/// </summary>
		public struct DJ_Label
		{
			public string Text;

			/// <summary>
			/// Matches the "LABLE" spelling that ToNode writes, so a round trip finds the node. A
			/// null child Value sets Text to null.
			/// </summary>
			public bool ToObj(TreeListNode Node)
			{
				if (Node.Name == "LABLE")
				{
					Init();
					foreach (TreeListNode node in Node.Nodes)
					{
						if (node.Name == "LabelText")
						{
							Text = (string)node.Value;
						}
					}
					Node.Text = "" + DispensingKuka.CmdMessages.String[18] + " " + Text;
					return true;
				}
				return false;
			}
			/// <summary>
			/// A default struct has a null Text, which is replaced here by the caption string. The
			/// node therefore never shows an empty label.
			/// </summary>
			public TreeListNode ToNode()
			{
				if (Text == null)
				{
					Text = CmdMessages.String[18];
				}
				return new TreeListNode("LABLE",
					"" + DispensingKuka.CmdMessages.String[18] + " " + Text)
				{
					ImageIndex = 18,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes =
					{
						new TreeListNode("LabelText", CmdMessages.String[18], Text)

					}
				};
			}
			public void Init()
			{
				Text = CmdMessages.String[18];
			}
		}
		#endregion 数据流结构体

		public struct AltimetryStatic
		{
			public bool IsEn;

			public double Value;
		}

		public enum ArrayMode
		{
			XY_Sort = 0,
			YX_Sort = 1,
		}

		public enum Button_Addr
		{
			检测1 = 0,
			检测2 = 1,
			定位测试 = 2,
			擦胶 = 3,
			胶阀 = 4,
			点胶测试 = 5,
			起点 = 6,
			终点 = 7,
			GTC测试 = 8,
		}

		public enum CurvePositionType
		{
			SPL = 0,
			SLIN = 1,
			PASS = 2,
			SCIRC = 3,
		}

		public enum DJ_ALM
		{
			正常 = 0,
			角度偏差超范围 = 1,
			检测点距离超范围 = 2,
			两个检测点重合 = 3,
			检测失败 = 4,
			测高失败 = 5,
			指令执行错误 = 6,
			外部程序失败 = 7,
			无权限 = 8,
		}

		/// <summary>
		/// Values 17 and 18 are the CmdMessages and image slots used by DJ_LineSpeed and DJ_Label.
		/// </summary>
		public enum DJ_Type
		{
			Move = -2,
			无 = -1,
			初始化 = 0,
			移动选择 = 1,
			移动 = 2,
			起始点 = 3,
			结束点 = 4,
			直线 = 5,
			多段线 = 6,
			点涂 = 7,
			延时 = 8,
			驱动 = 9,
			三点圆弧 = 10,
			曲线 = 11,
			阵列 = 12,
			阵列跟随 = 13,
			阵列结束 = 14,
			点涂参数 = 15,
			回拉参数 = 16,
			线段速度 = 17,
			标签 = 18,
		}

		public enum DT_Addr
		{
			LA1Show = 0,
			LA2Show = 2,
			LA3Show = 4,
			LA4Show = 6,
			LA5Show = 8,
			LA6Show = 10,
			LXShow = 100,
			LYShow = 102,
			LZShow = 104,
			LAShow = 106,
			LBShow = 108,
			LCShow = 110,
			L起点X = 200,
			L起点Y = 202,
			L起点Z = 204,
			L终点X = 206,
			L终点Y = 208,
			L终点Z = 210,
			LGTC速度 = 212,
		}

		public enum EndObj_Type
		{
			None = 0,
			Dot = 1,
			Line = 2,
			Arc = 3,
			ArcCen = 4,
			Curve = 5,
		}

		public enum FileType
		{
			GTC = 0,
			Dis = 1,
		}

		public enum HR_Addr
		{
			单元启用 = 0,
			定位启用 = 1,
			出胶有效 = 2,
		}

		/// <summary>
		/// Handlers receive the DispensingKuka instance whose path changed.
		/// </summary>
		public delegate void PathChangeEventHandler(DispensingKuka Dis);
	}
}
