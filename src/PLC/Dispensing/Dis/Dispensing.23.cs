/*
 * Defines the flow-control commands of a dispensing program as small structs nested in Dispensing:
 * a jump, a pause, a subroutine start and end, a subroutine call and a program end. Each struct
 * converts between its fields and a TreeListNode. ToObj loads fields from a node with the matching
 * name and rewrites the node's caption, and ToNode builds a fresh node with editable children. The
 * Execute methods work at run time on a program index passed by ref. Calls and returns share two
 * Dispensing fields: lGB9Gnwmvq holds the index to return to and is negative when no call is
 * active, and xPX9Mrhh1L holds the coordinate offset for the call. DJ_CallSub sets both, DJ_SubEnd
 * clears them, and DJ_Sub uses the first to skip its body when it is reached without a call.
 */
using MathNet.Numerics.Integration;
using MyTool;
using netDxf;
using PLC.Control.ALMINFO;
using PLC.Control.Config;
using PLC.Control.Main;
using PLC.DispensingEx;
using PLC.TREESEL;
using PLC.Viewport;
using PLC.YKM;
using PLC.YKM.YK_Controler;
using POLYLHISTORY;
using SharpDX;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using static POLYLHISTORY.POLYLClass;


// --------------------------------------------------------------------------------------------//

// --------------------------------------------------------------------------------------------//

namespace PLC.Dispensing.Dis
{
    // --------------------------------------------------------------------------------------------//
    public partial class Dispensing : PLC.DispensingEx.DispensingEx
    {

        #region Command structure

        #region Go 跳转
        public partial struct DJ_Goto
        {

           /// <summary>
           /// Returns false and leaves the struct unchanged when the node is not a Goto command.
           /// Otherwise Init clears Goto first, so a node with no Goto child yields 0, which
           /// Execute treats as no jump.
           /// </summary>
           [MethodImpl(MethodImplOptions.NoInlining)]
        
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "Goto")
                {
                    Init();
                    foreach (TreeListNode n in Node.Nodes)
                    {
                        // The cast unboxes the child's value, so it must be a boxed int; a value
                        // boxed as any other type throws InvalidCastException.
                        if (n.Name == "Goto") Goto = (int)n.Value;
                    }
                    // The caption is rebuilt from the parsed value, so loading a node also
                    // refreshes the target number shown in the tree.
                    Node.Text = string.Format("{0}{1}{2}", "[" + CmdMessages.String[26] + "]", new Language.Message("Locate_CN", "Locate_TC", "Locate", "Locate_JP", "Locate_KR").String, Goto);
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public readonly TreeListNode ToNode()
            {
                // Builds the same caption as ToObj plus one editable child named Goto that holds
                // the target; ToObj reads that child back by name, so the two names must match.
                return new TreeListNode("Goto", string.Format("{0}{1}{2}", "[" + CmdMessages.String[26] + "]", new Language.Message("Locate_CN", "Locate_TC", "Locate", "Locate_JP", "Locate_KR").String, Goto), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 26,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = { new TreeListNode("Goto", new Language.Message("Original_value_CN", "Goto", "Original_value", "Original_value_JP", "Original_value_KR").String, Goto, 0, 999, 0, "") }
                };
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public void Init() { Goto = 0; }

            /// <summary>
            /// Only a positive Goto moves the index, and it sets index one below the target: Goto =
            /// 5 leaves index at 4, while Goto = 0 or a negative value leaves index untouched.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute(ref int index)
            {

                if (Goto > 0)
                {
                    index = Goto - 1;
                }
            }
        }
        #endregion


        #region 暂停
        public struct DJ_Pause
        {

            /// <summary>
            /// When true, Execute holds the program at this command until the user dismisses a
            /// message box.
            /// </summary>
            public bool EN;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "Pause")
                {
                    // A node with no value is given false and written back, because unboxing null
                    // to bool would throw.
                    if (Node.Value == null)
                    {
                        Node.Value = false;
                    }
                    EN = (bool)Node.Value;
                    Node.Text = string.Format("{0}{1}", "[" + CmdMessages.String[27] + "]", EN);
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public readonly TreeListNode ToNode()
            {
                // The value is stored on the node itself rather than in a child, which is where
                // ToObj reads it.
                return new TreeListNode("Pause", string.Format("{0}{1}", "[" + CmdMessages.String[27] + "]", EN), EN)
                {
                    ImageIndex = 27,
                    IsCommand = true,
                    IsMove = true
                };
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Init() { EN = false; }

            /// <summary>
            /// First polls once per millisecond while the buffer check fails and the group's Busy
            /// bit is set, so the wait ends as soon as the buffer reports OK or the group stops
            /// being busy. It then blocks on a modal message box. Both paths return true, so the
            /// result does not depend on EN.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly unsafe bool Execute(int index, Dispensing dis)
            {
                if (this.EN == true)
                {
                    while (!dis.CheckBufferOK() && DisBase.Bit_Base[(int)dis.GroupIndex].Busy)
                    {
                        Thread.Sleep(1);
                    }
                    // Only the wording of the text differs by culture; both boxes put the group
                    // index in the text and in the caption.
                    if (Language.IsDefaultCulture)
                    {
                        MessageBox.Show("Open buffer" + dis.GroupIndex.ToString() + ", please turn it on!", "Open buffer" + dis.GroupIndex.ToString());
                    }
                    else
                    {
                        MessageBox.Show("Open buffer" + dis.GroupIndex.ToString() + ", please open it!", "Open buffer" + dis.GroupIndex.ToString());
                    }
                    return true;

                }
                return true;
            }
        }
        #endregion

        #region 子程序
        public struct DJ_Sub
        {

            /// <summary>
            /// Matched against DJ_CallSub.Num when a call searches dis.DJSub.
            /// </summary>
            public int Num;

            /// <summary>
            /// Index that a call jumps to. Neither ToObj nor Init assigns it or EndIndex; only the
            /// copy constructor carries them over.
            /// </summary>
            internal int StartIndex;

            internal int EndIndex;

            /// <summary>
            /// Init runs first, so a Sub node with no Num child loads as subroutine 0; Num is
            /// unboxed and must be a boxed int.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "Sub")
                {
                    Init();

                    foreach (TreeListNode item in Node.Nodes)
                    {
                        if (item.Name == "Num")
                        {
                            Num = (int)item.Value;
                        }
                    }

                    Node.Text = string.Format("{0}{1}{2}", "[" + CmdMessages.String[28] + "]", new Language.Message("Subroutine_CN", "Subroutine_TC", "Subroutine", "Subroutine_JP", "Subroutine_KR").String, Num);
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public readonly TreeListNode ToNode()
            {
                // The single Num child is the only field written to the tree, so the start and end
                // indices are not saved with the node.
                return new TreeListNode("Sub", string.Format("{0}{1}{2}", "[" + CmdMessages.String[28] + "]", new Language.Message("Subroutine_CN", "Subroutine_TC", "Subroutine", "Subroutine_JP", "Subroutine_KR").String, Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 28,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = { new TreeListNode("Num", new Language.Message("No_CN", "Num", "No", "No_JP", "No_KR").String, Num, 0, 99, 0, "") }
                };
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public void Init() { Num = 0; }

            /// <summary>
            /// When reached in normal flow with no active call (return slot negative), it sets
            /// index to EndIndex - 1 to skip the body; for example, EndIndex 20 gives 19. When a
            /// call is active it leaves index alone, so the body runs.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute(ref int index, Dispensing dis)
            {

                if (dis.lGB9Gnwmvq < 0)
                {
                    index = EndIndex - 1;
                }
            }

            /// <summary>
            /// Copies all three fields, including the internal indices that ToObj would not
            /// restore.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal DJ_Sub(Dispensing.DJ_Sub other)
            {
                Num = other.Num;
                StartIndex = other.StartIndex;
                EndIndex = other.EndIndex;
            }
        }
        #endregion

        #region 子程序结束
        public struct DJ_SubEnd
        {

            /// <summary>
            /// Not read or written by ToObj, ToNode or Execute.
            /// </summary>
            internal int Index;

            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public readonly bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "SubEnd")
                {
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public readonly TreeListNode ToNode()
            {
                return new TreeListNode("SubEnd", "[" + CmdMessages.String[29] + "]", MyTreeListView.OperationType.None)
                {
                    ImageIndex = 29,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true
                };
            }

            /// <summary>
            /// Ends the active call: it returns to the call's saved index, zeroes the offset and
            /// sets the slot to -1, so a later Sub or SubEnd sees no active call. When no call is
            /// active it does nothing and flow continues.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal readonly void Execute(ref int index, Dispensing dis)
            {
                // Any slot of zero or more marks an active call, including one placed at index 0.
                if (dis.lGB9Gnwmvq >= 0)
                {
                    dis.xPX9Mrhh1L.X = 0;
                    dis.xPX9Mrhh1L.Y = 0;
                    dis.xPX9Mrhh1L.Z = 0;
                    // index becomes the position of the CallSub that started the call; the offset
                    // is zeroed first, so the commands that follow run without the subroutine
                    // shift.
                    index = dis.lGB9Gnwmvq;
                    dis.lGB9Gnwmvq = -1;
                }
            }
        }
        #endregion

        #region Call 调用子程序

        public struct DJ_CallSub
        {

            /// <summary>
            /// Selects the subroutine: the first DJSub entry whose Num equals this value is used.
            /// </summary>
            public int Num;

            /// <summary>
            /// 启用
            /// </summary>
            public bool Enable;
            /// <summary>
            /// Base offsets, applied unchanged on the first call while CallCount is 0.
            /// </summary>
            public double X_Offset;
            public double Y_Offset;
            public double Z_Offset;
            /// <summary>
            /// Added once for each earlier call, so call n (counting from 0) uses Offset + n ×
            /// AddOffset.
            /// </summary>
            public double X_AddOffset;
            public double Y_AddOffset;
            public double Z_AddOffset;

            /// <summary>
            /// Counts the calls made since the last Init. It is private and not written to the
            /// tree, so loading through ToObj resets it to 0.
            /// </summary>
            int CallCount;

            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public bool ToObj(TreeListNode Node)
            {
                // The node must be named SubCall and have at least one child; otherwise nothing
                // changes and false is returned.
                if (Node.Name == "SubCall" && Node.Nodes.Count > 0)
                {
                    // Defaults are restored first, so a child missing from the node leaves Enable
                    // true and the other values at 0.
                    Init();
                    foreach (TreeListNode Node1 in Node.Nodes)
                    {
                        string name = Node1.Name;
                        // Children with a null name are skipped.
                        if (name != null)
                        {
                            // Dispatches on name length, then on the first letter, then on the
                            // exact name. Each assignment unboxes, so offsets must be boxed
                            // doubles, Num a boxed int and Enable a boxed bool, or the cast
                            // throws.
                            switch (name.Length)
                            {
                                case 8:
                                    switch (name[0])
                                    {
                                        case 'X':
                                            if (name == "X_Offset")
                                            {
                                                X_Offset = (double)Node1.Value;
                                            }
                                            break;
                                        case 'Y':
                                            if (name == "Y_Offset")
                                            {
                                                Y_Offset = (double)Node1.Value;
                                            }
                                            break;
                                        case 'Z':
                                            if (name == "Z_Offset")
                                            {
                                                Z_Offset = (double)Node1.Value;
                                            }
                                            break;
                                    }
                                    break;
                                case 11:
                                    switch (name[0])
                                    {
                                        case 'X':
                                            if (name == "X_AddOffset")
                                            {
                                                X_AddOffset = (double)Node1.Value;
                                            }
                                            break;
                                        case 'Y':
                                            if (name == "Y_AddOffset")
                                            {
                                                Y_AddOffset = (double)Node1.Value;
                                            }
                                            break;
                                        case 'Z':
                                            if (name == "Z_AddOffset")
                                            {
                                                Z_AddOffset = (double)Node1.Value;
                                            }
                                            break;
                                    }
                                    break;
                                case 3:
                                    if (name == "Num")
                                    {
                                        Num = (int)Node1.Value;
                                    }
                                    break;
                                case 6:
                                    if (name == "Enable")
                                    {
                                        Enable = (bool)Node1.Value;
                                    }
                                    break;
                            }
                        }
                    }
                    Node.Text = string.Format("{0}{1}{2}", "[" + CmdMessages.String[30] + "]", new Language.Message("Subroutine_CN", "Subroutine_TC", "Subroutine", "Subroutine_JP", "Subroutine_KR").String, Num);
                    return true;
                }
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public readonly TreeListNode ToNode(Dispensing Dis)
            {
                // Absolute offsets receive the axis Max and Min from Dis, while the per-call
                // increments receive fixed 500 and -500. All six use the G0_X unit string.
                return new TreeListNode("SubCall", string.Format("{0}{1}{2}", "[" + CmdMessages.String[30] + "]", new Language.Message("Subroutine_CN", "Subroutine_TC", "Subroutine", "Subroutine_JP", "Subroutine_KR").String, Num), MyTreeListView.OperationType.None)
                {
                    ImageIndex = 30,
                    IsCommand = true,
                    IsNotData = true,
                    IsMove = true,
                    Nodes = {
                        new TreeListNode ("Num",new Language.Message ("No_CN","Num","No","No_JP","No_KR").String,Num,0,99,0,""),
                        new TreeListNode ("Enable",new Language.Message ("Enable_CN","Enable","Enable","Enable_JP","Enable_KR").String,Enable),

                        new TreeListNode ("X_Offset",new Language.Message ("X_AxisOffset_CN","X_AxisOffset_TC","X_AxisOffset","X_AxisOffset_JP","X_AxisOffset_KR").String, X_Offset, 3, Dis.X_Max, Dis.X_Min, Unit.G0_X_Unit.String),
                        new TreeListNode ("Y_Offset",new Language.Message ("Y_AxisOffset_CN","Y_AxisOffset_TC","Y_AxisOffset","Y_AxisOffset_JP","Y_AxisOffset_KR").String,Y_Offset, 3,Dis.Y_Max,Dis.Y_Min,Unit.G0_X_Unit.String),
                        new TreeListNode ("Z_Offset",new Language.Message ("Z_AxisOffset_CN","Z_AxisOffset_TC","Z_AxisOffset","Z_AxisOffset_JP","Z_AxisOffset_KR").String,Z_Offset, 3,Dis.Z_Max,Dis.Z_Min,Unit.G0_X_Unit.String),

                        new TreeListNode ("X_AddOffset",new Language.Message ("AddValue_X_CN","X_AxisOffset_TC","AddValue_X","AddValue_X_JP","AddValue_X_KR").String,X_AddOffset, 3, 500, -500,Unit.G0_X_Unit.String),
                        new TreeListNode ("Y_AddOffset",new Language.Message ("AddValue_Y_CN","Y_AxisOffset_TC","AddValue_Y","AddValue_Y_JP","AddValue_Y_KR").String,Y_AddOffset, 3, 500, -500,Unit.G0_X_Unit.String),
                        new TreeListNode ("Z_AddOffset",new Language.Message ("AddValue_Z_CN","AddValue_Z_TC","AddValue_Z","AddValue_Z_JP","AddValue_Z_KR").String,Z_AddOffset, 3, 500, -500,Unit.G0_X_Unit.String)
                }
                };
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public void Init()
            {
                // Enable defaults to true, and CallCount is cleared, so the offset sequence
                // restarts from the base values.
                Num = 0;
                Enable = true;
                X_Offset = 0;
                Y_Offset = 0;
                Z_Offset = 0;
                X_AddOffset = 0;
                Y_AddOffset = 0;
                Z_AddOffset = 0;
                CallCount = 0;
            }


            /// <summary>
            /// Not readonly because it increments CallCount, and the increment persists only on the
            /// instance Execute runs on. With Enable false or no DJSub entry matching Num, index
            /// stays unchanged and no call starts.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void Execute(ref int index, Dispensing dis)
            {
                if (this.Enable)
                {
                    for (int i = 0; i < dis.DJSub.Count; i = i + 1)
                    {
                        if (dis.DJSub[i].Num == this.Num)
                        {
                            // Example: with X_Offset 10 and X_AddOffset 2.5, the first call shifts
                            // X by 10, the second by 12.5 and the third by 15.
                            dis.xPX9Mrhh1L.X = X_Offset + CallCount * X_AddOffset;
                            dis.xPX9Mrhh1L.Y = Y_Offset + CallCount * Y_AddOffset;
                            dis.xPX9Mrhh1L.Z = Z_Offset + CallCount * Z_AddOffset;
                            // The current index is saved as the return point. There is a single
                            // slot, so a second call before SubEnd replaces it.
                            dis.lGB9Gnwmvq = index;
                            // Jumps to the StartIndex of the matching DJSub entry; the loop
                            // returns at the first match, so later entries with the same Num are
                            // never used.
                            index = dis.DJSub[i].StartIndex;
                            this.CallCount++;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region Pro结束

        public partial struct DJ_ProEnd
        {
            /// <summary>
            /// Only the node name is checked; there are no fields to load and the caption is left
            /// unchanged.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
        
            public readonly bool ToObj(TreeListNode Node)
            {
                if (Node.Name == "ProEnd")
                {
                    return true;
                }
                return false;
            }
        }
        #endregion


        /// <summary>
        /// 命令结构
        /// </summary>
        #endregion
    }
    // --------------------------------------------------------------------------------------------//
}
// --------------------------------------------------------------------------------------------//
