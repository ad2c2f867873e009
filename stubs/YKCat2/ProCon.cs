// Stands in for the motion controller card (YKCat2 ProCon API): a plain device with one card that
// keeps, per group, the commands sent (moves, delays, outputs, waits) and runs them at once on
// start (with AutoRun off it holds them); tests read back what was sent through Group/Axis/Output.
using System;
using System.Collections.Generic;

namespace YKCat2
{
    public static partial class ProCon
    {
        /// <summary>Entries of a group's command queue (buffer_idel when empty).</summary>
        const uint BufferSize = 4096;

        /// <summary>True: a started group runs its queue at once. False: the queue is held.</summary>
        public static bool AutoRun = true;

        /// <summary>One axis group of the card.</summary>
        public sealed class GroupState
        {
            /// <summary>Every config the group received, in call order (vel, moves, delays, outputs, waits).</summary>
            public readonly List<object> Sent = new List<object>();
            /// <summary>Commands queued and not yet run.</summary>
            public readonly Queue<object> Queue = new Queue<object>();
            /// <summary>Where the run moves left the group (x, y, z, a, b, c).</summary>
            public YKS_POINT6 Position;
            /// <summary>Card axes under x, y, z, a, b, c (null: none).</summary>
            public uint[] Axes;
            public bool Started, Paused;
            public uint RunningMark;
        }

        /// <summary>One axis of the card.</summary>
        public sealed class AxisState
        {
            public double Position;
            public bool PowerOn = true, Homed = true;
        }

        static readonly object sync = new object();
        static readonly Dictionary<uint, GroupState> groups = new Dictionary<uint, GroupState>();
        static readonly Dictionary<uint, AxisState> axes = new Dictionary<uint, AxisState>();
        /// <summary>Digital outputs by (byte_index, bit_offset).</summary>
        static readonly Dictionary<(uint, uint), bool> Outputs = new Dictionary<(uint, uint), bool>();

        public static GroupState Group(uint g) => Entry(groups, g);

        public static AxisState Axis(uint axis) => Entry(axes, axis);

        static T Entry<T>(Dictionary<uint, T> table, uint key) where T : new()
        {
            lock (sync)
            {
                if (!table.TryGetValue(key, out T s)) table[key] = s = new T();
                return s;
            }
        }

        public static bool Output(uint byteIndex, uint bitOffset)
        {
            lock (sync) return Outputs.TryGetValue((byteIndex, bitOffset), out bool v) && v;
        }

        /// <summary>Forgets every command, position and output (the group axis lists stay).</summary>
        public static void Reset()
        {
            lock (sync)
            {
                foreach (GroupState s in groups.Values)
                {
                    s.Sent.Clear(); s.Queue.Clear(); s.Position = default; s.Started = s.Paused = false; s.RunningMark = 0;
                }
                axes.Clear(); Outputs.Clear();
            }
        }

        /// <summary>Runs the next queued command of a started, unpaused group; false when none ran.</summary>
        static bool Step(uint g)
        {
            lock (sync)
            {
                GroupState s = Group(g);
                if (!s.Started || s.Paused || s.Queue.Count == 0) return false;
                Apply(s, s.Queue.Dequeue());
                if (s.Queue.Count == 0) s.Started = false;
                return true;
            }
        }

        /// <summary>Runs what a started group has queued.</summary>
        static void Run(uint g)
        {
            while (Step(g)) { }
        }

        static YKE_RESULT_CODE Send(uint g, object cmd)
        {
            lock (sync)
            {
                GroupState s = Group(g);
                s.Sent.Add(cmd);
                s.Queue.Enqueue(cmd);
            }
            if (AutoRun) Run(g);
            return YKE_RESULT_CODE.YKE_OK;
        }

        static YKE_RESULT_CODE Keep(uint g, object cfg)
        {
            lock (sync) Group(g).Sent.Add(cfg);
            return YKE_RESULT_CODE.YKE_OK;
        }

        static void Apply(GroupState s, object cmd)
        {
            switch (cmd)
            {
                case YKS_MoveLinearAbsoluteConfig m: MoveTo(s, m.position, m.axis_mask); s.RunningMark = m.mark; break;
                case YKS_MoveCircularAbsoluteConfig m: MoveTo(s, m.position, m.axis_mask); s.RunningMark = m.mark; break;
                case YKS_MoveHelixAbsoluteConfig m: MoveTo(s, m.end_point, m.axis_mask); s.RunningMark = m.mark; break;
                case YKS_GroupMoveJointConfig m: MoveTo(s, m.position, m.axis_mask); s.RunningMark = m.mark; break;
                case YKS_SplinePoint m: MoveTo(s, m.position, m.axis_mask); s.RunningMark = m.mark; break;
                case YKS_GroupMoveAbsoluteConfig m: Axis(m.axis_index).Position = m.movabs.position; s.RunningMark = m.mark; break;
                case YKS_GroupMoveRelativeConfig m: Axis(m.axis_index).Position += m.movinc.distance; s.RunningMark = m.mark; break;
                case YKS_GroupDelayConfig m: s.RunningMark = m.mark; break;
                case YKS_GroupWaitAxisConfig m: s.RunningMark = m.mark; break;
                case YKS_GroupDigitalInputConfig m: s.RunningMark = m.mark; break;
                case YKS_GroupDoConfig m: Outputs[(m.byte_index, m.bit_offset)] = m.value != YKE_BOOL.YKE_BOOL_FALSE; s.RunningMark = m.mark; break;
                case YKS_GroupPwmConfig m: s.RunningMark = m.mark; break;
            }
        }

        /// <summary>Sets the group axes whose bit is in mask (bit 0 = x ... bit 5 = c; 0 = all).</summary>
        static void MoveTo(GroupState s, YKS_POINT6 p, uint mask)
        {
            double[] to = { p.x, p.y, p.z, p.a, p.b, p.c };
            double[] at = { s.Position.x, s.Position.y, s.Position.z, s.Position.a, s.Position.b, s.Position.c };
            for (int i = 0; i < 6; i++)
            {
                if (mask != 0 && (mask & (1u << i)) == 0) continue;
                at[i] = to[i];
                if (s.Axes != null && i < s.Axes.Length) Axis(s.Axes[i]).Position = to[i];
            }
            s.Position = new YKS_POINT6(at[0], at[1], at[2], at[3], at[4], at[5]);
        }

        public static YKE_RESULT_CODE YKM_GroupWriteVelConfig(int card, uint g, YKS_GroupVelConfig cfg) => Keep(g, cfg);
        public static YKE_RESULT_CODE YKM_SetGroupProfile(int card, uint g, YKS_GroupProfile cfg) => Keep(g, cfg);
        public static YKE_RESULT_CODE YKM_GroupWriteSplineConfig(int card, uint g, YKS_GroupSplineConfig cfg) => Keep(g, cfg);

        public static YKE_RESULT_CODE YKM_MoveLinearAbsolute(int card, uint g, YKS_MoveLinearAbsoluteConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_MoveCircularAbsolute(int card, uint g, YKS_MoveCircularAbsoluteConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_MoveHelixAbsolute(int card, uint g, YKS_MoveHelixAbsoluteConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_GroupMoveJoint(int card, uint g, YKS_GroupMoveJointConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_GroupAddAkimaPoint(int card, uint g, YKS_SplinePoint p) => Send(g, p);
        public static YKE_RESULT_CODE YKM_GroupMoveAbsolute(int card, uint g, YKS_GroupMoveAbsoluteConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_GroupMoveRelative(int card, uint g, YKS_GroupMoveRelativeConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_GroupDelay(int card, uint g, YKS_GroupDelayConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_GroupDigitalOutput(int card, uint g, YKS_GroupDoConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_GroupPwmOutput(int card, uint g, YKS_GroupPwmConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_GroupWaitAxis(int card, uint g, YKS_GroupWaitAxisConfig cfg) => Send(g, cfg);
        public static YKE_RESULT_CODE YKM_GroupWaitDigitalInput(int card, uint g, YKS_GroupDigitalInputConfig cfg) => Send(g, cfg);

        public static YKE_RESULT_CODE YKM_StartGroup(int card, uint g)
        {
            lock (sync)
            {
                GroupState s = Group(g);
                s.Started = s.Queue.Count > 0;
                s.Paused = false;
            }
            if (AutoRun) Run(g);
            return YKE_RESULT_CODE.YKE_OK;
        }

        /// <summary>Stops the group and drops what is still queued.</summary>
        public static YKE_RESULT_CODE YKM_StopGroup(int card, uint g, YKE_STOP_DEC dec)
        {
            lock (sync)
            {
                GroupState s = Group(g);
                s.Queue.Clear();
                s.Started = s.Paused = false;
            }
            return YKE_RESULT_CODE.YKE_OK;
        }

        public static YKE_RESULT_CODE YKM_StopGroup(uint card, uint g, YKE_STOP_DEC dec) => YKM_StopGroup((int)card, g, dec);

        public static YKE_RESULT_CODE YKM_PauseGroup(int card, uint g)
        {
            lock (sync) Group(g).Paused = true;
            return YKE_RESULT_CODE.YKE_OK;
        }

        public static YKE_RESULT_CODE YKM_ResumeGroup(int card, uint g)
        {
            lock (sync) Group(g).Paused = false;
            if (AutoRun) Run(g);
            return YKE_RESULT_CODE.YKE_OK;
        }

        /// <summary>The stand-in raises no group warning, so there is none to clear.</summary>
        public static YKE_RESULT_CODE YKM_ClearGroupWarn(int card, uint g) => YKE_RESULT_CODE.YKE_OK;

        /// <summary>active: started with commands left; done: nothing left; buffer_idel: free entries.</summary>
        public static YKE_RESULT_CODE YKM_ReadGroupStatusBase(int card, uint g, ref YKS_GroupStatusBase status)
        {
            lock (sync)
            {
                GroupState s = Group(g);
                status.active = s.Started && s.Queue.Count > 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                status.done = s.Queue.Count == 0 ? YKE_BOOL.YKE_BOOL_TRUE : YKE_BOOL.YKE_BOOL_FALSE;
                status.buffer_idel = BufferSize - (uint)Math.Min(s.Queue.Count, (int)BufferSize);
                status.running_mark = s.RunningMark;
                status.warn_id = YKE_MC_ERROR.YK_MC_ERROR_NONE;
            }
            return YKE_RESULT_CODE.YKE_OK;
        }

        /// <summary>Forward kinematics of the group: the stand-in is a Cartesian table, axes = coordinates.</summary>
        public static YKE_RESULT_CODE YKM_GroupGetKinFK(int card, uint g, YKS_POINT6 axis, ref YKS_POINT6 coord)
        {
            coord = axis;
            return YKE_RESULT_CODE.YKE_OK;
        }

        /// <summary>Inverse kinematics of the group (the same identity as YKM_GroupGetKinFK).</summary>
        public static YKE_RESULT_CODE YKM_GroupGetKinIK(int card, uint g, YKS_POINT6 coord, ref YKS_POINT6 axis)
        {
            axis = coord;
            return YKE_RESULT_CODE.YKE_OK;
        }
    }
}
