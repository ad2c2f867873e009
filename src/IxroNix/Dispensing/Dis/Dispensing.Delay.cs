/*
 * Defines the delay command, a single int Delay that round-trips between the struct and an editor
 * TreeListNode. Execute queues that delay through dis.BufDelay, tagged with the step index.
 */
using MathNet.Numerics;
using System;
using System.Windows.Controls;
using IxroNix.DispensingEx;
using IxroNix.Control.Main;
using IxroNix.Data.Main;
using IxroNix.Data.Main.BaseStructure;
using PLC.Viewport;
using HelixToolkit.Wpf.SharpDX;

namespace IxroNix.Dispensing.Dis
{
	using PLC = IxroNix.Data.PLC;
    //延时
    public partial class Dispensing : DispensingEx.DispensingEx
    {
        /// <summary>
        /// 延时
        /// </summary>
        public struct DJ_Delay
        {
            /// <summary>
            /// 延时时间，-1无限延时
            /// </summary>
            public int Delay;


            /// <summary>
            /// 自定义数据结构转换为节点
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            public bool ToObj(TreeListNode Node)
            {
                // Any node not named "Delay" is rejected with false and the field is left
                // unchanged.
                if (Node.Name == "Delay")
                {
                    foreach (TreeListNode N in Node.Nodes)
                    {
                        // Only a child also named "Delay" is read. Its boxed value must be exactly
                        // an int, or the unbox throws.
                        if (N.Name == "Delay")
                            Delay = (int)N.Value;
                    }

                    // Rebuilds the caption so it matches the format ToNode uses.
                    Node.Text = $"{CmdMessages.String[9]}({Delay})";
                    return true;
                }

                return false;
            }

            /// <summary>
            /// 节点转换
            /// </summary>
            /// <returns></returns>
            public readonly TreeListNode ToNode()
            {
                // The command node holds one editable child. Its unit label is ms.
                TreeListNode Object = new("Delay", $"{CmdMessages.String[9]}({Delay})",
                    MyTreeListView.OperationType.None)
                {
                    ImageIndex = 9, IsCommand = true, IsNotData = true, IsMove = true,Nodes =
                    {
                        new TreeListNode("Delay",DisLanguage.DelayMessage.String,Delay,0,1000000,0,"ms")
                    }
                };
                return Object;
            }

            /// <summary>
            /// 命令初始化
            /// </summary>
            public void Init()
            {

                // A new delay command waits 0 until it is edited.
                Delay = 0;
            }

            /// <summary>
            /// 运行
            /// </summary>
            /// <param name="index"></param>
            /// <param name="dis"></param>
            internal readonly void Execute(int index, Dispensing dis)
            {

                dis.CurrIndex = index;
                // The value, including -1, is passed to BufDelay unchanged. How it is interpreted
                // is up to BufDelay.
                dis.BufDelay(Delay, (uint)index);
            }
        }

    }
}
