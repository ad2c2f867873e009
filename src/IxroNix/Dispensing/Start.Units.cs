// 启动为各单元接上它已创建的东西：相机、测高仪、AOI 与动作作业、程序页、“复制到”的目标（测试亦调用）。
// AOI 与动作作业代替主机程序登记的机器作业：AOI 在单元的相机替身上运行该步的视觉作业，
// 动作代替机器自身的动作（立即完成）。测高仪见 stubs/HeightGauge。
using System;
using IxroNix.Control.Main;
using IxroNix.Dispensing.Dis;
using IxroNix.Dispensing.DisArc;
using IxroNix.Dispensing.DisArcAoi;
using IxroNix.Dispensing.Main.Camera;
using HeightGauge;
namespace IxroNix.Dispensing
{
    using State = IxroNix.Dispensing.Dis.Dispensing.State;

    internal static partial class Start
    {
        /// <summary>点胶单元的程序页数。</summary>
        private const int SubCount = 4;

        /// <summary>点胶单元 i：相机 i、测高头 i、一个 AOI 与一个动作作业、多个程序页。</summary>
        internal static void Connect(Dispensing.Dis.Dispensing d, int i)
        {
            d.CameraNum = i;
            d.SubNo = SubCount;
            d.GetAltimetry += u => new Dispensing.Dis.Dispensing.AltimetryStatic { IsEn = true, Value = Gauge.Read(i) };
            d.AOI.Add(AoiWork(() => d.CameraNum));
            d.Action.Add(ActionWork());
        }

        /// <summary>圆弧点胶单元 i：测高头 i（测厚同读），一个 AOI 与一个动作作业。</summary>
        internal static void Connect(DispensingArc d, int i)
        {
            d.GetAltimetry += (u, thk, angle, tolerance) => new DispensingArc.AltimetryStatic { IsEn = true, Value = Gauge.Read(i) };
            d.AOI.Add(AoiWork(() => d.CameraNum));
            d.Action.Add(ActionWork());
        }

        /// <summary>圆弧 AOI 检测单元 i：测高头 i，一个 AOI 与一个动作作业。</summary>
        internal static void Connect(DispensingArcAoi d, int i)
        {
            d.GetAltimetry += (u, angle, tolerance) => new DispensingArcAoi.AltimetryStatic { IsEn = true, Value = Gauge.Read(i) };
            d.AOI.Add(AoiWork(() => d.CameraNum));
            d.Action.Add(ActionWork());
        }

        /// <summary>打开单元的编辑窗口；“复制到”列出其余单元的轴组号。</summary>
        internal static void OpenPath(Dispensing.Dis.Dispensing u)
        {
            if (u.DisForm == null || u.DisForm.IsDisposed)
            {
                u.DisForm = new DisForm(u);
                Dispensing.Dis.Dispensing.Dis.FindAll(o => o != u).ForEach(o => u.DisForm.DisEdit.CopyStr.Add(o.GroupIndex));
            }
            u.DisForm.Show();
            u.DisForm.Activate();
        }

        /// <summary>AOI 作业：在单元的相机上运行该步的视觉作业号（CCD_Num），有结果为成功，否则失败。</summary>
        private static Work_Class AoiWork(Func<int> camera) => new Work_Class((sender, work, group, num, flag, job) =>
        {
            Camera.Cam.SetTrigger(camera(), job);
            work.Flag = Camera.Cam.Result(camera()).Count > 0 ? State.成功 : State.失败;
        }, new Language.Message("AOI"));

        /// <summary>动作作业：机器自身的动作立即完成（成功），参数留在 Data 中。</summary>
        private static Work_Class ActionWork() => new Work_Class((sender, work, group, num, flag, job) => work.Flag = State.成功,
            new Language.Message("Action"), new[] { new Work_Class.DataType(new Language.Message("P"), "mm", 2, 10, 0, 1) });
    }
}
