/*
 * Declares the robot state a caller can read and set: connection flag, XYZABC position, A/B/C base
 * offsets and path OK/NG flags.
 */
namespace PLC.Dispensing.Kuka
{
	public interface IRobot
	{

		bool R_IsConnect { get; set; }

		/// <summary>
		/// 机器人的位置
		/// </summary>
		Data.Main.BaseStructure.XYZABCPosition R_Point { get; set; }
		/// <summary>
		/// A轴的偏移
		/// </summary>
		float R_BaseA { get; set; }

		float R_BaseB { get; set; }

		float R_BaseC { get; set; }

		bool S_PathOK { get; set; }

		bool S_PathNG { get; set; }


	}
}
