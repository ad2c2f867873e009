/*
 * Orders a set of 2D points into a scan path made of rows or columns, either serpentine (BowShape)
 * or all in one direction (Line). Both PointsArrange overloads find the pattern's dominant angle
 * with BoundingBox.FromDominantAngle and rotate the points by its negative so the lines sit on the
 * axes. They then group and order the points in that frame and rotate the result back by the same
 * angle. One overload estimates the row and column pitch from a grid built on the smallest point
 * spacing; the other splits lines by a LineSpacing the caller gives. Point2f supplies the vector
 * math and carries a per-point Angle value that Rotate passes through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace IxroNix.Dispensing.Main.Camera
{
	public class Arrangement
	{
		/// <summary>
		/// Line runs every row or column in one direction; BowShape reverses the direction on each
		/// successive one.
		/// </summary>
		public enum Pathpara
		{
			Line,
			BowShape
		}

		/// <summary>
		/// X builds the path from lines that run along X, with points grouped by similar Y; Y
		/// builds it from lines that run along Y.
		/// </summary>
		public enum Direction
		{
			X,
			Y
		}

		/// <summary>
		/// One cell of the temporary grid used by the first PointsArrange. Its centre and size
		/// decide which points fall in it, and Points collects them; because this is a struct, a
		/// copy shares the same Points list.
		/// </summary>
		private struct GridCell
		{
			public List<Point2f> Points;

			public double Width;

			public double Height;

			public double CenterX;

			public double CenterY;

			public GridCell(double width, double height, double centerX, double centerY)
			{
				Width = width;
				Height = height;
				CenterX = centerX;
				CenterY = centerY;
				Points = new List<Point2f>();
			}

            /// <summary>
            /// A distance is measured only when each cell holds exactly one point. Every other
            /// case, including empty cells, gives 0, and the spacing scan treats that as no usable
            /// neighbour yet.
            /// </summary>
            public static double Dis(GridCell x, GridCell y)
            {
                if (x.Points.Count == 1 && y.Points.Count == 1)
                {
                    return (x.Points[0] - y.Points[0]).Norm(2.0);
                }

                return 0.0;
            }
		}

		/// <summary>
		/// Axis-aligned rectangle in a Y-up frame: Top means larger Y, so TopLeft is (minX, maxY)
		/// and the Bottom corners lie Height below it.
		/// </summary>
		private struct BoundingBox
		{
			public Point2f TopLeft;

			public Point2f TopRight;

			public Point2f BottomLeft;

			public Point2f BottomRight;

			public Point2f Center;

			public double Height;

			public double Width;

			/// <summary>
			/// Scans the points for their coordinate extremes. For example, points (1,2) and (4,6)
			/// give TopLeft (1,6), BottomRight (4,2), Width 3, Height 4 and Center (2.5,4).
			/// </summary>
			public BoundingBox(List<Point2f> points)
			{
                double minX = double.MaxValue;
                double maxX = double.MinValue;
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                foreach (Point2f current in points)
                {
                    maxX = Math.Max(maxX, current.X);
                    maxY = Math.Max(maxY, current.Y);
                    minX = Math.Min(minX, current.X);
                    minY = Math.Min(minY, current.Y);
                }

                TopLeft = new Point2f(minX, maxY);
                TopRight = new Point2f(maxX, maxY);
                BottomLeft = new Point2f(minX, minY);
                BottomRight = new Point2f(maxX, minY);
                Height = (BottomLeft - TopLeft).Norm(2.0);
                Width = (TopLeft - TopRight).Norm(2.0);
                Center = TopLeft + new Point2f(Width / 2.0, (0.0 - Height) / 2.0);
            }

            /// <summary>
            /// Estimates the tilt of a point pattern from the directions between the point nearest
            /// the box centre and every other point. It returns the box of the points rotated back
            /// by that tilt and gives the angle in radians through the out parameter. It needs at
            /// least two points so that at least one direction, and so groups[0], exists.
            /// </summary>
            public static BoundingBox FromDominantAngle(List<Point2f> points, out double angle)
            {
                List<List<double>> groups = new List<List<double>>();
                List<double> angles = new List<double>();
                BoundingBox bounds = new BoundingBox(points);
                double nearestDistance = double.MaxValue;
                Point2f nearest = points[0];
                int nearestIndex = 0;
                // The nearest point is searched from index 1, with points[0] as the starting
                // value; the point found anchors every direction measured below.
                for (int i = 1; i < points.Count; i++)
                {
                    double distance = points[i].Distance(bounds.Center);
                    if (distance < nearestDistance)
                    {
                        nearestDistance = distance;
                        nearest = points[i];
                        nearestIndex = i;
                    }
                }

                for (int j = 0; j < points.Count; j++)
                {
                    if (nearestIndex != j)
                    {
                        Point2f offset = points[j] - nearest;
                        // Atan of dy/dx folds opposite directions together and keeps results
                        // within -90 to 90 degrees, so offsets (1,1) and (-1,-1) both give 45. A
                        // zero dx gives ±90 through IEEE infinity.
                        angles.Add(Math.Atan(offset.Y / offset.X) * 180.0 / Math.PI);
                    }
                }

                // After sorting, each group's first element is its smallest angle. An angle joins
                // the first group whose first element is within 2 degrees of it, or 178 to 182
                // degrees away, so +89.5 and -89.5 count as one direction.
                angles.Sort();
                // Starts at k = 0, so every sorted angle is put into a group.
                for (int k = 0; k < angles.Count; k++)
                {
                    if (groups.Count == 0)
                    {
                        groups.Add(new List<double>());
                    }

                    // Running l up to groups.Count lets the loop end by opening a new group when
                    // no existing group matches.
                    for (int l = 0; l <= groups.Count; l++)
                    {
                        if (l == groups.Count)
                        {
                            groups.Add(new List<double>());
                            groups[l].Add(angles[k]);
                            break;
                        }

                        if (groups[l].Count == 0)
                        {
                            groups[l].Add(angles[k]);
                            break;
                        }

                        if (Math.Abs(angles[k] - groups[l][0]) < 2.0 || (Math.Abs(angles[k] - groups[l][0]) > 178.0 && Math.Abs(angles[k] - groups[l][0]) < 182.0))
                        {
                            groups[l].Add(angles[k]);
                            break;
                        }
                    }
                }

                // The largest group wins; on a tie, the group whose first angle is nearer 0 wins,
                // and from the winner the end angle nearer 0 is kept. Example: a 3x3 grid tilted 5
                // degrees, measured from its centre point, gives pairs at -85, -40, 5 and 50
                // degrees, all of size two, so the tie rule picks 5.
                int largest = groups[0].Count;
                angle = groups[0][0];
                for (int m = 1; m < groups.Count; m++)
                {
                    if (groups[m].Count > largest)
                    {
                        largest = groups[m].Count;
                        if (Math.Abs(groups[m][0]) <= Math.Abs(groups[m][groups[m].Count - 1]))
                        {
                            angle = groups[m][0];
                        }
                        else
                        {
                            angle = groups[m][groups[m].Count - 1];
                        }
                    }
                    else if (groups[m].Count == largest && Math.Abs(groups[m][0]) < Math.Abs(angle))
                    {
                        if (Math.Abs(groups[m][0]) <= Math.Abs(groups[m][groups[m].Count - 1]))
                        {
                            angle = groups[m][0];
                        }
                        else
                        {
                            angle = groups[m][groups[m].Count - 1];
                        }
                    }
                }

                // Converts to radians; rotating by the negative angle brings the chosen direction
                // onto the X axis.
                angle = angle * Math.PI / 180.0;
                return new BoundingBox(Rotate(points, 0.0 - angle));
            }

            /// <summary>
            /// Returns the angle in radians of each consecutive segment. Vertical segments (zero
            /// dx) are left out, so the list can be shorter than points.Count - 1. The slope is
            /// shifted by π until its magnitude is under π/2, and then Atan is taken.
            /// </summary>
            private static List<double> GetSegmentAngles(List<Point2f> points)
            {
                List<double> list = new List<double>();
                for (int i = 1; i < points.Count; i++)
                {
                    Point2f segment = points[i - 1] - points[i];
                    if (segment.X != 0.0)
                    {
                        double slope = segment.Y / segment.X;
                        while (true)
                        {
                            if (Math.Abs(slope) < Math.PI / 2.0)
                            {
                                list.Add(Math.Atan(slope));
                                break;
                            }

                            if (slope < (0.0 - Math.PI) / 2.0)
                            {
                                slope += Math.PI;
                            }
                            else if (slope > Math.PI / 2.0)
                            {
                                slope -= Math.PI;
                            }
                        }
                    }
                }

                return list;
            }

            /// <summary>
            /// Rotates each point counterclockwise about the origin by angle radians into a new
            /// list and keeps each point's Angle value; the input list is left as it is. For
            /// example, (1,0) rotated by π/2 gives (0,1).
            /// </summary>
            public static List<Point2f> Rotate(List<Point2f> points, double angle)
            {
                List<Point2f> list = new List<Point2f>();
                foreach (Point2f current in points)
                {
                    double x = Point2f.DotProduct(new Point2f(Math.Cos(angle), 0.0 - Math.Sin(angle)), current);
                    double y = Point2f.DotProduct(new Point2f(Math.Sin(angle), Math.Cos(angle)), current);
                    list.Add(new Point2f(x, y, current.Angle));
                }

                return list;
            }

            /// <summary>
            /// Finds the same extremes as the first constructor, then grows them by margin on every
            /// side, so Width and Height each grow by 2 * margin.
            /// </summary>
            public BoundingBox(List<Point2f> points, double margin)
			{
                double minX = double.MaxValue;
                double maxX = double.MinValue;
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                foreach (Point2f current in points)
                {
                    maxX = Math.Max(maxX, current.X);
                    maxY = Math.Max(maxY, current.Y);
                    minX = Math.Min(minX, current.X);
                    minY = Math.Min(minY, current.Y);
                }

                minX -= margin;
                minY -= margin;
                maxX += margin;
                maxY += margin;
                TopLeft = new Point2f(minX, maxY);
                TopRight = new Point2f(maxX, maxY);
                BottomLeft = new Point2f(minX, minY);
                BottomRight = new Point2f(maxX, minY);
                Height = (BottomLeft - TopLeft).Norm(2.0);
                Width = (TopLeft - TopRight).Norm(2.0);
                Center = TopLeft + new Point2f(Width / 2.0, (0.0 - Height) / 2.0);
            }

            /// <summary>
            /// Builds the rectangle from its top-left corner, with the other corners Width to the
            /// right and Height downward, toward lower Y.
            /// </summary>
            public BoundingBox(Point2f topLeft, double height, double width)
			{
                TopLeft = topLeft;
                Height = height;
                Width = width;
                Center = TopLeft + new Point2f(Width / 2.0, (0.0 - Height) / 2.0);
                TopRight = TopLeft + new Point2f(Width, 0.0);
                BottomLeft = TopLeft + new Point2f(0.0, 0.0 - Height);
                BottomRight = TopLeft + new Point2f(Width, 0.0 - Height);
            }

            /// <summary>
            /// Rotates the corners and the centre about the origin, not about Center, after
            /// converting degrees to radians. The corners are fields, so RotateByAxisZ changes them
            /// in place. Width and Height are swapped whatever the angle, which matches a quarter
            /// turn.
            /// </summary>
            public void RotateByDegrees(double degrees)
			{
				degrees = degrees / 180.0 * Math.PI;
				TopLeft.RotateByAxisZ(degrees);
				BottomLeft.RotateByAxisZ(degrees);
				TopRight.RotateByAxisZ(degrees);
				BottomRight.RotateByAxisZ(degrees);
				Center.RotateByAxisZ(degrees);
				double oldHeight = Height;
				double oldWidth = Width;
				Width = oldHeight;
				Height = oldWidth;
			}
		}
		/// <summary>
		/// 2D vector with double coordinates and a separate Angle value. The operators build new
		/// points with Angle 0. The == operator compares coordinates exactly, while Equals allows a
		/// distance of up to 1E-05; neither looks at Angle.
		/// </summary>
		public struct Point2f
		{
			private double x;

			private double y;

			/// <summary>
			/// Cleared by the X and Y setters and by the constructor; while it is set, Modulus
			/// returns 1 without computing the length.
			/// </summary>
			private bool isNormalized;

			public double Angle;

			public double X
            {
                get
                {
                    return x;
                }
                set
                {
                    x = value;
                    isNormalized = false;
                }
            }

			public double Y
            {
				get
				{
					return y;
				}
				set
				{
					y = value;
					isNormalized = false;
				}
            }

			public bool IsNormalized
			{
				get
				{
					return isNormalized;
				}
			}

			public static Point2f Zero
			{
				get
				{
					return new Point2f(0.0, 0.0);
				}
			}

			public static Point2f NaN
			{
				get
				{
					return new Point2f(double.NaN, double.NaN);
				}
			}

            public static double DotProduct(Point2f u, Point2f v)
			{
				return u.X * v.X + u.Y * v.Y;
			}

            public static double CrossProduct_z(Point2f u, Point2f v)
			{
				return u.X * v.Y - u.Y * v.X;
			}

            public static Point2f operator +(Point2f left, Point2f right)
			{
				return new Point2f(left.X + right.X, left.Y + right.Y);
			}

            public static Point2f operator -(Point2f u)
			{
				return Zero - u;
			}

            public static Point2f operator -(Point2f left, Point2f right)
			{
				return new Point2f(left.X - right.X, left.Y - right.Y);
			}

            /// <summary>
            /// Dividing by zero gives a NaN point instead of infinities, so Normalize of a zero
            /// vector gives NaN coordinates.
            /// </summary>
            public static Point2f operator /(Point2f left, double right)
			{
				if (right == 0.0)
				{
					return new Point2f(double.NaN, double.NaN);
				}
				return new Point2f(left.X / right, left.Y / right);
			}

            public static Point2f operator *(Point2f left, double right)
			{
				return new Point2f(left.X * right, left.Y * right);
			}

            public static Point2f operator *(double left, Point2f right)
			{
				return right * left;
			}

            /// <summary>
            /// Compares coordinates exactly, unlike Equals. ConvexHull uses it to skip the pivot,
            /// so any other point with the pivot's coordinates is skipped too.
            /// </summary>
            public static bool operator ==(Point2f left, Point2f right)
			{
				if (left.X == right.X && left.Y == right.Y)
				{
					return true;
				}
				return false;
			}

            public static bool operator !=(Point2f left, Point2f right)
			{
				if (left.X != right.X || left.Y != right.Y)
				{
					return true;
				}
				return false;
			}

            public double Modulus()
			{
				if (!isNormalized)
				{
					return Math.Sqrt(DotProduct(this, this));
				}
				return 1.0;
			}

            public double Distance(Point2f point)
			{
				return (this - point).Modulus();
			}

            public Point2f(double x, double y, double angle = 0.0)
			{
                this.x = x;
                this.y = y;
                Angle = angle;
                isNormalized = false;
            }

            /// <summary>
            /// Rotates counterclockwise by rad about (x0, y0). The copy keeps the old x, so y is
            /// computed from the unrotated point. The fields are written directly, so isNormalized
            /// keeps its value.
            /// </summary>
            public void RotateByAxisZ(double rad, double x0 = 0.0, double y0 = 0.0)
			{
				Point2f original = this;
				x = Math.Cos(rad) * (original.x - x0) - Math.Sin(rad) * (original.y - y0) + x0;
				y = Math.Sin(rad) * (original.x - x0) + Math.Cos(rad) * (original.y - y0) + y0;
			}

            public double[] ToArray()
			{
				return new double[2]
				{
					X,
					Y
				};
			}

            /// <summary>
            /// With p = 2, the value the explicit callers in this class pass, this is the Euclidean
            /// length; for example, (3, 4) gives 5.
            /// </summary>
            public double Norm(double p)
			{
                return Math.Sqrt(Math.Pow(x, p) + Math.Pow(y, p));
			}

            public Point2f Normalize(double p)
			{
				double norm = Norm(p);
				return this / norm;
			}

            public override string ToString()
			{
				// Formats x, y and the current thread culture's list separator with a format
				// string returned by a call.
				return string.Format(zrluAIiaeaj9HtxkrEs.Wbb3BEirQsg0FePrL0T.PexiJkYfUT(100832), x, y, Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator);
			}

            public override bool Equals(object obj)
			{
				if (obj is Point2f)
				{
					Point2f xYZ = (Point2f)obj;
					return Equals(xYZ);
				}
				return false;
			}

            /// <summary>
            /// Points within 1E-05 of each other count as equal, so two points that differ only by
            /// rounding are equal here but not under ==.
            /// </summary>
            public bool Equals(Point2f xYZ)
			{
				return (this - xYZ).Norm(2.0) <= 1E-05;
			}

            public override int GetHashCode()
			{
				return X.GetHashCode() ^ Y.GetHashCode();
			}
		}

        /// <summary>
        /// Orders points when the pitch is not given. It estimates the pitch from the points, lays
        /// cells of that size over the straightened pattern, drops empty rows and columns, and
        /// reads the remaining cells line by line. A null list gives an empty list, and a list with
        /// zero or one point is returned as it is.
        /// </summary>
        public static List<Point2f> PointsArrange(List<Point2f> Points, Direction dir = Direction.X, Pathpara pathpara = Pathpara.BowShape)
        {
            if (Points == null)
            {
                return new List<Point2f>();
            }

            if (Points.Count <= 1)
            {
                return Points;
            }

            // Finds the smallest non-zero distance over all ordered pairs, which is O(n²).
            // Coincident points are ignored, so duplicates cannot make it zero. This value sets
            // the first grid's cell size.
            double minDistance = double.MaxValue;
            for (int i = 0; i < Points.Count; i++)
            {
                for (int j = 0; j < Points.Count; j++)
                {
                    if (i != j)
                    {
                        double distance = (Points[i] - Points[j]).Norm(2.0);
                        if (distance < minDistance && distance > 0.0)
                        {
                            minDistance = distance;
                        }
                    }
                }
            }

            double angle;
            // Only the out angle is used here; the returned box is thrown away and rebuilt from
            // the rotated points with a margin.
            BoundingBox.FromDominantAngle(Points, out angle);
            Points = BoundingBox.Rotate(Points, 0.0 - angle);
            // A margin of half a spacing puts the outermost points at cell centres. Example: x at
            // 0, 10 and 20 with minDistance 10 gives a box from -5 to 25, so (int)(30 / 10) + 1 =
            // 4 columns, centred at 0, 10, 20 and 30.
            BoundingBox box = new BoundingBox(Points, minDistance / 2.0);
            GridCell[,] grid = new GridCell[(int)(box.Width / minDistance) + 1, (int)(box.Height / minDistance) + 1];
            for (int col = 0; col < grid.GetLength(0); col++)
            {
                for (int row = 0; row < grid.GetLength(1); row++)
                {
                    // The column index grows with X. The row index grows downward, because centres
                    // step down from TopLeft.Y.
                    grid[col, row] = new GridCell(minDistance, minDistance, box.TopLeft.X + ((double)col + 0.5) * minDistance, box.TopLeft.Y - ((double)row + 0.5) * minDistance);
                }
            }

            // A point is added to a cell when it lies within half a cell of that cell's centre on
            // both axes.
            for (int p = 0; p < Points.Count; p++)
            {
                for (int col = 0; col < grid.GetLength(0); col++)
                {
                    for (int row = 0; row < grid.GetLength(1); row++)
                    {
                        if (Math.Abs(Points[p].X - grid[col, row].CenterX) <= minDistance / 2.0 && Math.Abs(Points[p].Y - grid[col, row].CenterY) <= minDistance / 2.0)
                        {
                            grid[col, row].Points.Add(Points[p]);
                        }
                    }
                }
            }

            // rowSpacings gathers the gaps between vertically neighbouring occupied cells in each
            // column and later sets pitchY. columnSpacings does the same across rows and sets
            // pitchX.
            List<double> rowSpacings = new List<double>();
            List<double> columnSpacings = new List<double>();
            for (int col = 0; col < grid.GetLength(0); col++)
            {
                for (int row = 0; row < grid.GetLength(1) - 1; row++)
                {
                    int step = 1;
                    // Steps past cells until one gives a positive Dis or the last row is reached,
                    // so empty cells between two points are skipped. The pair is recorded when
                    // both cells hold points, and Dis is 0 when either cell holds more than one.
                    while (step < grid.GetLength(1) - row - 1 && !(GridCell.Dis(grid[col, row], grid[col, row + step]) > 0.0))
                    {
                        step++;
                    }

                    if (grid[col, row].Points.Count != 0 && grid[col, row + step].Points.Count != 0)
                    {
                        rowSpacings.Add(GridCell.Dis(grid[col, row], grid[col, row + step]));
                    }
                }
            }

            for (int row = 0; row < grid.GetLength(1); row++)
            {
                for (int col = 0; col < grid.GetLength(0) - 1; col++)
                {
                    int step = 1;
                    while (step < grid.GetLength(0) - col - 1 && !(GridCell.Dis(grid[col, row], grid[col + step, row]) > 0.0))
                    {
                        step++;
                    }

                    if (grid[col, row].Points.Count != 0 && grid[col + step, row].Points.Count != 0)
                    {
                        columnSpacings.Add(GridCell.Dis(grid[col, row], grid[col + step, row]));
                    }
                }
            }

            // Takes the outlier-trimmed mean of the measured gaps; when no gap was measured, the
            // smallest point spacing is used instead.
            double pitchY = ((rowSpacings.Count == 0) ? minDistance : RemoveOutliers(rowSpacings).Average());
            double pitchX = ((columnSpacings.Count == 0) ? minDistance : RemoveOutliers(columnSpacings).Average());
            // The second grid uses the estimated pitch on each axis, with the same origin and
            // margin as the first, so the cells now follow the actual row and column spacing.
            grid = new GridCell[(int)(box.Width / pitchX) + 1, (int)(box.Height / pitchY) + 1];
            for (int col = 0; col < grid.GetLength(0); col++)
            {
                for (int row = 0; row < grid.GetLength(1); row++)
                {
                    grid[col, row] = new GridCell(pitchX, pitchY, box.TopLeft.X + ((double)col + 0.5) * pitchX, box.TopLeft.Y - ((double)row + 0.5) * pitchY);
                }
            }

            for (int col = 0; col < grid.GetLength(0); col++)
            {
                for (int row = 0; row < grid.GetLength(1); row++)
                {
                    foreach (Point2f item in Points)
                    {
                        if (Math.Abs(item.X - grid[col, row].CenterX) <= pitchX / 2.0 && Math.Abs(item.Y - grid[col, row].CenterY) <= pitchY / 2.0)
                        {
                            grid[col, row].Points.Add(item);
                        }
                    }
                }
            }

            // usedColumns and usedRows keep, in order, the indexes of the columns and rows that
            // hold at least one point.
            int columnCount = grid.GetLength(0);
            int rowCount = grid.GetLength(1);
            List<int> usedColumns = new List<int>();
            List<int> usedRows = new List<int>();
            for (int col = 0; col < columnCount; col++)
            {
                for (int row = 0; row < rowCount; row++)
                {
                    if (grid[col, row].Points.Count > 0)
                    {
                        usedColumns.Add(col);
                        break;
                    }
                }
            }

            for (int row = 0; row < rowCount; row++)
            {
                for (int col = 0; col < columnCount; col++)
                {
                    if (grid[col, row].Points.Count > 0)
                    {
                        usedRows.Add(row);
                        break;
                    }
                }
            }

            // The compact grid drops empty lines, so the alternating direction counts only
            // occupied rows and columns. Cells are copied, but each copy shares its Points list
            // with the original grid.
            GridCell[,] compactGrid = new GridCell[usedColumns.Count, usedRows.Count];
            for (int col = 0; col < compactGrid.GetLength(0); col++)
            {
                for (int row = 0; row < compactGrid.GetLength(1); row++)
                {
                    compactGrid[col, row] = grid[usedColumns[col], usedRows[row]];
                }
            }

            grid = compactGrid;
            List<Point2f> result = new List<Point2f>();
            // A stride of 2 alternates directions, and forwardParity picks which line indexes run
            // forward. For BowShape it is (rowCount - 1) % 2, so in the X walk the first row
            // visited, index rowCount - 1, runs with increasing X. For example, 3 rows give parity
            // 0, so rows 2 and 0 run left to right and row 1 runs right to left.
            int stride = ((pathpara == Pathpara.BowShape) ? 2 : 1);
            int forwardParity = (grid.GetLength(1) - 1) % 2;
            forwardParity += ((pathpara != Pathpara.BowShape) ? 1 : 0);
            forwardParity %= 2;
            if (dir == Direction.X)
            {
                // Rows are walked from the highest index, which is the lowest Y in the
                // straightened frame, up to row 0. With Line (stride 1), every row runs with
                // increasing X.
                for (int row = grid.GetLength(1) - 1; row >= 0; row--)
                {
                    if (Math.Abs(row) % stride == forwardParity || stride == 1)
                    {
                        for (int col = 0; col <= grid.GetLength(0) - 1; col++)
                        {
                            if (grid[col, row].Points.Count > 0)
                            {
                                result.AddRange(grid[col, row].Points);
                            }
                        }

                        continue;
                    }

                    for (int col = grid.GetLength(0) - 1; col >= 0; col--)
                    {
                        if (grid[col, row].Points.Count > 0)
                        {
                            result.AddRange(grid[col, row].Points);
                        }
                    }
                }
            }
            else
            {
                // Columns are walked with increasing X, and the forward branch reads rows in
                // increasing index, which is decreasing Y. With Line, col % 1 is always 0, so
                // every column takes the same branch; which one depends on whether the row count
                // is even or odd.
                for (int col = 0; col <= grid.GetLength(0) - 1; col++)
                {
                    if (Math.Abs(col) % stride == forwardParity)
                    {
                        for (int row = 0; row <= grid.GetLength(1) - 1; row++)
                        {
                            if (grid[col, row].Points.Count > 0)
                            {
                                result.AddRange(grid[col, row].Points);
                            }
                        }

                        continue;
                    }

                    for (int row = grid.GetLength(1) - 1; row >= 0; row--)
                    {
                        if (grid[col, row].Points.Count > 0)
                        {
                            result.AddRange(grid[col, row].Points);
                        }
                    }
                }
            }

            // Rotating by the positive angle undoes the straightening, so the returned points are
            // back in the caller's frame and still carry their Angle values.
            result = BoundingBox.Rotate(result, angle);
            return result;
        }

        /// <summary>
        /// Keeps the values strictly inside mean ± k·σ, where σ is the population deviation, with k
        /// = 1 when σ exceeds 0.7 and k = 3 otherwise. Three or fewer values, or a filter that
        /// keeps none, return the input list itself. Example: 10, 10, 10, 30 has mean 15 and σ ≈
        /// 8.66, so only values between 6.34 and 23.66 remain, which are the three 10s.
        /// </summary>
        private static List<double> RemoveOutliers(List<double> values)
        {
            if (values.Count <= 3)
            {
                return values;
            }

            double mean = values.Average();
            List<double> squares = values.Select(v => Math.Pow(v - mean, 2.0)).ToList();
            double deviation = Math.Sqrt(squares.Sum() / (double)squares.Count);
            int factor = ((deviation > 0.7) ? 1 : 3);
            List<double> list = new List<double>();
            foreach (double item in values)
            {
                if (item > mean - (double)factor * deviation && item < mean + (double)factor * deviation)
                {
                    list.Add(item);
                }
            }

            // All-equal values give σ = 0, and the strict comparison then drops every value, which
            // this branch catches.
            if (list.Count == 0)
            {
                return values;
            }

            return list;
        }

        /// <summary>
        /// Orders points using a known LineSpacing. After straightening, it sorts the points along
        /// the cross axis, and consecutive points less than half a LineSpacing apart on that axis
        /// form one line. Each line is sorted along the line axis, ascending for Line and
        /// alternating for BowShape, and the lines are appended in sorted order.
        /// </summary>
        public static List<Point2f> PointsArrange(List<Point2f> Points, double LineSpacing, Direction Dir = Direction.X, Pathpara Pathpara = Pathpara.BowShape)
        {
            if (Points == null)
            {
                return new List<Point2f>();
            }

            if (Points.Count <= 1)
            {
                return Points;
            }

            BoundingBox.FromDominantAngle(Points, out var angle);
            Points = BoundingBox.Rotate(Points, 0.0 - angle);
            var line = new List<Point2f>();
            var result = new List<Point2f>();
            // Under BowShape, reverse flips after each line, so the first line runs ascending.
            bool reverse = false;
            if (Dir == Direction.X)
            {
                var sorted = Points.OrderBy(a => a.Y).ToList();
                // Each step looks at the pair (index, index + 1): a small gap extends the current
                // line and a larger one closes it. Example with LineSpacing 2 and Y values 0, 0.1,
                // 5, 5.1: the first pair joins, the gap from 0.1 to 5 closes line {0, 0.1} in
                // increasing X, and the last pair closes {5, 5.1} in decreasing X.
                for (int index = 0; index < sorted.Count - 1; index++)
                {
                    if (Math.Abs(sorted[index].Y - sorted[index + 1].Y) < LineSpacing / 2.0)
                    {
                        line.Add(sorted[index]);
                        // On the final pair, the next point is the last one and is added here,
                        // because the loop ends before visiting it.
                        if (sorted.Count - 2 == index)
                        {
                            line.Add(sorted[index + 1]);
                            if (Pathpara == Pathpara.BowShape)
                            {
                                if (reverse)
                                {
                                    line = line.OrderByDescending(a => a.X).ToList();
                                }
                                else
                                {
                                    line = line.OrderBy(a => a.X).ToList();
                                }
                                
                                reverse = !reverse;
                            }
                            else
                            {
                                line = line.OrderBy(a => a.X).ToList();
                            }

                            result = result.Concat(line).ToList();
                            line.Clear();
                        }

                        continue;
                    }

                    // A gap right after the first point still leaves that point as the start of
                    // the line. With only two points it ends its own line, so both are kept.
                    if (index == 0 && sorted.Count - 2 != index)
                    {
                        line.Add(sorted[index]);
                        continue;
                    }

                    // The point before the gap ends the current line.
                    line.Add(sorted[index]);
                    if (Pathpara == Pathpara.BowShape)
                    {
                        if (reverse)
                        {
                            line = line.OrderByDescending(a => a.X).ToList();
                        }
                        else
                        {
                            line = line.OrderBy(a => a.X).ToList();
                        }

                        reverse = !reverse;
                    }
                    else
                    {
                        line = line.OrderBy(a => a.X).ToList();
                    }

                    result = result.Concat(line).ToList();
                    line.Clear();
                    // When the gap falls at the last pair, the final point forms a line of its own
                    // and is added unsorted.
                    if (sorted.Count - 2 == index)
                    {
                        result.Add(sorted[index + 1]);
                    }
                }
            }
            else
            {
                // Mirrors the X branch with the axes swapped: lines are grouped by X and run along
                // Y.
                var sorted = Points.OrderBy(a => a.X).ToList();
                for (int index = 0; index < sorted.Count - 1; index++)
                {
                    if (Math.Abs(sorted[index].X - sorted[index + 1].X) < LineSpacing / 2.0)
                    {
                        line.Add(sorted[index]);
                        if (sorted.Count - 2 == index)
                        {
                            line.Add(sorted[index + 1]);
                            if (Pathpara == Pathpara.BowShape)
                            {
                                if (reverse)
                                {
                                    line = line.OrderByDescending(a => a.Y).ToList();
                                }
                                else
                                {
                                    line = line.OrderBy(a => a.Y).ToList();
                                }

                                reverse = !reverse;
                            }
                            else
                            {
                                line = line.OrderBy(a => a.Y).ToList();
                            }

                            result = result.Concat(line).ToList();
                            line.Clear();
                        }

                        continue;
                    }

                    if (index == 0 && sorted.Count - 2 != index)
                    {
                        line.Add(sorted[index]);
                        continue;
                    }

                    line.Add(sorted[index]);
                    if (Pathpara == Pathpara.BowShape)
                    {
                        if (reverse)
                        {
                            line = line.OrderByDescending(a => a.Y).ToList();
                        }
                        else
                        {
                            line = line.OrderBy(a => a.Y).ToList();
                        }

                        reverse = !reverse;
                    }
                    else
                    {
                        line = line.OrderBy(a => a.Y).ToList();
                    }

                    result = result.Concat(line).ToList();
                    line.Clear();
                    if (sorted.Count - 2 == index)
                    {
                        result.Add(sorted[index + 1]);
                    }
                }
            }

            result = BoundingBox.Rotate(result, angle);
            return result;
        }

        /// <summary>
        /// Graham scan. Lists of three or fewer points are returned as given; otherwise the
        /// lowest-Y point becomes the pivot, the rest are sorted by polar angle around it, and a
        /// stack keeps only left turns. Example: (0,0), (2,0), (2,2), (0,2) plus (1,1) give (0,2),
        /// (2,2), (2,0), (0,0), because the stack lists its top first.
        /// </summary>
        private static List<Point2f> ConvexHull(List<Point2f> points)
        {
            if (points.Count <= 3)
            {
                return points;
            }

            double minY = double.MaxValue;
            Point2f pivot = default(Point2f);
            foreach (Point2f candidate in points)
            {
                // The strict < keeps the first of several points that share the lowest Y.
                if (candidate.Y < minY)
                {
                    minY = candidate.Y;
                    pivot = candidate;
                }
            }

            List<Point2f> sorted = new List<Point2f>();
            List<double> angles = new List<double>();
            // Sorts by Atan2 angle with an insertion sort. Angles within 0.001 radians count as
            // equal, and then the point closer to the pivot goes first.
            foreach (Point2f point in points)
            {
                if (point != pivot)
                {
                    Point2f offset = point - pivot;
                    double angle = Math.Atan2(offset.Y, offset.X);
                    if (angles.Count == 0)
                    {
                        angles.Add(angle);
                        sorted.Add(point);
                        continue;
                    }

                    bool inserted = false;
                    for (int i = 0; i < angles.Count; i++)
                    {
                        if (angle < angles[i])
                        {
                            angles.Insert(i, angle);
                            sorted.Insert(i, point);
                            inserted = true;
                            break;
                        }

                        if (Math.Abs(angle - angles[i]) < 0.001)
                        {
                            Point2f delta = point - pivot;
                            double distance = delta.Norm(2.0);
                            delta = sorted[i] - pivot;
                            if (distance < delta.Norm(2.0))
                            {
                                angles.Insert(i, angle);
                                sorted.Insert(i, point);
                                inserted = true;
                                break;
                            }
                        }
                    }

                    if (!inserted)
                    {
                        angles.Add(angle);
                        sorted.Add(point);
                    }
                }
            }

            Stack<Point2f> stack = new Stack<Point2f>();
            stack.Push(pivot);
            stack.Push(sorted[0]);
            for (int j = 1; j < sorted.Count; j++)
            {
                // With fewer than three points on the stack there is no turn to test, so the point
                // is simply pushed.
                if (stack.Count() < 3)
                {
                    stack.Push(sorted[j]);
                    continue;
                }

                Point2f top = stack.Pop();
                Point2f below = stack.Pop();
                // A non-negative z cross product means sorted[j] lies left of, or in line with,
                // the edge from below to top, so all three stay; collinear points are kept.
                if (Point2f.CrossProduct_z(top - below, sorted[j] - below) >= 0.0)
                {
                    stack.Push(below);
                    stack.Push(top);
                    stack.Push(sorted[j]);
                }
                else
                {
                    // A right turn drops top, and j-- retries the same point against the new top.
                    stack.Push(below);
                    j--;
                }
            }

            if (stack.Count != 0)
            {
                return stack.ToList();
            }

            return points;
        }
	}
}
