using KT.Motion.Definitions;
using Garretor.API.DX.DIS;
using Garretor.API.Dispensing.Node;
using Garretor.DXFParser.Commands;
using Garretor.DXFParser.Entities;
using Garretor.Motion.TrajectoryPlanning;
using GarretorExtention;
using LT.DA;
using Microsoft.CSharp.RuntimeBinder;
using MyCode.My;
using IxroNix.Control.Communications.Trigger;
using IxroNix.Data;
using IxroNix.Data.Json;
using IxroNix.Data.PlcTarget;
using IxroNix.Dispensing.DrawForms;
using IxroNix.Dispensing.Motion;
using IxroNix.Dispensing.Properties;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace IxroNix.Dispensing.DisArc
{
	public partial class DisArcEdit : UserControl
	{
		/// <summary>
		/// Members take the values 0 to 3 in declaration order and are stored as ushort. Reordering
		/// or inserting members changes the number any saved or transmitted value maps to.
		/// </summary>
		public enum DirType : ushort
		{
			上,
			下,
			左,
			右
		}

		/// <summary>
		/// Callers read the bool result of a Work as success or failure of the step.
		/// </summary>
		public delegate bool Work();
	}
}
