/*
 * Defines the dispensing-program commands for setting an output, waiting on a digital input, and
 * reading an axis-wait command from a tree node. Each command struct can build a TreeListNode for
 * the editor (ToNode) and, for the wait commands, read its fields back from an edited node
 * (ToObj). ToObj only accepts a node whose Name and child names match what ToNode wrote. At run
 * time, Output and Wait use the owning Dispensing instance's YOut/XIn lists and group index.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using PLC.Control.Main.Language;
using PLC.Data;
using PLC.Data.Axis2;
using PLC.DispensingEx;
using PLC.Task;
using PLC.Viewport;
using PLC.YKE.Editer;
using PLC.YKM;


namespace PLC.Dispensing.Dis
{
  public partial class Dispensing : DispensingEx
  {
    public partial struct DJ_Out
    {
      public TreeListNode ToNode(Dispensing Dis)
      {
        // The header text joins the command label from CmdMessages index 11 with Num and State, so
        // it shows the values held when the node is built.
        var treeListNode = new TreeListNode("Output", string.Format("{0} {1}[{2}] {3}", "<" + Dispensing.CmdMessages.String[11] + ">", new Message("No.", "No.", "番号", "No.", "No.").String, Num, State), MyTreeListView.OperationType.None);
        treeListNode.ImageIndex = 11;
        treeListNode.IsCommand = true;
        treeListNode.IsNotData = true;
        treeListNode.IsMove = true;
        // The argument computed from YOut.Count ties the Num editor to the size of the configured
        // output list; with 4 outputs it is 3.0.
        treeListNode.Nodes.Add(new TreeListNode("Num", new Message("Num", "Num", "番号", "Num: Index number.", "Num:[0][0x0]").String, Num, (int)0, (double)(Dis.YOut.Count - 1), -1.0, ""));
        treeListNode.Nodes.Add(new TreeListNode("State", new Message("State", "State", "状態", "State: Output state.", "State:[0][0x0]").String, State));
        treeListNode.Nodes.Add(new TreeListNode("LineCount", new Message("LineCount", "LineCount", "動作速度", "LineCount: Not used.", "LineCount:[0][0x0][0x0]").String, (object)LineCount, 0, 100.0, 1.0, ""));
        // The Mode node is built before the switch so the mode-specific children below can be hung
        // under it; it is attached to the parent only after the switch.
        var treeListNode2 = new TreeListNode("Mode", new Message("Mode", "Mode", "モード", "Mode: Output operation mode.", "Mode:[0][0x0][0x0]").String, (int)Mode, Mode.GetType(), Dispensing.CmpareModeMessages.String);
        switch (Mode)
        {
          // Both cases zero TimeDistRate on this struct before showing it, so the node always
          // shows 0 for these modes. The field itself is changed, not only the displayed value.
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_NO_COMPARE:
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_BIT_PULSE:
            TimeDistRate = 0.0;
            treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("Time/Distance Rate", "Time/Distance Rate", "タイムディスタンスレート", "Time/Distance Rate: Output ON time for every 1000 mm.", "Time/Distance_Rate:[2][0x0]").String, (object)TimeDistRate, 3, 0.0, 0.0, ""));
            break;
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_BIT_CONTINUOUS:
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_PULSE_CONTINUOUS:
            // The TimeDistRate node sits on the command node. The number and unit passed with it
            // differ by mode: "us" here, "ms" or "s" in the cases below.
            treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("Time/Distance Rate", "Time/Distance Rate", "タイムディスタンスレート", "Time/Distance Rate: Output ON time for every 1000 mm.", "Time/Distance_Rate:[2][0x0]").String, (object)TimeDistRate, 3, 10000.0, 0.0, "us"));
            break;
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_ABREAST_ON_PULSE:
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_ABREAST_ON_PULSE_REVERSE:
            treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("Time/Distance Rate", "Time/Distance Rate", "タイムディスタンスレート", "Time/Distance Rate: Output ON time for every 1000 mm.", "Time/Distance_Rate:[2][0x0]").String, (object)TimeDistRate, 3, 1000.0, 0.0, "ms"));
            break;
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_ABREAST_ON_ON:
            treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("Time/Distance Rate", "Time/Distance Rate", "タイムディスタンスレート", "Time/Distance Rate: Output ON time for every 1000 mm.", "Time/Distance_Rate:[2][0x0]").String, (object)TimeDistRate, 3, 100.0, 0.0, "s"));
            break;
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_VIA_POINT_ON_PULSE:
            treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("Time/Distance Rate", "Time/Distance Rate", "タイムディスタンスレート", "Time/Distance Rate: Output ON time for every 1000 mm.", "Time/Distance_Rate:[2][0x0]").String, (object)TimeDistRate, 3, 1000.0, 0.0, "ms"));
            // OnDistance goes under the Mode node, not the command node, because it only applies
            // to this mode family.
            treeListNode2.Nodes.Add(new TreeListNode("OnDistance", new Message("OnDistance").String, (object)OnDistance, 0, 1000.0, 0.0, "us"));
            break;
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_VIA_POINT_ON_ON:
            treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("Time/Distance Rate", "Time/Distance Rate", "タイムディスタンスレート", "Time/Distance Rate: Output ON time for every 1000 mm.", "Time/Distance_Rate:[2][0x0]").String, (object)TimeDistRate, 0, 10000.0, 0.0, "us"));
            treeListNode2.Nodes.Add(new TreeListNode("OnDistance", new Message("OnDistance").String, (object)OnDistance, 0, 1000.0, 0.0, "us"));
            break;
          case PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_SINGLE_SHOT:
            treeListNode.Nodes.Add(new TreeListNode("TimeDistRate", new Message("Time/Distance Rate", "Time/Distance Rate", "タイムディスタンスレート", "Time/Distance Rate: Output ON time for every 1000 mm.", "Time/Distance_Rate:[2][0x0]").String, (object)TimeDistRate, 3, 1000.0, 0.0, "ms"));
            // Single-shot is the only mode that exposes Count and OffDistance. All three extra
            // values are children of the Mode node.
            treeListNode2.Nodes.Add(new TreeListNode("Count", new Message("Count", "Count", "Count", "Count: Dispensing count.", "Count:[0][0x0]").String, (object)Count, 0, 10000.0, 0.0, ""));
            treeListNode2.Nodes.Add(new TreeListNode("OnDistance", new Message("On Distance", "OnDistance", "オンディスタンス", "On Distance: Start position of output ON.", "On_Distance:[3][0x0][0x0]").String, (object)OnDistance, 3, 1000.0, 0.0, "ms"));
            treeListNode2.Nodes.Add(new TreeListNode("OffDistance", new Message("Off Distance", "OffDistance", "オフディスタンス", "Off Distance: End position of output ON.", "Off_Distance:[3][0x0][0x0]").String, (object)OffDistance, 3, 1000.0, 0.0, "ms"));
            break;
        }
        // Adding the Mode node last puts it after Num, State, LineCount and TimeDistRate in the
        // child order.
        treeListNode.Nodes.Add(treeListNode2);
        return treeListNode;
      }
      /// <summary>
      /// Sets the defaults for a new output command: no compare mode, state on, one line and a
      /// count of one.
      /// </summary>
      public void Init()
      {
        Num = 0;
        State = true;
        Mode = PLC.YKM.Group.GROUP_COMPARE_MODE.YKE_GROUP_NO_COMPARE;
        LineCount = 1U;
        TimeDistRate = 0.0;
        Count = 1U;
        OnDistance = 0.0;
        OffDistance = 0.0;
      }

      // アドレスに出力
      internal void Output(int NodeIndex, Dispensing Dis)
      {
        // With no outputs configured the command does nothing. Otherwise the node index is passed
        // on to Dispensing.Output_Out together with this command's values.
        if (Dis.YOut.Count <= 0) return;
        Dis.Output_Out(this, (uint)NodeIndex);
      }
    }

    /// <summary>
    /// Holds a wait-for-input command: the index into XIn, and the trigger mode passed to the
    /// controller.
    /// </summary>
    public struct DJ_In
    {
      public int Num;
      public YKCat2.YKE_TRIG_MODE Mode;
      public bool ToObj(TreeListNode Node)
      {
        // Rejects any node not named "WaitInput" or with no children. That name and the child
        // names must match what ToNode writes.
        if (!(Node.Name == "WaitInput" && Node.Nodes.Count > 0)) return false;
        // Resetting first means any child that is missing keeps its default instead of a stale
        // value. Child names that are not recognised are skipped.
        Init();
        foreach (TreeListNode treeListNode in Node.Nodes)
        {
          var name = treeListNode.Name;
          if (!(name == "Num"))
          {
            if (!(name == "Mode")) continue;
            // The cast from object to int is an unbox, so Value must hold a boxed int or the cast
            // throws InvalidCastException.
            Mode = (YKCat2.YKE_TRIG_MODE)(int)treeListNode.Value;
          }
          else Num = (int)treeListNode.Value;
        }
        // Rebuilds the header text from the newly read Num so the tree label matches the edited
        // data.
        Node.Text = string.Format("{0} {1} {2}", "<" + Dispensing.CmdMessages.String[12] + ">", new Message("No.", "No.", "番号", "No.", "No.").String, Num);
        return true;
      }
      public TreeListNode ToNode(Dispensing Dis)
      {
        // Uses the same "WaitInput" name and the "Num" and "Mode" child names that ToObj looks
        // for. The Num editor is tied to XIn.Count - 1.
        return new TreeListNode("WaitInput", string.Format("{0} {1} {2}", "<" + Dispensing.CmdMessages.String[12] + ">", new Message("No.", "No.", "番号", "No.", "No.").String, Num), MyTreeListView.OperationType.None)
        {
          ImageIndex = 12,
          IsCommand = true,
          IsNotData = true,
          IsMove = true,
          Nodes = 
          {
            new TreeListNode("Num", new Message("Num", "Num", "番号", "Num: Index number.", "Num:[0][0x0]").String, Num, 0, Dis.XIn.Count - 1.0, -1.0, ""),
            new TreeListNode("Mode", new Message("Mode", "Mode", "モード", "Mode: Output operation mode.", "Mode:[0][0x0][0x0]").String, (int)Mode, Mode.GetType(), Dispensing.GetEnumStrings<YKCat2.YKE_TRIG_MODE>())
          }
        };
      }

      // Input 待ち
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void Wait(int Mark, Dispensing Dis)
      {
        // With no inputs configured the wait is skipped entirely. Otherwise Num must index a valid
        // XIn entry.
        if (Dis.XIn.Count <= 0) return;
        YKCat2.YKS_GroupDigitalInputConfig group_DIn = default(YKCat2.YKS_GroupDigitalInputConfig);
        // The input's actual CH and No give the byte index and bit offset that the controller
        // watches.
        group_DIn.byte_index = (uint)Dis.XIn[Num].ActualAddr.CH;
        group_DIn.bit_offset = (uint)Dis.XIn[Num].ActualAddr.No;
        group_DIn.mark = (uint)Mark;
        group_DIn.trig_mode = Mode;
        // The first argument is fixed at 0, and the group comes from the owning Dispensing. Any
        // return code is passed to ErrProcess with the "DIn wait process:" prefix.
        var ret = YKCat2.ProCon.YKM_GroupWaitDigitalInput(0, Dis.GroupIndex, group_DIn);
        PLC.Data.PLC.ErrProcess("DIn wait process:", ret, true);
      }

      public void Init()
      {
        // Defaults to the first input with a positive-edge trigger.
        Num = 0;
        Mode = YKCat2.YKE_TRIG_MODE.YKE_TRIG_POSEDGE;
      }
    }

    public partial struct DJ_AxisWait
    {
      /// <summary>
      /// Holds a wait-on-axis condition: the axis index, which axis item to compare, the trigger
      /// mode and the threshold value.
      /// </summary>
      public int AxisNum;
      public YKCat2.YKE_AXIS_ITEM_TYPE ItemType;
      public YKCat2.YKE_TRIG_MODE TrigMode;
      public double TrigValue;

      public bool ToObj(TreeListNode Node)
      {
        // Works like DJ_In.ToObj, but only accepts nodes named "WaitAxis" that have children.
        if (!(Node.Name == "WaitAxis" && Node.Nodes.Count > 0)) return false;
        Init();
        foreach (TreeListNode treeListNode in Node.Nodes)
        {
          string name = treeListNode.Name;
          if (!(name == "AxisNum"))
          {
            if (!(name == "ItemType"))
            {
              if (!(name == "TrigMode"))
              {
                if (!(name == "TrigValue")) continue;
                // TrigValue is unboxed as double, so the child's Value must hold a boxed double.
                // The other three fields are unboxed from int.
                TrigValue = (double)treeListNode.Value;
              }
              else TrigMode = (YKCat2.YKE_TRIG_MODE)(int)treeListNode.Value;
            }
            else ItemType = (YKCat2.YKE_AXIS_ITEM_TYPE)(int)treeListNode.Value;
          }
          else AxisNum = (int)treeListNode.Value;
        }
        // The label uses CmdMessages index 13 and shows only AxisNum, not the trigger settings.
        Node.Text = string.Format("{0} {1} {2}", "<" + Dispensing.CmdMessages.String[13] + ">", new Message("No.", "No.", "番号", "No.", "No.").String, AxisNum);
        return true;
      }
    }
  }
}
