/*
 * Draws a route as a polyline on the viewport's default overlay, colored orange while `remain` is
 * positive and white otherwise. Each pending entry in `actions` is turned into a distance along
 * the route and removed, or shortened by this route's length and segment count and kept when it
 * lies beyond the route. `actions` and `remain` outlive the call, so each call starts from the
 * state the previous route left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using PLC.Viewport.Main;
using PLC.Viewport.Overlay;

namespace IxroNix.Dispensing.Dis
{
	public partial class DisEdit : UserControl
	{
		private partial struct Rajump
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void AddRouteOverlay(MainViewModel mainViewModel, Dispensing.DJ_Init Init, double SpeedPercent, PolylineContour3D Route)
			{
				// With no pending actions the whole route is drawn in the single color set by the
				// current `remain`.
				if (actions.Count <= 0)
				{
					if (remain > 0.0)
					{
						mainViewModel.Overlays.Default.AddPolyline(Route, System.Windows.Media.Colors.Orange);
					}
					else
					{
						mainViewModel.Overlays.Default.AddPolyline(Route, System.Windows.Media.Colors.White);
					}
					return;
				}
				// Each entry pairs a distance along `Route` with the value an action switches to.
				List<Raline> points = new List<Raline>();
				double length = Route.Length;
				for (int i = 0; i < actions.Count; i++)
				{
					switch (actions[i].Mode)
					{
					case IxroNix.YKM.Group.GROUP_COMPARE_MODE.无颜色:
						points.Add(new Raline(0.0, actions[i].Value));
						actions.Remove(actions[i]);
						// Stepping back after `Remove` keeps `i` on the item that slid into the
						// removed slot.
						i--;
						continue;
					case IxroNix.YKM.Group.GROUP_COMPARE_MODE.三级报警:
						points.Add(new Raline(length, actions[i].Value));
						actions.Remove(actions[i]);
						i--;
						continue;
					case IxroNix.YKM.Group.GROUP_COMPARE_MODE.延时:
					{
						double speed = SpeedPercent;
						// A positive `SpeedPercent` is scaled by `MaxSpeedPercent`; zero or
						// negative falls back to `LineSpeedValue`. For example, Period 500 at
						// speed 20 gives 500 × 0.001 × 20 = 10.
						speed = ((!(speed > 0.0)) ? Init.LineSpeedValue : (SpeedPercent * Init.MaxSpeedPercent));
						double distance = actions[i].Period * 0.001 * speed;
						if (distance <= length)
						{
							points.Add(new Raline(distance, actions[i].Value));
							actions.Remove(actions[i]);
							i--;
							continue;
						}
						// If the action spans more segments than this route has (Points.Count −
						// 1), it is kept for the next route rather than clamped to this route's
						// end.
						if ((long)actions[i].LineCount > Route.Points.Count - 1)
						{
							Dispensing.DJ_Actuate value = actions[i];
							// Deducts the time spent on this route using factor 1000, the inverse
							// of the 0.001 above: length 10 at speed 20 removes 500.
							value.Period -= length / speed * 1000.0;
							value.LineCount -= (uint)(Route.Points.Count - 1);
							actions[i] = value;
							continue;
						}
						points.Add(new Raline(length, actions[i].Value));
						actions.Remove(actions[i]);
						i--;
						continue;
					}
					case IxroNix.YKM.Group.GROUP_COMPARE_MODE.众点之前:
						// `Period` is used directly as a distance here, with the same carry-over
						// and end clamp as the timed case.
						if (actions[i].Period <= length)
						{
							points.Add(new Raline(actions[i].Period, actions[i].Value));
							actions.Remove(actions[i]);
							i--;
						}
						else if ((long)actions[i].LineCount > Route.Points.Count - 1)
						{
							Dispensing.DJ_Actuate value2 = actions[i];
							value2.Period -= length;
							value2.LineCount -= (uint)(Route.Points.Count - 1);
							actions[i] = value2;
						}
						else
						{
							points.Add(new Raline(length, actions[i].Value));
							actions.Remove(actions[i]);
							i--;
						}
						continue;
					case IxroNix.YKM.Group.GROUP_COMPARE_MODE.终点之前:
						if (actions[i].Period <= length)
						{
							points.Add(new Raline(actions[i].Period, actions[i].Value));
							actions.Remove(actions[i]);
							i--;
						}
						else if ((long)actions[i].LineCount > Route.Points.Count - 1)
						{
							Dispensing.DJ_Actuate value4 = actions[i];
							value4.Period -= length;
							value4.LineCount -= (uint)(Route.Points.Count - 1);
							actions[i] = value4;
						}
						else
						{
							points.Add(new Raline(length, actions[i].Value));
							actions.Remove(actions[i]);
							i--;
						}
						continue;
					case IxroNix.YKM.Group.GROUP_COMPARE_MODE.检测区前:
					{
						double speed = SpeedPercent;
						speed = ((!(speed > 0.0)) ? Init.LineSpeedValue : (SpeedPercent * Init.MaxSpeedPercent));
						double distance = actions[i].Period * 0.001 * speed;
						// Measured back from the route's end and clamped to the start when longer
						// than the route.
						if (distance <= length)
						{
							points.Add(new Raline(length - distance, actions[i].Value));
						}
						else
						{
							points.Add(new Raline(0.0, actions[i].Value));
						}
						actions.Remove(actions[i]);
						i--;
						continue;
					}
					case IxroNix.YKM.Group.GROUP_COMPARE_MODE.众点检测后:
						// Same backward placement, with `Period` taken directly as a distance.
						if (actions[i].Period <= length)
						{
							points.Add(new Raline(length - actions[i].Period, actions[i].Value));
						}
						else
						{
							points.Add(new Raline(0.0, actions[i].Value));
						}
						actions.Remove(actions[i]);
						i--;
						continue;
					case IxroNix.YKM.Group.GROUP_COMPARE_MODE.线中:
						break;
					default:
						// Unrecognized modes stay in `actions` untouched.
						continue;
					}
					// `Period` is a percentage of the route length: 50 on a 200-long route lands
					// at 100.
					points.Add(new Raline((double)actions[i].Period * length * 0.01, actions[i].Value));
					actions.Remove(actions[i]);
					i--;
				}
				// Drops points with the same location and value, keeping the first.
				points = points.GroupBy((Raline point) => new { point.Location, point.Value }).Select(group => group.First()).ToList();
				List<Raline> sorted = points.OrderBy((Raline point) => point.Location).ToList();
				List<System.Windows.Media.Color> colors = new List<System.Windows.Media.Color>();
				List<double> positions = new List<double>();
				List<double> values = new List<double>();
				for (int j = 0; j < sorted.Count; j++)
				{
					positions.Add(sorted[j].Location);
					// Each color records the state before its point. `remain` then takes that
					// point's value, so it ends holding the last value for the next call.
					if (remain > 0.0)
					{
						colors.Add(System.Windows.Media.Colors.Orange);
					}
					else
					{
						colors.Add(System.Windows.Media.Colors.White);
					}
					remain = sorted[j].Value;
					values.Add(remain);
				}
				// Empty when every action was carried over or left in place by the default case.
				if (positions.Count <= 0)
				{
					if (remain > 0.0)
					{
						mainViewModel.Overlays.Default.AddPolyline(Route, System.Windows.Media.Colors.Orange);
					}
					else
					{
						mainViewModel.Overlays.Default.AddPolyline(Route, System.Windows.Media.Colors.White);
					}
				}
				else if (remain > 0.0)
				{
					// The base color comes from `remain` after the last point.
					mainViewModel.Overlays.Default.AddPolyline(Route, System.Windows.Media.Colors.Orange, positions.ToArray(), colors.ToArray(), values.ToArray());
				}
				else
				{
					mainViewModel.Overlays.Default.AddPolyline(Route, System.Windows.Media.Colors.White, positions.ToArray(), colors.ToArray(), values.ToArray());
				}
			}
		}
	}
}
