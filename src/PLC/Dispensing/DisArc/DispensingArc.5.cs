/*
 * Holds the settings of one circular dispensing command as a struct, turns them into an editable
 * tree node, resets them to defaults, and interpolates a Z offset around the circle. ToNode reads
 * the fields and the owning DispensingArc's axis limits. Init writes defaults, including the
 * twelve-entry Z_Offset array that Get_Z_Offset indexes, so that array must be filled before
 * Get_Z_Offset is called.
 */
using PLC.Control.Main.Language;
using System;

namespace PLC.Dispensing.DisArc
{
	public class DispensingArc : PLC.DispensingEx.DispensingArcEx
	{
		public struct DJ_Circular
		{
			public double X, Y, Z, A, C, Diameter, Circle;
			public int ValveDelay, StartDelay;
			public double OnExtends;
			public double OffExtends;
			public double Speed;
			public int LiftDelay;
			public double ForwardLength, ForwardLift;
			/// <summary>
			/// One Z value per 30° boundary, starting at 0°; Get_Z_Offset reads indices 0 to 11, so
			/// it needs at least twelve entries.
			/// </summary>
			public double[] Z_Offset;
			public PlaneAlogrithm.Trajectory.BacktrackType BacktrackType;
			public double BacktrackLength, BacktrackGap, BacktrackSpeed, Z_WaitPosition;
			public readonly TreeListNode ToNode(DispensingArc Dis)
			{
				// The header shows X, Y and Z rounded to three decimals. The axis children take
				// their bounds from the owner's limits, except C, which is fixed at 0 to 360°.
				TreeListNode Node = new TreeListNode("Circular", string.Format("{0}X: {1}, Y: {2}, Z: {3}", "[" + DispensingArc.CmdMessages.String[2] + "] ", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3)), OperationType.Func)
				{
					ImageIndex = 2,
					IsCommand = true,
					IsNotData = true,
					IsMove = true,
					Nodes =
					{
						new TreeListNode("X", "X", X, 3, Dis.X_Max, Dis.X_Min, "mm"),
						new TreeListNode("Y", "Y", Y, 3, Dis.Y_Max, Dis.Y_Min, "mm"),
						new TreeListNode("Z", "Z", Z, 3, Dis.Z_Max, Dis.Z_Min, "mm"),
						new TreeListNode("A", "A", A, 1, Dis.A_Max, Dis.A_Min, "°"),
						new TreeListNode("C", "C", C, 1, 360d, 0d, "°"),
					}
				};
				Node.Nodes.Add(new TreeListNode("Diameter", new Message("Diameter", "Diameter", "Diameter", "Diameter", "Diameter").String, Diameter, 3, 100d, 0.1, "mm"));
				Node.Nodes.Add(new TreeListNode("CircleDiameter", new Message("Circle diameter", "CircleDiameter", "Circle diameter", "Circle diameter", "Circle diameter").String, Circle, 3, 10d, 1d, "rev"));
				Node.Nodes.Add(new TreeListNode("Valve ON Delay", new Message("Valve ON delay", "Valve ON Delay", "Valve ON delay", "Valve ON delay", "Valve ON delay").String, ValveDelay, 0, 10000d, 0d, "ms"));
				Node.Nodes.Add(new TreeListNode("Start dot delay", new Message("Start dot delay", "Start dot delay", "Start dot delay", "Start dot delay", "Start dot delay").String, StartDelay, 0, 10000d, 0d, "ms"));
				Node.Nodes.Add(new TreeListNode("OnExtends", new Message("ON extends", "OnExtends", "ON extends", "ON extends", "ON extends").String, OnExtends, 1, 300d, 0d, "°"));
				Node.Nodes.Add(new TreeListNode("OffExtends", new Message("OFF extends", "OffExtends", "OFF extends", "OFF extends", "OFF extends").String, OffExtends, 1, 300d, 0d, "°"));
				Node.Nodes.Add(new TreeListNode("Speed", new Message("Speed", "Speed", "Speed", "Speed", "Speed").String, Speed, 1, 30d, 0d, "mm/s"));
				Node.Nodes.Add(new TreeListNode("LiftDelay", new Message("Lift delay", "LiftDelay", "Lift delay", "Lift delay", "Lift delay").String, LiftDelay, 0, 10000d, 0d, "ms"));
				Node.Nodes.Add(new TreeListNode("ForwardLength", new Message("Forward length", "ForwardLength", "Forward length", "Forward length", "Forward length").String, ForwardLength, 1, 360d, 0d, "°"));
				Node.Nodes.Add(new TreeListNode("ForwardLift", new Message("Forward lift", "ForwardLift", "Forward lift", "Forward lift", "Forward lift").String, ForwardLift, 3, 10d, 0d, "mm"));
				Node.Nodes.Add(new TreeListNode("Z_Offset", new Message("Z offset", "Z_Offset", "Z offset", "Z offset", "Z offset").String, Z_Offset));

				// Backtrack fields sit under this container node, which is marked as not data. It
				// is added after the other children, so it comes last.
				TreeListNode Temp = new TreeListNode("Backtrack setting", new Message("Backtrack setting", "Backtrack setting", "Backtrack setting", "Backtrack setting", "Backtrack setting").String, MyTreeListView.OperationType.None)
				{
					IsNotData = true
				};

				// The enum is passed as its int value, together with its type and the shared
				// backtrack message strings.
				Temp.Nodes.Add(new TreeListNode("BacktrackType", new Message("Backtrack category", "BacktrackType", "Backtrack category", "Backtrack category", "Backtrack category").String, (int)BacktrackType, BacktrackType.GetType(), PLC.Dispensing.Dis.Dispensing.BacktrackMessages.String));

				Temp.Nodes.Add(new TreeListNode("BacktrackLength", new Message("Back-track distance", "BacktrackLength", "Back-track distance", "Back-track distance", "Back-track distance").String, BacktrackLength, 1, 1000d, 0d, "°"));
				Temp.Nodes.Add(new TreeListNode("BacktrackGap", new Message("Back-track height", "BacktrackGap", "Back-track height", "Back-track height", "Back-track height").String, BacktrackGap, 3, 10d, 0d, "mm"));
				Temp.Nodes.Add(new TreeListNode("BacktrackSpeed", new Message("Back-track speed", "BacktrackSpeed", "Back-track speed", "Back-track speed", "Back-track speed").String, BacktrackSpeed, 1, 30d, 0.1, "mm/s"));
				Temp.Nodes.Add(new TreeListNode("Z_WaitPosition", new Message("Z wait position", "Z_WaitPosition", "Z wait position", "Z wait position", "Z wait position").String, Z_WaitPosition, 3, 0d, -100d, "mm"));

				Node.Nodes.Add(Temp);
				return Node;
			}
			public void Init(DispensingArc Dis)
			{
				X = 0;
				Y = 0;
				Z = 0;
				A = 5;
				C = 0;
				Diameter = 3;
				Circle = 2;
				ValveDelay = 50;
				StartDelay = 0;
				OnExtends = 0;
				OffExtends = 2;
				Speed = 5;
				LiftDelay = 0;
				ForwardLength = 0;
				ForwardLift = 0;
				// A fresh array is all zeros, so Get_Z_Offset returns 0 until the entries are set.
				Z_Offset = new double[12];
				BacktrackType = default;
				BacktrackLength = 0;
				BacktrackGap = 0;
				BacktrackSpeed = 5;
				// The wait height defaults to the negated camera Z of the owner, so Dis must not
				// be null.
				Z_WaitPosition = -Dis.CamPos_Z;
			}

			public readonly double Get_Z_Offset(double Angle)
			{
				// C# % keeps the sign of the dividend: -45 % 360 is -45, and adding 360 gives 315,
				// so the angle ends up in [0, 360).
				Angle %= 360;
				if (Angle < 0) { Angle += 360; }
				for (int i = 0; i < 12; i++)
				{
					// Sector i covers [30i, 30(i+1)); for example, 75° falls in sector 2.
					if (Angle >= i * 30 && Angle < (i + 1) * 30)
					{
						double Start_Z = Z_Offset[i];
						double End_Z;
						// The last sector wraps back to entry 0, which closes the circle between
						// 330° and 360°.
						if (i < 11) { End_Z = Z_Offset[i + 1]; }
						else { End_Z = Z_Offset[0]; }
						// Linear interpolation within the sector: at 75° with Z_Offset[2] = 0.1
						// and Z_Offset[3] = 0.4, the fraction is 15/30 = 0.5, giving 0.25.
						return Angle % 30 / 30 * (End_Z - Start_Z) + Start_Z;
					}
				}
				// Only reached when no sector matches, such as for a NaN or infinite angle,
				// because % then yields NaN and every comparison is false.
				return 0;
			}
		}
	}
}
