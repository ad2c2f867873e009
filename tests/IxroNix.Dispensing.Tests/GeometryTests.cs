using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using IxroNix.Dispensing.Main;
using IxroNix.Dispensing.Main.Camera;
using Xunit;
using XYZABC = IxroNix.Dispensing.Main.Trajectory.XYZABC;
using P = IxroNix.Dispensing.Main.Camera.Arrangement.Point2f;

namespace IxroNix.Dispensing.Tests
{
    public class GeometryTests
    {
        private static void Near(double x, double y, double z, XYZABC p)
        {
            Assert.Equal(x, p.X, 6);
            Assert.Equal(y, p.Y, 6);
            Assert.Equal(z, p.Z, 6);
        }

        // An arc taught by start, pass and end points gives its centre, radius, length and turn, and
        // walking half its length from the start along that turn reaches the pass point, both ways
        // round; points in one line give no arc.
        [Theory]
        [InlineData(10.0, true)]
        [InlineData(-10.0, false)]
        public void ArcThroughThreePoints(double startX, bool clockwise)
        {
            var start = new Vector3D(startX, 0, 0);
            var pass = new Vector3D(0, 10, 0);
            var end = new Vector3D(-startX, 0, 0);

            Assert.True(Circle.CalculateCircleProperties(start, pass, end, out double radius, out Vector3D centre, out double length, out _, out bool isClockwise));
            Assert.Equal(10, radius, 6);
            Assert.Equal(0, centre.Length, 6);
            Assert.Equal(10 * Math.PI, length, 5);
            Assert.Equal(clockwise, isClockwise);

            Vector3D half = Circle.CalculatePointOnArc(start, centre, radius, isClockwise, length / 2);
            Assert.Equal(0, (half - pass).Length, 5);

            Assert.False(Circle.CalculateCircleProperties(start, new Vector3D(1, 0, 0), end, out _, out _, out _, out _, out _));
        }

        // Backtrack past the end of a taught line: the point is Length further on, lifted along the
        // tool axis (one step of a ramp for Forward/Back, the whole height for the Square moves,
        // which also start at the taught end).
        [Fact]
        public void LineBacktrackExtendsAndLifts()
        {
            List<XYZABC> Line() => new List<XYZABC> { new XYZABC(0, 0, 0, 0, 0, 0), new XYZABC(10, 0, 0, 0, 0, 0) };

            Assert.Equal(1, Line().GetThePointByDistance(2, 4, out var forward, Trajectory.BacktrackType.Forward));
            Near(12, 0, 4, Assert.Single(forward));

            Line().GetThePointByDistance(2, 4, out var back, Trajectory.BacktrackType.Back);
            Near(8, 0, 4, Assert.Single(back));

            Line().GetThePointByDistance(2, 4, out var square, Trajectory.BacktrackType.SquareForward);
            Assert.Equal(2, square.Count);
            Near(10, 0, 4, square[0]);
            Near(12, 0, 4, square[1]);

            Assert.Equal(-2, Line().GetThePointByDistance(20, 4, out _, Trajectory.BacktrackType.Back));

            // Taught angles come back in degrees.
            new List<XYZABC> { new XYZABC(0, 0, 0, 0, 0, 30), new XYZABC(10, 0, 0, 0, 0, 30) }.GetThePointByDistance(2, 4, out var turned, Trajectory.BacktrackType.Forward);
            Assert.Equal(30, Assert.Single(turned).C, 6);
        }

        // An arc taught by three points is continued round its circle: a quarter arc of radius 10
        // extended by another quarter ends on the far side, with the middle pose half way and the
        // lift ramping over the two poses.
        [Fact]
        public void ArcBacktrackFollowsTheCircle()
        {
            double h = 10 / Math.Sqrt(2);
            var arc = new List<XYZABC> { new XYZABC(10, 0, 0, 0, 0, 0), new XYZABC(h, h, 0, 0, 0, 0), new XYZABC(0, 10, 0, 0, 0, 0) };

            Assert.Equal(1, arc.GetThePointByDistance(5 * Math.PI, 4, out var points, Trajectory.BacktrackType.Forward));
            Assert.Equal(2, points.Count);
            Near(-h, h, 2, points[0]);
            Near(-10, 0, 4, points[1]);

            // Taught angles come back in degrees.
            new List<XYZABC> { new XYZABC(10, 0, 0, 0, 0, 30), new XYZABC(h, h, 0, 0, 0, 30), new XYZABC(0, 10, 0, 0, 0, 30) }.GetThePointByDistance(5 * Math.PI, 4, out var turned, Trajectory.BacktrackType.Forward);
            Assert.Equal(new[] { 30.0, 30.0 }, turned.Select(p => Math.Round(p.C, 6)));
        }

        // Hits of a 3 x 2 grid given in any order come back row by row from the lowest row: in bow
        // order the second row runs back, in line order every row runs the same way. The grid is
        // turned by 20 degrees: it is straightened first and comes back in the same order.
        [Fact]
        public void PointsArrangeOrdersAGridByRows()
        {
            double r = 20 * Math.PI / 180;
            P At(double x, double y) => new P(x * Math.Cos(r) - y * Math.Sin(r), x * Math.Sin(r) + y * Math.Cos(r), 0);
            var grid = new[] { At(0, 0), At(10, 0), At(20, 0), At(0, 10), At(10, 10), At(20, 10) };
            var shuffled = new List<P> { grid[4], grid[0], grid[5], grid[2], grid[3], grid[1] };

            Assert.Equal(new[] { grid[0], grid[1], grid[2], grid[5], grid[4], grid[3] },
                Arrangement.PointsArrange(shuffled, Arrangement.Direction.X, Arrangement.Pathpara.BowShape));
            Assert.Equal(new[] { grid[0], grid[1], grid[2], grid[3], grid[4], grid[5] },
                Arrangement.PointsArrange(shuffled, Arrangement.Direction.X, Arrangement.Pathpara.Line));

            // Two hits are both kept, also when they lie a line spacing apart.
            Assert.Equal(new[] { grid[0], grid[1] }, Arrangement.PointsArrange(new List<P> { grid[1], grid[0] }, 4, Arrangement.Direction.Y));
        }
    }
}
