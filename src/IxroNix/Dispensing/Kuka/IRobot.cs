/*
 * Declares a robot's settable state: a connection flag, an XYZABC point, three float base values,
 * and separate path OK and NG flags.
 */
using System.Runtime.CompilerServices;
using IxroNix.Data.Main.BaseStructure;

namespace IxroNix.Dispensing.Kuka;

public interface IRobot
{
	bool R_IsConnect
	{
		get;
		set;
	}

	XYZABCPosition R_Point
	{
		get;
		set;
	}

	float R_BaseA
	{
		get;
		set;
	}

	float R_BaseB
	{
		get;
		set;
	}

	float R_BaseC
	{
		get;
		set;
	}

	bool S_PathOK
	{
		get;
		set;
	}

	bool S_PathNG
	{
		get;
		set;
	}
}
