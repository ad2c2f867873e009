/*
 * Fills the fields of the DJ_Init dispensing-parameter struct from a tree of named nodes, one node
 * per parameter. ToObj accepts only a root node named "DJ_Init" that has children, resets the
 * struct through Init, then walks the children by name. Scalar settings sit directly under the
 * root, while the BasicSet, Retreat and DotLine groups each hold their own nested children.
 * Because DJ_Init is a struct, ToObj changes only the instance it is called on, so a caller
 * holding a copy must call it on the copy it keeps.
 */
using GarreTor.Motion.Trajectory;
using GarreTor.Motion.Trajectory.Algorithms;
using Garretor.Plc.Dispensing.Core.DispensingEx.Params;
using Garretor.Point;
using Garretor.Repository.Data.Cores;
using Garretor.VisionCore;
using PLC.Dispensing.Main;
using PLC.Dispensing.Main.Point;
using PLC.Dispensing.Main.Trajectory;
using PLC.Dispensing.Repository.Entity;
using PLC.Dispensing.Kuka;
using PLC.Dispensing.Main.Config;
using PLC.Dispensing.Main.Viewports;
using PLC.Dispensing.Manager;
using PLC.Dispensing.Motion;
using PLC.Dispensing.Utility.Core;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using IxroNix.Dispensing.Manager.Alarm;
using IxroNix.Dispensing.Manager.RecorderManager;
using IxroNix.Dispensing.Manager.RecorderManager.Common;
using Garretor.Plc.Dispensing.Core.DispensingEx.Enums;
using IxroNix.Dispensing.Manager.Machine;
using Garretor.Plc.Dispensing.Core.DispensingEx.Services;
using IxroNix.Dispensing.Kuka.UpperLine;

namespace PLC.Dispensing.Kuka
{
    // PLC.Dispensing.Kuka.DispensingKuka
    public partial class DispensingKuka
    {
        public partial struct DJ_Init
        {
            /// <summary>
            /// 参数转对象
            /// </summary>
            /// <param name="Node"></param>
            /// <returns></returns>
            // PLC.Dispensing.Kuka.DispensingKuka.DJ_Init
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToObj(TreeListNode Node)
            {
                // Both conditions must hold: a node with another name, or a "DJ_Init" node with no
                // children, returns false without calling Init, so every field keeps its earlier
                // value.
                if (Node.Name == "DJ_Init" && Node.Nodes.Count > 0)
                {
                    // Init runs before any field is read from the tree, so a parameter missing
                    // from the tree ends up with whatever Init leaves in it rather than a value
                    // from an earlier load.
                    Init();
                    // Children are visited in tree order, and each assignment overwrites the
                    // field. If two children share a name, the later one wins.
                    foreach (TreeListNode item in Node.Nodes)
                    {
                        // Names are compared exactly and are case-sensitive. A child whose name
                        // matches no case is skipped. A group member such as "OnTime" placed
                        // directly under the root is also ignored, because only the group cases
                        // read nested nodes.
                        switch (item.Name)
                        {
                            case "MoveSpeed":
                                // Each cast unboxes Value, so the boxed type must match exactly. A
                                // boxed int read here as double throws InvalidCastException and
                                // stops the load partway through, leaving the fields already read
                                // in place.
                                MoveSpeed = (double)item.Value;
                                break;
                            case "LineSpeed":
                                LineSpeed = (double)item.Value;
                                break;
                            case "AxixZSpeed":
                                AxixZSpeed = (double)item.Value;
                                break;
                            case "MinCross":
                                MinCross = (double)item.Value;
                                break;
                            case "MoveSelect":
                                {
                                    // MoveSelect is the only value that is range-checked while
                                    // loading.
                                    MoveSelect = (int)item.Value;
                                    // Negative selections are clamped to zero. For example, -2 is
                                    // stored as 0, while 3 is kept unchanged. No upper bound is
                                    // applied here.
                                    if (MoveSelect < 0)
                                    {
                                        MoveSelect = 0;
                                    }
                                    break;
                                }
                            case "IsMixDelay":
                                // IsMixDelay must be a boxed bool, and MixDelay and Lead must be
                                // boxed ints. A mismatch throws, just as it does for the double
                                // fields.
                                IsMixDelay = (bool)item.Value;
                                break;
                            case "MixDelay":
                                MixDelay = (int)item.Value;
                                break;
                            case "Lead":
                                Lead = (int)item.Value;
                                break;
                            // BasicSet is a group node. Its own Value is not read; only its
                            // children are matched, against the nine timing and distance names
                            // below.
                            case "BasicSet":
                                {
                                    // Only direct children of the group are read. Deeper
                                    // descendants are not visited.
                                    foreach (TreeListNode node in item.Nodes)
                                    {
                                        switch (node.Name)
                                        {
                                            case "OnTime":
                                                // OnTime, OffTime, DotCount, ON_Delay and Up_Delay
                                                // unbox as int, while the remaining BasicSet entries
                                                // unbox as double.
                                                OnTime = (int)node.Value;
                                                break;
                                            case "OffTime":
                                                OffTime = (int)node.Value;
                                                break;
                                            case "DotCount":
                                                DotCount = (int)node.Value;
                                                break;
                                            case "ON_Delay":
                                                ON_Delay = (int)node.Value;
                                                break;
                                            case "Up_Delay":
                                                Up_Delay = (int)node.Value;
                                                break;
                                            case "Slow":
                                                Slow = (double)node.Value;
                                                break;
                                            case "Slow_L":
                                                Slow_L = (double)node.Value;
                                                break;
                                            case "StartDistance":
                                                StartDistance = (double)node.Value;
                                                break;
                                            case "LiftDistance":
                                                LiftDistance = (double)node.Value;
                                                break;
                                        }
                                    }
                                    break;
                                }
                            // Retreat holds the forward and back movement lengths, heights and
                            // speeds, plus the backtrack mode, all read from its children in the
                            // same way.
                            case "Retreat":
                                {
                                    foreach (TreeListNode node in item.Nodes)
                                    {
                                        switch (node.Name)
                                        {
                                            case "FwdLength":
                                                FwdLength = (double)node.Value;
                                                break;
                                            case "FwdHeight":
                                                FwdHeight = (double)node.Value;
                                                break;
                                            case "FwdSpeed":
                                                FwdSpeed = (double)node.Value;
                                                break;
                                            case "BackLength":
                                                BackLength = (double)node.Value;
                                                break;
                                            case "BackHeight":
                                                BackHeight = (double)node.Value;
                                                break;
                                            case "BackSpeed":
                                                BackSpeed = (double)node.Value;
                                                break;
                                            case "BacktrackType":
                                                // Value must be a boxed BacktrackType, or a boxed
                                                // value of that enum's underlying type, for the
                                                // unboxing to succeed. Any other boxed type throws.
                                                BacktrackType = (PLC.Dispensing.Main.Trajectory.BacktrackType)node.Value;
                                                break;
                                        }
                                    }
                                    break;
                                }
                            // DotLine children are all read as doubles. Unknown names inside this
                            // group are skipped, just as they are at every other level.
                            case "DotLine":
                                {
                                    foreach (TreeListNode node in item.Nodes)
                                    {
                                        switch (node.Name)
                                        {
                                            case "DotDistance":
                                                DotDistance = (double)node.Value;
                                                break;
                                            case "Range":
                                                Range = (double)node.Value;
                                                break;
                                            case "MaxDiff":
                                                MaxDiff = (double)node.Value;
                                                break;
                                            case "OffsetZ":
                                                OffsetZ = (double)node.Value;
                                                break;
                                            case "xyResolution":
                                                xyResolution = (double)node.Value;
                                                break;
                                            case "Width":
                                                Width = (double)node.Value;
                                                break;
                                            case "Flatness":
                                                Flatness = (double)node.Value;
                                                break;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    // True only says that a "DJ_Init" root with children was found and walked. It
                    // does not say that every expected parameter was present, because missing
                    // entries are not reported.
                    return true;
                }
                // False leaves the struct exactly as it was before the call, since Init is reached
                // only after the root check passes.
                return false;
            }
        }
    }
}
