/*
 * Binds one dispensing unit's panel to PLC memory. Init takes the group index and axis numbers
 * from a DispensingArc, builds bit and data objects for that group on the DispensingArc itself,
 * and copies each object's address into the matching panel control. Most bit signals come in
 * pairs: the control writes to a WX-base address and reads back from a WY-base one, except where
 * both sides use one address. Data words sit at fixed offsets from the group's DT base, plus a
 * block of positions at a fixed address per group. Last, it lists the vision engine's job names in
 * a combo box.
 */
using PLC.Control.Control;
using PLC.Data.Book;
using PLC.Data.Main;
using PLC.Data.Main.BaseStructure;
using PLC.Dispensing;
using PLC.Dispensing.VisionSys;
using PLC.DispensingEx;
using PLC.KTWC;
using PLC.Motion;
using PLC.YKM;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PLC.Dispensing.DisArc
{
    public partial class DisArcControl : UserControl
    {
		/// <summary>
		/// Every address below comes from Dis or from YK_Controler.DisBase.Bit_Base[GroupIndex], so
		/// those tables must be filled before the call. Init assigns new bit and data objects onto
		/// Dis, so afterwards Dis and this panel refer to the same addresses.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public unsafe void Init(DispensingArc Dis, string Name)
		{
			// GroupIndex is set first because every later Bit_Base lookup and the fixed 60000
			// block depend on it.
			GroupIndex = (int)Dis.GroupIndex;
			CameraNum = Dis.CameraNum;
			// Shows the camera number one-based, so CameraNum 0 displays as 1.
			c_NdividualImage1.TextStr = CameraNum + 1;
			// Position readouts are addressed by axis number alone.
			AxisX_Position.Addr = (int)Dis.AxisX.Num;
			AxisY_Position.Addr = (int)Dis.AxisY.Num;
			AxisZ_Position.Addr = (int)Dis.AxisZ.Num;
			AxisA_Position.Addr = (int)Dis.AxisA.Num;
			AxisC_Position.Addr = (int)Dis.AxisC.Num;
			AxisX1_Position.Addr = (int)Dis.AxisX1.Num;
			AxisY1_Position.Addr = (int)Dis.AxisY1.Num;
			// When an axis is flagged as reversed, the left/up button gets bit type MX and the
			// right/down button MXF, for both reading and writing. With the flag clear, the types
			// are left as they were. Only X, Y and Z have this switch here.
			if (IsReversalX)
			{
				JogXL.RType = PLC.Data.PLC.Bit_Type.MX;
				JogXL.WType = PLC.Data.PLC.Bit_Type.MX;
				JogXR.RType = PLC.Data.PLC.Bit_Type.MXF;
				JogXR.WType = PLC.Data.PLC.Bit_Type.MXF;
			}
			if (IsReversalY)
			{
				JogYU.RType = PLC.Data.PLC.Bit_Type.MX;
				JogYU.WType = PLC.Data.PLC.Bit_Type.MX;
				JogYD.RType = PLC.Data.PLC.Bit_Type.MXF;
				JogYD.WType = PLC.Data.PLC.Bit_Type.MXF;
			}
			if (IsReversalZ)
			{
				JogZU.RType = PLC.Data.PLC.Bit_Type.MX;
				JogZU.WType = PLC.Data.PLC.Bit_Type.MX;
				JogZD.RType = PLC.Data.PLC.Bit_Type.MXF;
				JogZD.WType = PLC.Data.PLC.Bit_Type.MXF;
			}
			// Both buttons of one axis get that axis number as their read and write address,
			// whatever bit type they carry.
			JogXR.RAddr = Dis.AxisX.Num;
			JogXR.WAddr = Dis.AxisX.Num;
			JogXL.RAddr = Dis.AxisX.Num;
			JogXL.WAddr = Dis.AxisX.Num;
			JogYU.RAddr = Dis.AxisY.Num;
			JogYU.WAddr = Dis.AxisY.Num;
			JogYD.RAddr = Dis.AxisY.Num;
			JogYD.WAddr = Dis.AxisY.Num;
			JogZU.RAddr = Dis.AxisZ.Num;
			JogZU.WAddr = Dis.AxisZ.Num;
			JogZD.RAddr = Dis.AxisZ.Num;
			JogZD.WAddr = Dis.AxisZ.Num;
			JogAR.RAddr = Dis.AxisA.Num;
			JogAR.WAddr = Dis.AxisA.Num;
			JogAF.RAddr = Dis.AxisA.Num;
			JogAF.WAddr = Dis.AxisA.Num;
			JogCR.RAddr = Dis.AxisC.Num;
			JogCR.WAddr = Dis.AxisC.Num;
			JogCF.RAddr = Dis.AxisC.Num;
			JogCF.WAddr = Dis.AxisC.Num;
			JogX1R.RAddr = Dis.AxisX1.Num;
			JogX1R.WAddr = Dis.AxisX1.Num;
			JogX1L.RAddr = Dis.AxisX1.Num;
			JogX1L.WAddr = Dis.AxisX1.Num;
			JogY1U.RAddr = Dis.AxisY1.Num;
			JogY1U.WAddr = Dis.AxisY1.Num;
			JogY1D.RAddr = Dis.AxisY1.Num;
			JogY1D.WAddr = Dis.AxisY1.Num;
			// Each pair below uses the group's AddrWX plus the same fraction on two bases. The
			// object on WXBase is what the control writes, and the object on WYBase is what it
			// reads back. For example, with AddrWX 10 the Z wait pair uses 10.0 and the datum pair
			// uses 10.01 on both bases.
			Dis.Z轴等待X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.0);
			Dis.Z轴等待Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.0);
			pZ轴等待.WAddr = Dis.Z轴等待X.Addr.Addr;
			pZ轴等待.RAddr = Dis.Z轴等待Y.Addr.Addr;
			Dis.基准X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.01);
			Dis.基准Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.01);
			p基准A1.WAddr = Dis.基准X.Addr.Addr;
			p基准A1.RAddr = Dis.基准Y.Addr.Addr;
			Dis.GoX = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.02);
			Dis.GoY = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.02);
			pGo.WAddr = Dis.GoX.Addr.Addr;
			pGo.RAddr = Dis.GoY.Addr.Addr;
			Dis.擦胶气缸X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.03);
			// The read side of the wipe cylinder, and of the wipe motor below, comes from its own
			// Bit_Base field instead of an AddrWX offset.
			Dis.擦胶气缸Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].CjCylinderAddrY);
			p擦胶气缸.WAddr = Dis.擦胶气缸X.Addr.Addr;
			p擦胶气缸.RAddr = Dis.擦胶气缸Y.Addr.Addr;
			Dis.擦胶电机X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.04);
			Dis.擦胶电机Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].CjMotorAddrY);
			p擦胶电机.WAddr = Dis.擦胶电机X.Addr.Addr;
			p擦胶电机.RAddr = Dis.擦胶电机Y.Addr.Addr;
			Dis.擦胶位置X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.05);
			Dis.擦胶位置Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.05);
			p擦胶位置.WAddr = Dis.擦胶位置X.Addr.Addr;
			p擦胶位置.RAddr = Dis.擦胶位置Y.Addr.Addr;
			Dis.排胶位置X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.06);
			Dis.排胶位置Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.06);
			p排胶位置.WAddr = Dis.排胶位置X.Addr.Addr;
			p排胶位置.RAddr = Dis.排胶位置Y.Addr.Addr;
			Dis.等待位置X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.17);
			Dis.等待位置Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.17);
			p等待位置.WAddr = Dis.等待位置X.Addr.Addr;
			p等待位置.RAddr = Dis.等待位置Y.Addr.Addr;
			// Only a WX object is made for 擦胶, so the control reads and writes the same address
			// and shows back its own command. 路径测试, 校准 and 圆心校准 below work the same way.
			Dis.擦胶X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.08);
			p擦胶.WAddr = Dis.擦胶X.Addr.Addr;
			p擦胶.RAddr = Dis.擦胶X.Addr.Addr;
			Dis.胶阀X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.09);
			// Valve feedback comes from the card's output table. The ControlerY entry at the
			// group's ValveYNo gives an address, and 200 is added to it.
			Dis.胶阀Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.Card.ControlerY[YK_Controler.DisBase.Bit_Base[GroupIndex].ValveYNo].Addr.Addr + 200.0);
			p胶阀.WAddr = Dis.胶阀X.Addr.Addr;
			p胶阀.RAddr = Dis.胶阀Y.Addr.Addr;
			Dis.路径测试X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.1);
			p路径测试.WAddr = Dis.路径测试X.Addr.Addr;
			p路径测试.RAddr = Dis.路径测试X.Addr.Addr;
			// 强制输出X is assigned through the DispensingArcEx type rather than Dis, so it is one
			// shared value. Only the group-0 panel sets it, always from Bit_Base[0].
			if (GroupIndex == 0)
			{
				DispensingArcEx.强制输出X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[0].AddrWX + 0.16);
			}
			Dis.取料位置X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.11);
			Dis.取料位置Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.11);
			p取料位置.WAddr = Dis.取料位置X.Addr.Addr;
			p取料位置.RAddr = Dis.取料位置Y.Addr.Addr;
			Dis.放料位置X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.12);
			Dis.放料位置Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.12);
			p放料位置.WAddr = Dis.放料位置X.Addr.Addr;
			p放料位置.RAddr = Dis.放料位置Y.Addr.Addr;
			Dis.平台真空X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.13);
			// Only the first entry of VacuumYNo is used to find the vacuum feedback, with the same
			// +200 as the valve.
			Dis.平台真空Y = new BoolClass(PLC.Data.PLC.WYBase, YK_Controler.Card.ControlerY[YK_Controler.DisBase.Bit_Base[GroupIndex].VacuumYNo[0]].Addr.Addr + 200.0);
			p平台真空.WAddr = Dis.平台真空X.Addr.Addr;
			p平台真空.RAddr = Dis.平台真空Y.Addr.Addr;
			Dis.校准X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.14);
			Dis.圆心校准X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrWX + 0.15);
			p校准.WAddr = Dis.校准X.Addr.Addr;
			p校准.RAddr = Dis.校准X.Addr.Addr;
			p圆心校准.WAddr = Dis.圆心校准X.Addr.Addr;
			p圆心校准.RAddr = Dis.圆心校准X.Addr.Addr;
			// The alignment bit has its own address field and only a WX object, and its control
			// takes a single Addr.
			Dis.对针X = new BoolClass(PLC.Data.PLC.WXBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AlignmentAddrX);
			AlignmentX.Addr = Dis.对针X.Addr.Addr;
			// Each HR bit has one object on WHRBase, and its control reads and writes that same
			// address, at AddrHR plus 0.0 through 0.06.
			Dis.单元启用HR = new BoolClass(PLC.Data.PLC.WHRBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrHR + 0.0);
			Dis.出胶有效HR = new BoolClass(PLC.Data.PLC.WHRBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrHR + 0.01);
			Dis.胶筒加热HR = new BoolClass(PLC.Data.PLC.WHRBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrHR + 0.02);
			Dis.备筒加热HR = new BoolClass(PLC.Data.PLC.WHRBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrHR + 0.03);
			Dis.同轴光源HR = new BoolClass(PLC.Data.PLC.WHRBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrHR + 0.04);
			Dis.背光光源HR = new BoolClass(PLC.Data.PLC.WHRBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrHR + 0.05);
			Dis.自动排胶HR = new BoolClass(PLC.Data.PLC.WHRBase, YK_Controler.DisBase.Bit_Base[GroupIndex].AddrHR + 0.06);
			p单元A启用.WAddr = Dis.单元启用HR.Addr.Addr;
			p单元A启用.RAddr = Dis.单元启用HR.Addr.Addr;
			p出胶有效.WAddr = Dis.出胶有效HR.Addr.Addr;
			p出胶有效.RAddr = Dis.出胶有效HR.Addr.Addr;
			p胶筒加热.WAddr = Dis.胶筒加热HR.Addr.Addr;
			p胶筒加热.RAddr = Dis.胶筒加热HR.Addr.Addr;
			p备筒加热.WAddr = Dis.备筒加热HR.Addr.Addr;
			p备筒加热.RAddr = Dis.备筒加热HR.Addr.Addr;
			p同轴光源.WAddr = Dis.同轴光源HR.Addr.Addr;
			p同轴光源.RAddr = Dis.同轴光源HR.Addr.Addr;
			p背光光源.WAddr = Dis.背光光源HR.Addr.Addr;
			p背光光源.RAddr = Dis.背光光源HR.Addr.Addr;
			p自动排胶.WAddr = Dis.自动排胶HR.Addr.Addr;
			p自动排胶.RAddr = Dis.自动排胶HR.Addr.Addr;
			// Data words follow a fixed map from the group's AddrDT. MTDouble values step by 2, so
			// with AddrDT 1000 the datum X, Y and Z sit at 1000, 1002 and 1004. The sum is cast to
			// ushort, so it wraps if it exceeds 65535.
			Dis.L基准X = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT, 3);
			Dis.L基准Y = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 2), 3);
			Dis.L基准Z = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 4), 3);
			// Axis offsets take +16 and +18, after the relative datum block at +10 to +14 that is
			// built just below.
			Dis.L轴线偏移X = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 16), 3);
			Dis.L轴线偏移Z = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 18), 3);
			L基准X.Addr = (int)Dis.L基准X.Addr;
			L基准Y.Addr = (int)Dis.L基准Y.Addr;
			L基准Z.Addr = (int)Dis.L基准Z.Addr;
			L轴线偏移X.Addr = (int)Dis.L轴线偏移X.Addr;
			L轴线偏移Z.Addr = (int)Dis.L轴线偏移Z.Addr;
			Dis.L基准相对X = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 10), 3);
			Dis.L基准相对Y = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 12), 3);
			Dis.L基准相对Z = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 14), 3);
			L基准相对X.Addr = (int)Dis.L基准相对X.Addr;
			L基准相对Y.Addr = (int)Dis.L基准相对Y.Addr;
			L基准相对Z.Addr = (int)Dis.L基准相对Z.Addr;
			Dis.L校准位置X = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 20), 3);
			Dis.L校准位置Y = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 22), 3);
			Dis.L校准位置Z = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 24), 3);
			L校准位置X.Addr = (int)Dis.L校准位置X.Addr;
			L校准位置Y.Addr = (int)Dis.L校准位置Y.Addr;
			L校准位置Z.Addr = (int)Dis.L校准位置Z.Addr;
			// The second relative datum set starts at +30, after the calibration positions at +20
			// to +24.
			Dis.L基准相对X1 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 30), 3);
			Dis.L基准相对Y1 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 32), 3);
			Dis.L基准相对Z1 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 34), 3);
			L基准相对X1.Addr = (int)Dis.L基准相对X1.Addr;
			L基准相对Y1.Addr = (int)Dis.L基准相对Y1.Addr;
			L基准相对Z1.Addr = (int)Dis.L基准相对Z1.Addr;
			// Auto boost interval and pressures occupy +50 to +54, directly after the dispense
			// pressure at +48 that is built next.
			Dis.D自动增压间隔时间 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 50), 0);
			Dis.D自动增压最大压力 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 52), 1);
			Dis.D自动增压压力 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 54), 1);
			D增压间隔.Addr = (int)Dis.D自动增压间隔时间.Addr;
			D最大压力.Addr = (int)Dis.D自动增压最大压力.Addr;
			D增压压力.Addr = (int)Dis.D自动增压压力.Addr;
			// Dispense pressure and the wipe, tape and purge values below use UDouble instead of
			// MTDouble but keep the two-address spacing.
			Dis.D点胶压力 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 48), 1);
			Dis.L擦胶X = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 100), 3);
			Dis.L擦胶Z = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 102), 3);
			Dis.L排胶X = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 104), 3);
			Dis.L排胶Z = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 106), 3);
			Dis.D擦胶间隔 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 110), 3);
			Dis.D卷带计数 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 112), 0);
			Dis.D卷带距离 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 114), 0);
			Dis.D提醒距离 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 116), 0);
			Dis.D校准吐胶 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 120), 2);
			// 排胶时间 at +118 is built after 校准吐胶 at +120. Build order does not matter, because each
			// object carries its own address.
			Dis.D排胶时间 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 118), 2);
			// These three fill the gap at +6, +7 and +8, between L基准Z at +4 and L基准相对X at +10.
			// They are the only values here spaced one address apart, so each is a one-address
			// Single; a two-address type at +6 or +7 would overlap the next slot.
			Dis.U胶剩余时间 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.Single, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 6), 1);
			Dis.U胶预热时间 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.Single, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 7), 1);
			Dis.U间隔 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.Single, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 8), 0);
			// Controls are bound only after their objects exist, because each one copies its Addr
			// from the object now on Dis.
			D点胶压力.Addr = (int)Dis.D点胶压力.Addr;
			U胶剩余时间.Addr = (int)Dis.U胶剩余时间.Addr;
			U胶预热时间.Addr = (int)Dis.U胶预热时间.Addr;
			U间隔.Addr = (int)Dis.U间隔.Addr;
			L擦胶X.Addr = (int)Dis.L擦胶X.Addr;
			L擦胶Z.Addr = (int)Dis.L擦胶Z.Addr;
			L排胶X.Addr = (int)Dis.L排胶X.Addr;
			L排胶Z.Addr = (int)Dis.L排胶Z.Addr;
			D擦胶间隔.Addr = (int)Dis.D擦胶间隔.Addr;
			D卷带计数.Addr = (int)Dis.D卷带计数.Addr;
			D卷带距离.Addr = (int)Dis.D卷带距离.Addr;
			D提醒距离.Addr = (int)Dis.D提醒距离.Addr;
			D排胶时间.Addr = (int)Dis.D排胶时间.Addr;
			D校准吐胶.Addr = (int)Dis.D校准吐胶.Addr;
			// These positions use a fixed block instead of AddrDT: 60000 plus 100 per group, so
			// group 1 uses 60100 to 60110. From GroupIndex 56 on, the ushort cast wraps the
			// address, since 60000 + 5600 exceeds 65535.
			Dis.L取料位置 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(60000 + GroupIndex * 100), 3);
			Dis.L放料位置 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(60002 + GroupIndex * 100), 3);
			Dis.LZ等待位置 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(60004 + GroupIndex * 100), 3);
			Dis.LZ相机位置 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(60006 + GroupIndex * 100), 3);
			Dis.LZ点胶位置 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(60008 + GroupIndex * 100), 3);
			Dis.LZ测高位置 = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(60010 + GroupIndex * 100), 3);
			L取料位置A.Addr = (int)Dis.L取料位置.Addr;
			L放料位置A.Addr = (int)Dis.L放料位置.Addr;
			LZ等待位置.Addr = (int)Dis.LZ等待位置.Addr;
			LZ相机位置.Addr = (int)Dis.LZ相机位置.Addr;
			LZ点胶位置.Addr = (int)Dis.LZ点胶位置.Addr;
			LZ测高位置.Addr = (int)Dis.LZ测高位置.Addr;
			// Readouts start at +180 and run to +196 in steps of 2.
			Dis.L无尘布Show = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 180), 2);
			Dis.L点胶压力Show = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 182), 1);
			Dis.D点胶计数Show = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 184), 0);
			Dis.D点胶计时Show = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 186), 3);
			Dis.D平台计时Show = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 188), 3);
			Dis.D计时合计Show = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.UDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 190), 3);
			Dis.L测高值Show = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 192), 4);
			Dis.L胶剩余时间Show = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 194), 0);
			Dis.L胶预热时间Show = new DoubleClass(PLC.Data.PLC.DTBase, PLC.Data.PLC.DT_Type.MTDouble, (ushort)(YK_Controler.DisBase.Bit_Base[GroupIndex].AddrDT + 196), 0);
			L无尘布Show.Addr = (int)Dis.L无尘布Show.Addr;
			L点胶压力Show.Addr = (int)Dis.L点胶压力Show.Addr;
			D点胶计时Show.Addr = (int)Dis.D点胶计时Show.Addr;
			L测高值Show.Addr = (int)Dis.L测高值Show.Addr;
			// The list is cleared first, so a repeated Init does not duplicate job names. Entries
			// follow L_jobList order, one per job.
			cbb_视觉方案A.Items.Clear();
			for (int num = 0; num < ZalbetoAvision.Project.Instance.curEngine.L_jobList.Count; num++)
			{
				cbb_视觉方案A.Items.Add(ZalbetoAvision.Project.Instance.curEngine.L_jobList[num].ProjectInfo.ProjectName);
			}
			// With no jobs the combo stays empty and unselected. Otherwise the first job is
			// selected, which raises SelectedIndexChanged for any attached handler.
			if (cbb_视觉方案A.Items.Count > 0)
			{
				cbb_视觉方案A.SelectedIndex = 0;
			}
			// Name is passed on here and is used nowhere else in Init.
			LogNameEx(this, Name);
		}
    }
}
