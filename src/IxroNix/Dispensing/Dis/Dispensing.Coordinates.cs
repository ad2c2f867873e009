/*
 * Keeps one dispensing group's stored program, its coordinate conversions and its run start.
 * GetType maps each command object to its DJ_Type value. CopyTo, the Read_db overloads,
 * GetCommands and GetNode read or rewrite program rows in Dis_db while holding the shared
 * GroupMutex, so database access is serialized. A row's Command bytes are deserialized into a
 * SaveNode tree. The Axis/Coord methods wrap the controller's forward and inverse kinematics and
 * convert between controller and module frames by negating Y, Z and A and mirroring C. Run reloads
 * the program if needed and starts RunProgram on its own thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using IxroNix.DispensingEx;
using YKCat2;

namespace IxroNix.Dispensing.Dis
{
	public partial class Dispensing : DispensingEx.DispensingEx
	{
		/// <summary>
		/// 获取代码段的类型
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DJ_Type GetType(object obj)
		{
			//根据不同的类型返回不同的枚举值
			if (obj is DJ_Init) { return DJ_Type.Init; }
			// Tests run top to bottom and the first match wins, so a type that derives from a
			// later one must be tested before it.
			if (obj is DJ_SetMoveSelect) { return DJ_Type.SetMoveSelect; }
			if (obj is DJ_Move) { return DJ_Type.Move; }
			if (obj is DJ_Start) { return DJ_Type.Start; }
			if (obj is DJ_End) { return DJ_Type.End; }

			if (obj is DJ_Line) { return DJ_Type.Line; }
			if (obj is DJ_Lines) { return DJ_Type.Lines; }
			if (obj is DJ_GroupLine) { return DJ_Type.GroupLine; }

			if (obj is DJ_Dot) { return DJ_Type.Dot; }
			if (obj is DJ_Delay) { return DJ_Type.Delay; }

			if (obj is DJ_Actuate) { return DJ_Type.Actuate; }
			if (obj is DJ_Out) { return DJ_Type.OUT; }
			if (obj is DJ_In) { return DJ_Type.IN; }
			if (obj is DJ_AxisWait) { return DJ_Type.AxisWait; }

			if (obj is DJ_Arc_Pass) { return DJ_Type.Arc_Pass; }
			if (obj is DJ_Arc_Cen) { return DJ_Type.Arc_Cen; }
			if (obj is DJ_Curve) { return DJ_Type.Curve; }

			if (obj is DJ_AxisRun) { return DJ_Type.AxisRun; }//电机单动, 联动控制

			if (obj is DJ_Vision) { return DJ_Type.Vision; }
			if (obj is DJ_Calculate) { return DJ_Type.Calculate; }
			if (obj is DJ_AOI) { return DJ_Type.AOI; }
			if (obj is DJ_Altimetry) { return DJ_Type.Altimetry; }

			if (obj is DJ_Action) { return DJ_Type.Action; }
			if (obj is DJ_Array) { return DJ_Type.Array; }
			if (obj is DJ_ArrayFollow) { return DJ_Type.ArrayFollow; }
			if (obj is DJ_ArrayEnd) { return DJ_Type.ArrayEnd; }

			if (obj is DJ_Goto) { return DJ_Type.Goto; }
			if (obj is DJ_Pause) { return DJ_Type.Pause; }

			if (obj is DJ_Sub) { return DJ_Type.Sub; }
			if (obj is DJ_SubEnd) { return DJ_Type.SubEnd; }
			if (obj is DJ_CallSub) { return DJ_Type.CallSub; }

			if (obj is DJ_ProEnd) return DJ_Type.ProEnd;
			if (obj is DJ_Clear) return DJ_Type.Clear;
			if (obj is DJ_LineSpeed) return DJ_Type.LineSpeed;

			if (obj is DJ_DotParameter) return DJ_Type.DotParameter;
			if (obj is DJ_BackParameter) return DJ_Type.BackParameter;
			if (obj is DJ_Label) return DJ_Type.Label;
			if (obj is DJ_FlyVision) return DJ_Type.FlyVision;

			// Null, or any object that passes none of the tests above, ends here and gives the
			// cast value -1, which callers have to handle themselves.
			return (DJ_Type)(-1);
		}

		/// <summary>
		/// The method is static and holds GroupMutex from the first Find through the rewrite or
		/// restore of the target; finally releases the mutex even when the restore path rethrows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CopyTo(long SourceProductID, long TargetProductID)
		{
			try
			{
				GroupMutex.WaitOne();

				// An empty source leaves the target untouched. Otherwise all target rows are
				// deleted and replaced with copies of the source rows under the target ID; if the
				// insert fails, the target's old rows are put back and the failure is passed on.
				var List = Dis_db.Find(SourceProductID);
				if (List.Count > 0)
				{
					// The target's current rows are read before Del so that the catch block below
					// can reinsert them.
					var OldRows = Dis_db.Find(TargetProductID);
					Dis_db.Del(TargetProductID);//容错# 以防当前已存在目标ProductID程式号
					for (int i = 0; i < List.Count; i++)
						List[i].ProductID = TargetProductID;//所有需要的内容 均相对于产品
					try { Dis_db.AddRange(List); }
					catch (Exception) { Dis_db.Del(TargetProductID); Dis_db.AddRange(OldRows); throw; }

				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				GroupMutex.ReleaseMutex();//释放互斥
			}

		}

		/// <summary>
		/// 读取 程式数据
		/// </summary>
		/// <param name="UpDate"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Read_db(bool UpDate = false)
		{
			try
			{
				GroupMutex.WaitOne();

				// Reloads only when the shared base.UpDate flag or the argument is true. The flag
				// is cleared after a successful pass, so later calls skip the database until the
				// flag is set again.
				if (base.UpDate | UpDate)
				{
					// Only the first matching row's Command bytes are used. If no row exists,
					// DataRow keeps its previous nodes but the flag is still cleared.
					var List = Dis_db.Find(Data.PLC.CurrentID, GroupIndex, UseNum);
					if (List.Count > 0)
						DataRow.FormSaveNode(Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(List[0].Command));
					base.UpDate = false;
				}
			}
			catch (Exception ex)
			{
				DataRow.Nodes.Clear();
				return;
			}
			finally
			{
				GroupMutex.ReleaseMutex();//释放互斥
			}
		}
		/// <summary>
		/// 读取 程式数据
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Read_db(byte Num, bool Update = false)// 显示数据
		{
			try
			{
				GroupMutex.WaitOne();
				if (base.UpDate | Update)
				{
					// UseNum changes only when a reload happens; if neither flag is true, Num is
					// ignored. Unlike the other overload, a failure here leaves DataRow untouched.
					this.UseNum = Num;
					var List = Dis_db.Find(Data.PLC.CurrentID, GroupIndex, UseNum);
					if (List.Count > 0)
						DataRow.FormSaveNode(Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(List[0].Command));
					base.UpDate = false;
				}
			}
			catch (Exception ex)
			{
				return;
			}
			finally
			{
				GroupMutex.ReleaseMutex();//释放互斥
			}
		}
		/// <summary>
		/// 读取 程式数据 只取使能的行
		/// </summary>
		/// <param name="Num"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<object> GetCommands(byte Num)// 前台读取 作为子程序读取
		{
			// Deserializes into a temporary tree rather than DataRow, so the displayed program is
			// not touched. Exceptions propagate to the caller, and an empty list comes back when
			// no row exists.
			var Node = new TreeListNode();
			var CodeDJ = new List<object>();
			try
			{
				GroupMutex.WaitOne();
				var List = Dis_db.Find(Data.PLC.CurrentID, GroupIndex, Num);
				if (List.Count > 0)
				{
					Node.FormSaveNode(Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(List[0].Command));

					for (int i = 0; i < Node.Nodes.Count; i++)
					{
						// Only direct children of the root are checked, and disabled ones are
						// skipped. For example, Enabled flags [true, false, true] give two
						// objects, built from rows 0 and 2, so list positions no longer match row
						// indexes.
						if (Node.Nodes[i].Enabled)//增加 使能判断
							CodeDJ.Add(GetObject(Node.Nodes[i], this));
					}

				}

			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				Node.Nodes.Clear();
				GroupMutex.ReleaseMutex();//释放互斥
			}

			return CodeDJ;
		}

		/// <summary>
		/// 读取程式 特定行 数据
		/// </summary>
		/// <param name="Num"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeListNode GetNode(ushort Num)
		{
			try
			{
				GroupMutex.WaitOne();
				// Num picks both the stored program and the row inside it. For example, Num = 3
				// loads program 3 and returns its row 3 only if that program has at least 4 rows.
				// Num is unsigned, so only the upper bound matters.
				var List = Dis_db.Find(Data.PLC.CurrentID, GroupIndex, Num);
				if (List.Count > 0)
				{
					TreeListNode Node = new TreeListNode();
					Node.FormSaveNode(Data.SerializerTool.BinarySerializer.Deserialize<SaveNode>(List[0].Command));
					if (Num >= 0 & Num < Node.Nodes.Count)
						return Node.Nodes[Num];
					return null;
				}
				return null;
			}
			catch (Exception ex)
			{
				return null;
			}
			finally
			{
				GroupMutex.ReleaseMutex();//释放互斥
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void InitMark()
		{
			// CurMark is reset to -1 only when the group is idle, so a running program keeps its
			// mark.
			if (!Busy)
				CurMark = -1;
		}

		//运动平台  O23 转换到 膜组标准平台
		/// <summary>
		/// 坐标系
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DJ_Position Axis_to_Coord()
		{
			// Reads the live axis positions for the current Mode, runs forward kinematics, then
			// converts to the module frame. The FK result code goes to ErrProcess, and Pos is
			// filled from Coord either way.
			YKS_POINT6 XYZAxis;
			YKE_RESULT_CODE rs;
			YKS_POINT6 Coord = new YKS_POINT6();
			DJ_Position Pos = new DJ_Position();

			switch (this.Mode)
			{
				case TableMode.AOIC:
					{
						XYZAxis = new YKS_POINT6()
						{
							x = AxisX.Position,
							y = AxisY.Position,
							z = AxisZ.Position,
							c = AxisC.Position
						};
						rs = ProCon.YKM_GroupGetKinFK(0, GroupIndex, XYZAxis, ref Coord);
						Data.PLC.ErrProcess("膜组点动平台坐标转换时出错 请检查轴状态!!", rs);

						Pos.Position.X = Coord.x;
						Pos.Position.Y = -Coord.y;
						Pos.Position.Z = -Coord.z;
						Pos.B = Coord.b;
						Coord.c %= 360;
						// C is brought into [0,360) and then mirrored. For example, Coord.c = -90
						// becomes 270, and (360-270)%360 gives Pos.C = 90; 0 stays 0.
						if (Coord.c < 0) Coord.c += 360;
						Pos.A = -Coord.a;
						Pos.C = (360 - Coord.c) % 360;
						return Pos;
					}
				case TableMode.XYZA:
					// IsModeAxisA decides whether the physical A axis feeds kinematic slot a or
					// slot b. In the else branch the result's b is read back into A, so the fourth
					// axis always reports as A and B is 0.
					if (IsModeAxisA)
					{
						XYZAxis = new YKS_POINT6()
						{
							x = AxisX.Position,
							y = AxisY.Position,
							z = AxisZ.Position,
							a = AxisA.Position,
							c = AxisC.Position
						};

						rs = ProCon.YKM_GroupGetKinFK(0, GroupIndex, XYZAxis, ref Coord);
						Data.PLC.ErrProcess("膜组点动平台坐标转换时出错 请检查轴状态!!", rs);
						Pos.Position.X = Coord.x;
						Pos.Position.Y = -Coord.y;
						Pos.Position.Z = -Coord.z;
						Pos.B = 0;
						Coord.c %= 360;
						if (Coord.c < 0) Coord.c += 360;
						Pos.A = -Coord.a;
						Pos.C = (360 - Coord.c) % 360;
						return Pos;
					}
					else
					{
						XYZAxis = new YKS_POINT6()
						{
							x = AxisX.Position,
							y = AxisY.Position,
							z = AxisZ.Position,
							b = AxisA.Position,
							c = AxisC.Position
						};

						rs = ProCon.YKM_GroupGetKinFK(0, GroupIndex, XYZAxis, ref Coord);
						Data.PLC.ErrProcess("膜组点动平台坐标转换时出错 请检查轴状态!!", rs);
						Pos.Position.X = Coord.x;
						Pos.Position.Y = -Coord.y;
						Pos.Position.Z = -Coord.z;
						Pos.B = 0;
						Coord.c %= 360;
						if (Coord.c < 0) Coord.c += 360;
						Pos.A = -Coord.b;
						Pos.C = (360 - Coord.c) % 360;
						return Pos;
					}
				case TableMode.XYZAB:
					{
						XYZAxis = new YKS_POINT6()
						{
							x = AxisX.Position,
							y = AxisY.Position,
							z = AxisZ.Position,
							a = AxisA.Position,
							b = AxisB.Position,
							c = AxisC.Position
						};
						rs = ProCon.YKM_GroupGetKinFK(0, GroupIndex, XYZAxis, ref Coord);
						Data.PLC.ErrProcess("膜组点动平台坐标转换时出错 请检查轴状态!!", rs);
						Pos.Position.X = Coord.x;
						Pos.Position.Y = -Coord.y;
						Pos.Position.Z = -Coord.z;
						Coord.c %= 360;
						if (Coord.c < 0) Coord.c += 360;
						Pos.A = -Coord.a;
						Pos.B = Coord.b;
						Pos.C = (360 - Coord.c) % 360;
						return Pos;
					}
			}
			// A Mode with no case above returns a default position without reading any axis.
			return new DJ_Position();
		}

		/// <summary>
		/// 坐标系 运动平台  O23 转换到 膜组标准平台
		/// </summary>
		/// <param name="moto"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YKS_POINT6 Axis_to_Coord(YKS_POINT6 moto)
		{
			// Applies the same frame change as Axis_to_Coord to caller-supplied motor values
			// instead of the live axis positions.
			YKS_POINT6 Coord = new YKS_POINT6();
			YKE_RESULT_CODE rs = ProCon.YKM_GroupGetKinFK(0, GroupIndex, moto, ref Coord);//05膜组正解 
			Data.PLC.ErrProcess("膜组点动平台坐标转换时出错 请检查轴状态!!", rs);
			Coord.c %= 360;
			if (Coord.c < 0) Coord.c += 360;
			return new YKS_POINT6(Coord.x, -Coord.y, -Coord.z, -Coord.a, Coord.b, (360 - Coord.c) % 360);// C轴取反 
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YKS_POINT6 Axis_to_CoordEx()
		{
			// Same conversion as Axis_to_Coord but returns YKS_POINT6, with unused angle slots set
			// to 0. Since c is already in [0,360), the extra % 360 in the C expression does not
			// change the result.
			YKS_POINT6 XYZAxis;
			YKE_RESULT_CODE rs;
			YKS_POINT6 Coord = new YKS_POINT6();

			switch (this.Mode)
			{
				case TableMode.AOIC:
					{
						XYZAxis = new YKS_POINT6(AxisX.Position, AxisY.Position, AxisZ.Position, 0, 0, AxisC.Position);

						rs = ProCon.YKM_GroupGetKinFK(0, GroupIndex, XYZAxis, ref Coord);
						Data.PLC.ErrProcess("膜组点动平台坐标转换时出错 请检查轴状态!!", rs);
						Coord.c %= 360;
						if (Coord.c < 0) Coord.c += 360;
						return new YKS_POINT6(Coord.x, -Coord.y, -Coord.z, 0, 0, (360 - Coord.c % 360) % 360);
					}
				case TableMode.XYZA:
					if (IsModeAxisA)
					{
						XYZAxis = new YKS_POINT6(
							AxisX.Position,
							AxisY.Position,
							AxisZ.Position,
							AxisA.Position,
							0,
							AxisC.Position
						 );

						rs = ProCon.YKM_GroupGetKinFK(0, GroupIndex, XYZAxis, ref Coord);
						Data.PLC.ErrProcess("膜组点动平台坐标转换时出错 请检查轴状态!!", rs);
						Coord.c %= 360;
						if (Coord.c < 0) Coord.c += 360;
						return new YKS_POINT6(Coord.x, -Coord.y, -Coord.z, -Coord.a, 0, (360 - Coord.c % 360) % 360);
					}
					else
					{
						XYZAxis = new YKS_POINT6(
							AxisX.Position,
							AxisY.Position,
							AxisZ.Position,
							0,
							AxisA.Position,
							AxisC.Position
						);

						rs = ProCon.YKM_GroupGetKinFK(0, GroupIndex, XYZAxis, ref Coord);
						Data.PLC.ErrProcess("膜组点动平台坐标转换时出错 请检查轴状态!!", rs);
						Coord.c %= 360;
						if (Coord.c < 0) Coord.c += 360;
						return new YKS_POINT6(Coord.x, -Coord.y, -Coord.z, -Coord.b, 0, (360 - Coord.c % 360) % 360);
					}
				case TableMode.XYZAB:
					{
						XYZAxis = new YKS_POINT6(
							AxisX.Position,
							AxisY.Position,
							AxisZ.Position,
							AxisA.Position,
							AxisB.Position,
							AxisC.Position
						 );

						rs = ProCon.YKM_GroupGetKinFK(0, GroupIndex, XYZAxis, ref Coord);
						Data.PLC.ErrProcess("膜组点动平台坐标转换时出错 请检查轴状态!!", rs);
						Coord.c %= 360;
						if (Coord.c < 0) Coord.c += 360;
						return new YKS_POINT6(Coord.x, -Coord.y, -Coord.z, -Coord.a, Coord.b, (360 - Coord.c % 360) % 360);
					}
			}
			return new YKS_POINT6();
		}

		/// <summary>
		/// 坐标系 膜组标准平台 转换到  运动平台
		/// </summary>
		/// <param name="Position"></param>
		/// <param name="SetMoveSelect"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YKS_POINT6 Coord_to_Axis(DJ_Position Position, bool SetMoveSelect = false)
		{
			YKS_POINT6 C_JZW;//转换后的 运动平台坐xyzc 
			C_JZW = new YKS_POINT6();

			// Negating Y, Z and A and mirroring C undo themselves, so this reverses the frame
			// change made in Axis_to_Coord before inverse kinematics. For example, C = 90 gives
			// (360-90)%360 = 270, and C = -90 gives (360+90)%360 = 90.
			C_JZW.x = Position.Position.X;
			C_JZW.y = -Position.Position.Y;// -moto[1]
			C_JZW.z = -Position.Position.Z;// -moto[2]
			C_JZW.a = -Position.A;
			C_JZW.b = Position.B;
			C_JZW.c = (360 - Position.C % 360) % 360; //注意C_JZW 膜组C的旋转轴取反
			// MoveOffset.Num is written before the kinematics call, so it changes even when the IK
			// call returns an error.
			if (SetMoveSelect)    //轴选是相对于标准轴的轴系选择
				MoveOffset.Num = Position.MoveSelect;

			YKS_POINT6 Garbage = new YKS_POINT6();
			//根据每个机型的正逆运动学转坐标
			YKE_RESULT_CODE rs = ProCon.YKM_GroupGetKinIK(0, GroupIndex, C_JZW, ref Garbage);
			Data.PLC.ErrProcess("膜组点动坐标转换时出错 请检查轴状态!!", rs);
			return new YKS_POINT6(Garbage.x, Garbage.y, Garbage.z, Garbage.a, Garbage.b, Garbage.c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public YKS_POINT6 Coord_to_Axis(YKS_POINT6 Position)
		{
			YKS_POINT6 C_JZW;//转换后的 运动平台坐xyzc 
			C_JZW = new YKS_POINT6();

			// Same conversion as the DJ_Position overload, taking a YKS_POINT6 and never touching
			// MoveOffset.
			C_JZW.x = Position.x;
			C_JZW.y = -Position.y;// -moto[1]
			C_JZW.z = -Position.z;// -moto[2]
			C_JZW.a = -Position.a;
			C_JZW.b = Position.b;
			C_JZW.c = (360 - Position.c % 360) % 360; //注意C_JZW 膜组C的旋转轴取反

			YKS_POINT6 Garbage = new YKS_POINT6();
			//根据每个机型的正逆运动学转坐标
			YKE_RESULT_CODE rs = ProCon.YKM_GroupGetKinIK(0, GroupIndex, C_JZW, ref Garbage);
			Data.PLC.ErrProcess("膜组点动坐标转换时出错 请检查轴状态!!", rs);
			return new YKS_POINT6(Garbage.x, Garbage.y, Garbage.z, Garbage.a, Garbage.b, Garbage.c);
		}

		/// <summary>
		/// 自我运行 在独立线程中执行程式
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public unsafe bool Run()
		{
			// Returns false without side effects when the PLC is not running, the previous thread
			// is still alive or the controller marks the group busy.
			if (!Data.PLC.PLCRun)
				return false;
			if (!_runThread.IsAlive && !YKM.YK_Controler.DisBase.Bit_Base[GroupIndex].Busy)//线程完全结束再次运行
			{
				// With the default argument this reloads only if base.UpDate is set.
				Read_db();

				CurrentXYZC.X = (*OriginPos).X;
				CurrentXYZC.Y = (*OriginPos).Y;
				CurrentXYZC.Z = (*OriginPos).Z;
				CurrentXYZC.C = (*OriginPos).C;

				// With exactly two Y axes, AxisY_Num selects which one becomes AxisY for this run.
				if (AxisYx.Count == 2)
				{
					if (AxisYx[AxisY_Num] != AxisY)
						AxisY = AxisYx[AxisY_Num];
				}

				var rs = ProCon.YKM_ClearGroupWarn(0, GroupIndex);        //清除报警

				Data.PLC.ErrProcess("清除膜组报警时出错 请检查错误代码1019!!", rs);

				// IsAlive is checked again after the warning clear. RunEn and Busy are set before
				// the thread starts, so a second Run call meanwhile sees Busy and returns false.
				if (!_runThread.IsAlive)//容错处理
				{
					YKM.YK_Controler.DisBase.Bit_Base[GroupIndex].RunEn = false;
					YKM.YK_Controler.DisBase.Bit_Base[GroupIndex].Busy = true;
					_runThread = new Thread(RunProgram);
					_runThread.Start();
				}
				else
				{
					return false;
				}
				// S[0] is set only on the path where a new thread was started.
				S[0] = true;
				return true;
			}
			return false;

		}


	}
}
