using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PLC.Viewport.Overlay;
using HelixToolkit.Wpf.SharpDX;

namespace IxroNix.Dispensing.Dis
{
    /// <summary>
    /// 编辑界面中各文件调用而未写出的成员：状态标志、事件的转接、程序动作与最近点表。
    /// </summary>
    public partial class DisEdit
    {
        /// <summary>
        /// 程序已载入编辑区：为真时编辑与选择会重启自动保存，3D 中拖动的点写回程序。读写数据库时暂为假。
        /// </summary>
        private bool oiWEVl1f9n;

        /// <summary>显示针头与运行轨迹（ShowRunCurve）。</summary>
        private bool s9uEygShpu;

        /// <summary>运行中跟踪针头位置（RunStart 置真、RunStop 置假）。</summary>
        private bool iRFEGpOYgw;

        /// <summary>调试选择（UpdateDebugSelection）已完成。</summary>
        private bool boolInited = true;

        /// <summary>子程序检查用的查找表（CheckCommands 每次重建前清空）。</summary>
        private readonly Dictionary<int, int> dict_Sub = new Dictionary<int, int>();
        private readonly Dictionary<int, int> dic_SubSub = new Dictionary<int, int>();

        /// <summary>
        /// 只保留最近加入的 Capacity 个元素的表：[0] 为其中最早的，[ListCount - 1] 为最近的。
        /// </summary>
        private class RunnelList<T>
        {
            private readonly List<T> items = new List<T>();
            private readonly int capacity;

            public RunnelList(int capacity)
            {
                this.capacity = capacity;
            }

            public int ListCount => items.Count;

            public T this[int index] => items[index];

            public void Add(T item)
            {
                items.Add(item);
                if (items.Count > capacity)
                {
                    items.RemoveAt(0);
                }
            }
        }

        private void Dis_RunStart(Dispensing dispensing)
        {
            ShowCheckTrackStart();
        }

        private void Dis_RunStop(Dispensing dispensing)
        {
            ShowCheckTrackStop();
        }

        private void Dis_MarkChange(Dispensing dispensing, int CurMark)
        {
            Program_Excuting(dispensing);
        }

        /// <summary>3D 中拖动点位：写回对应的指令。</summary>
        private void View3D_RoiChanged(object sender, Element3D element)
        {
            if (element is PointContour3D point)
            {
                viewPortMain_HandMovedMouseDeltaEvent(sender, point);
            }
        }
    }
}
