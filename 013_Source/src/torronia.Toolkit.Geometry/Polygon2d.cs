using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace torronia.Toolkit.Geometry
{
	/// <summary>
	/// Represents a polygon in two-dimensional space.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("[{Count}]")]
	public partial class Polygon2d : IList<Point2d>
	{
		#region Constructors

		public Polygon2d()
		{
			InitializeInstance(this);
			TOLERANCE = 0.0001d;
			_vertices = new List<Point2d>();
		}

		public Polygon2d(Polygon2d polygon)
		{
			InitializeInstance(this);
			TOLERANCE = 0.0001d;
			_vertices = new List<Point2d>(polygon._vertices);
		}

		#endregion

		#region Public Properties

		private double TOLERANCE;

		static partial void InitializeInstance(Polygon2d polygon);
		private List<Point2d> _vertices;

		/// <summary>
		/// Gets the polygon's area.
		/// </summary>
		public double Area
		{
			get { return Math.Abs(CalculateArea()); }
		}

		/// <summary>
		/// Gets the number of vertices.
		/// </summary>
		public int Count
		{
			get { return _vertices.Count; }
		}

		/// <summary>
		/// Gets the difference between maximum and minimum X-value.
		/// </summary>
		public double DimX
		{
			get
			{
				if (_vertices.Count > 0)
				{
					return MaxX - MinX;
				}
				return double.NaN;
			}
		}

		/// <summary>
		/// Gets the difference between maximum and minimum Y-value.
		/// </summary>
		public double DimY
		{
			get
			{
				if (_vertices.Count > 0)
				{
					return MaxY - MinY;
				}
				return double.NaN;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the polygon is convex.
		/// </summary>
		public bool IsConvex
		{
			get
			{
				if (_vertices.Count < 3)
				{
					return false;
				}

				int i, v;
				double w;
				int num = 0;
				for (i = 0; i < Count; i++)
				{
					int index = (i + 1)%_vertices.Count;
					v = (i + 2)%_vertices.Count;
					w = (_vertices[index].X - _vertices[i].X)*(_vertices[v].Y - _vertices[index].Y);
					w -= (_vertices[index].Y - _vertices[i].Y)*(_vertices[v].X - _vertices[index].X);

					// remember the turning directions that occurred
					if (w < -TOLERANCE)
					{
						num |= 1;
					}
					else if (w > TOLERANCE)
					{
						num |= 2;
					}
					if (num == 3)
					{
						return false;
					}
				}
				if (num != 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the polygon is recangular. 
		/// </summary>
		public bool IsRectangle
		{
			get
			{
				int count;
				double dx1, dx2, dy1, dy2;
				double determinant;
				Point2d p;

				if (_vertices.Count < 4)
				{
					return false;
				}

				count = 0;

				p = _vertices[1];
				dx1 = p.X - _vertices[0].X;
				dy1 = p.Y - _vertices[0].Y;

				// Count the right angles between neighbouring edges;
				// any other angle has to be a straight one.

				for (int i = 2; i <= _vertices.Count; i++)
				{
					if (i < _vertices.Count)
					{
						p = _vertices[i];
					}
					else
					{
						p = _vertices[0];
					}
					dx2 = p.X - _vertices[i - 1].X;
					dy2 = p.Y - _vertices[i - 1].Y;

					if (Math.Abs(dx1*dx2 + dy1*dy2) <= TOLERANCE)
					{
						count = count + 1;
					}
					else
					{
						determinant = dx1*dy2 - dy1*dx2;

						if (Math.Abs(determinant) > TOLERANCE)
						{
							return false;
						}
					}
					dy1 = dy2;
					dx1 = dx2;
				}

				// Check the angle between the last and the first edge
				p = _vertices[1];
				dx2 = p.X - _vertices[0].X;
				dy2 = p.Y - _vertices[0].Y;
				if (Math.Abs(dx1*dx2 + dy1*dy2) <= TOLERANCE)
				{
					count = count + 1;
				}

				if (count == 4)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the polygon is read-only.
		/// </summary>
		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the polygon is simple. 
		/// </summary>
		public bool IsSimple
		{
			get
			{
				List<Line2d> edges;

				if (_vertices.Count > 2)
				{
					// For two dimensional figures no edge should intersect
					// another.
					edges = new List<Line2d>();

					// Create edges
					for (int i = 0; i < _vertices.Count - 1; i++)
					{
						edges.Add(new Line2d(_vertices[i], _vertices[i + 1]));
					}
					edges.Add(new Line2d(_vertices[_vertices.Count - 1], _vertices[0]));

					for (int j = 0; j < edges.Count - 1; j++)
					{
						for (int v = j + 1; v < edges.Count; v++)
						{
							Point2d p = edges[j].LineIntersection(edges[v]);

							// Edges may only meet in their shared end points.
							if (p.AlmostEquals(edges[j].Start, TOLERANCE) ||
							    p.AlmostEquals(edges[j].End, TOLERANCE))
							{
								continue;
							}
							if (!double.IsNaN(p.X) &&
							    !double.IsNaN(p.Y))
							{
								return false;
							}
						}
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Gets the maximum X-value.
		/// </summary>
		public double MaxX
		{
			get
			{
				double maxx;

				if (_vertices.Count != 0)
				{
					maxx = double.NegativeInfinity;
					foreach (Point2d v in _vertices)
					{
						if (v.X > maxx)
						{
							maxx = v.X;
						}
					}
				}
				else return double.NaN;
				return maxx;
			}
		}

		/// <summary>
		/// Gets the maximum Y-value.
		/// </summary>
		public double MaxY
		{
			get
			{
				double maxy;

				if (_vertices.Count != 0)
				{
					maxy = double.NegativeInfinity;
					foreach (Point2d v in _vertices)
					{
						if (v.Y > maxy)
						{
							maxy = v.Y;
						}
					}
				}
				else return double.NaN;
				return maxy;
			}
		}


		/// <summary>
		/// Gets the minimum X-value.
		/// </summary>
		public double MinX
		{
			get
			{
				double minx;

				if (_vertices.Count != 0)
				{
					minx = double.PositiveInfinity;
					foreach (Point2d v in _vertices)
					{
						if (v.X < minx)
						{
							minx = v.X;
						}
					}
				}
				else return double.NaN;
				return minx;
			}
		}

		/// <summary>
		/// Gets the minimum Y-value.
		/// </summary>
		public double MinY
		{
			get
			{
				double miny;

				if (_vertices.Count != 0)
				{
					miny = double.PositiveInfinity;
					foreach (Point2d v in _vertices)
					{
						if (v.Y < miny)
						{
							miny = v.Y;
						}
					}
				}
				else return double.NaN;
				return miny;
			}
		}


		/// <summary>
		/// Gets or sets the tolerance used for calculations.
		/// This defaults to 0.0001.
		/// A negative tolerance cannot be assigned.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// Tolerance may not be negative.
		/// </exception>
		public double Tolerance
		{
			get { return TOLERANCE; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("Tolerance may not be negative.");
				}
				TOLERANCE = value;
			}
		}

		/// <summary>
		/// Gets or sets a Point2d of the polygon at the specified index.
		/// </summary>
		/// <param name="index">The index of the vertex to get or set.</param>
		/// <returns>A Point2d of the polygon at the specified index.</returns>
		[IndexerName("Vertices")]
		public Point2d this[int index]
		{
			get { return _vertices[index]; }
			set { _vertices[index] = value; }
		}

		Point2d IList<Point2d>.this[int index]
		{
			get { return this[index]; }
			set { this[index] = value; }
		}

		#endregion

		#region IList<Point2d> Members

		/// <summary>
		/// Returns a list of the polygon's edges.
		/// </summary>
		/// <returns>A List of Line2d.</returns>
		public IEnumerable<Line2d> GetEdges()
		{
			List<Line2d> edges = new List<Line2d>(Math.Max(_vertices.Count - 1, 0));

			for (int i = 0; i < _vertices.Count - 1; i++)
			{
				edges.Add(new Line2d(_vertices[i], _vertices[i + 1]));
			}

			if (_vertices.Count >= 3)
			{
				edges.Add(new Line2d(_vertices[_vertices.Count - 1], _vertices[0]));
			}
			return edges;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _vertices.GetEnumerator();
		}

		#endregion

		#region IList<Point2d> Members

		/// <summary>
		/// Adds a Point2d to the polygon.
		/// </summary>
		/// <param name="x">The x-coordinate of the Point2d.</param>
		/// <param name="y">The y-coordinate of the Point2d.</param>
		public void Add(double x, double y)
		{
			_vertices.Add(new Point2d(x, y));
		}

		/// <param name="vertex">The Point2d to add.</param>
		public void Add(Point2d vertex)
		{
			_vertices.Add(vertex);
		}

		/// <summary>
		/// Removes all vertices from this polygon.
		/// </summary>
		public void Clear()
		{
			_vertices.Clear();
		}

		/// <summary>
		/// Determines whether the polygon contains a specified Point2d.
		/// </summary>
		/// <param name="vertex">The Point2d to search for.</param>
		/// <returns>true if vertex is found in the polygon; otherwise false.</returns>
		public bool Contains(Point2d vertex)
		{
			return _vertices.Contains(vertex);
		}

		/// <summary>
		/// Determines whether the polygon contains the specified polygon.
		/// </summary>
		/// <param name="polygon">The polygon to check.</param>
		/// <returns>
		/// 	<c>true</c> if polygon lies inside the polygon; otherwise, <c>false</c>.
		/// </returns>
		public bool ContainsPolygon(Polygon2d polygon)
		{
			Point2d p;
			double x1, y1, x2, y2, x3, y3, x4, y4;
			double num1, num2, den, r, x, y;
			bool result, intersecting;
			int i, j;

			result = false;

			if (polygon != null && polygon.Count > 0)
			{
				// No edge of this polygon may cross an edge of the other polygon.
				for (i = 0; i < _vertices.Count; i++)
				{
					p = _vertices[i];
					x1 = p.X;
					y1 = p.Y;
					if (i < _vertices.Count - 1)
					{
						p = _vertices[i + 1];
					}
					else
					{
						p = _vertices[0];
					}
					x2 = p.X;
					y2 = p.Y;

					for (j = 0; j < polygon.Count; j++)
					{
						p = polygon[j];
						x3 = p.X;
						y3 = p.Y;
						if (j < polygon.Count - 1)
						{
							p = polygon[j + 1];
						}
						else
						{
							p = polygon[0];
						}
						x4 = p.X;
						y4 = p.Y;

						den = (x2 - x1)*(y4 - y3) - (y2 - y1)*(x4 - x3);
						intersecting = den != 0;
						if (intersecting)
						{
							num1 = (y1 - y3)*(x4 - x3) - (x1 - x3)*(y4 - y3);
							intersecting = num1/den >= 0 && num1/den <= 1;
							if (intersecting)
							{
								num2 = (y1 - y3)*(x2 - x1) - (x1 - x3)*(y2 - y1);
								intersecting = num2/den >= 0 && num2/den <= 1;
							}
							if (intersecting)
							{
								// parameter where intersect occurs
								r = num1/den;
								x = x1 + r*(x2 - x1);
								y = y1 + r*(y2 - y1);

								// Edges touching in a vertex do not cross.
								if ((Math.Abs(x - x1) <= TOLERANCE && Math.Abs(y - y1) <= TOLERANCE) ||
								    (Math.Abs(x - x2) <= TOLERANCE && Math.Abs(y - y2) <= TOLERANCE) ||
								    (Math.Abs(x - x3) <= TOLERANCE && Math.Abs(y - y3) <= TOLERANCE) ||
								    (Math.Abs(x - x4) <= TOLERANCE && Math.Abs(y - y4) <= TOLERANCE))
								{
									intersecting = false;
								}
							}
						}
						if (intersecting)
						{
							return false;
						}
					}
				}

				// All vertices of the other polygon have to lie inside this polygon.
				result = true;
				for (j = 0; j < polygon.Count && result; j++)
				{
					result = ContainsPoint(polygon[j]);
				}
			}
			return result;
		}

		public void CopyTo(Point2d[] array, int arrayIndex)
		{
			_vertices.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Gets the centroid of the polygon.
		/// </summary>
		/// <returns>
		/// Point2d if a valid centroid could be calculated.
		/// Otherwise an empty point (NaN, NaN).
		/// </returns>
		public Point2d GetCentroid()
		{
			double x, y, a;
			int i;

			if (_vertices.Count <= 0)
			{
				return new Point2d(double.NaN, double.NaN);
			}

			x = 0d;
			y = 0d;

			for (i = 1; i < _vertices.Count; i++)
			{
				x += (_vertices[i - 1].X + _vertices[i].X) * (_vertices[i - 1].X * _vertices[i].Y - _vertices[i].X * _vertices[i - 1].Y);
				y += (_vertices[i - 1].Y + _vertices[i].Y) * (_vertices[i - 1].X * _vertices[i].Y - _vertices[i].X * _vertices[i - 1].Y);
			}
			x += (_vertices[_vertices.Count - 1].X + _vertices[0].X) * (_vertices[_vertices.Count - 1].X * _vertices[0].Y - _vertices[0].X * _vertices[_vertices.Count - 1].Y);
			y += (_vertices[_vertices.Count - 1].Y + _vertices[0].Y) * (_vertices[_vertices.Count - 1].X * _vertices[0].Y - _vertices[0].X * _vertices[_vertices.Count - 1].Y);

			a = this.CalculateArea();

			x = 1d / (6 * a) * x;
			y = 1d / (6 * a) * y;

			return new Point2d(x, y);
		}

		/// <summary>
		/// Gets an enumerator for the polygon.
		/// </summary>
		/// <returns>The enumerator of the polygon</returns>
		public IEnumerator<Point2d> GetEnumerator()
		{
			return _vertices.GetEnumerator();
		}

		/// <summary>
		/// Gets the intersecting line at the polygon.
		/// </summary>
		/// <param name="line">The line that potentially cuts the polygon.</param>
		/// <returns>The intersecting line or null if there is no intersection.</returns>
		/// <exception cref="NotSupportedException">Unable to process a concave polygon.</exception>
		public Line2d GetIntersectionLine(Line2d line)
		{
			double t0, t1, t, num, den;
			Vector2d d, n, edge, diagonal;
			int i, i1, i2;

			// This method handles only a convex polygon. 
			if (!IsConvex)
			{
				throw new NotSupportedException();
			}
			if (line.Start == line.End)
			{
				if (Contains(line.Start))
				{
					return new Line2d(line);
				}
				return null;
			}

			t0 = 0;
			t1 = 1;
			d = line.End - line.Start;

			for (i = 0; i < _vertices.Count; i++)
			{
				i1 = (i + 1)%_vertices.Count;
				i2 = (i + 2)%_vertices.Count;
				edge = _vertices[i1] - _vertices[i];
				diagonal = _vertices[i2] - _vertices[i];
				n = Vector2d.Perp(edge);

				// Let the normal point away from the polygon
				if (Vector2d.DotProduct(n, diagonal) > 0)
				{
					n = -n;
				}

				num = Vector2d.DotProduct(n, new Vector2d(line.Start.X - _vertices[i].X, line.Start.Y - _vertices[i].Y));
				den = Vector2d.DotProduct(n, d);
				if (Math.Abs(den) < 1E-100)
				{
					// Line is parallel to the edge
					if (num > 0)
					{
						return null;
					}
					continue;
				}

				t = -1*(num/den);
				if (den < 0)
				{
					// Line enters the polygon
					if (t > t0)
					{
						t0 = t;
						if (t0 > t1)
						{
							return null;
						}
					}
				}
				else
				{
					// Line leaves the polygon
					if (t < t1)
					{
						t1 = t;
						if (t1 < t0)
						{
							return null;
						}
					}
				}
			}
			// segment is intersected in [t0, t1]
			return new Line2d(line.Start.X + t0*d.X, line.Start.Y + t0*d.Y, line.Start.X + t1*d.X, line.Start.Y + t1*d.Y);
		}

		/// <summary>
		/// Determines the index of a specific Point2d in the polygon.
		/// </summary>
		/// <param name="vertex">The object to locate in the polygon.</param>
		/// <returns>The index of vertex if found in the list; otherwise, -1.</returns>
		public int IndexOf(Point2d vertex)
		{
			return _vertices.IndexOf(vertex);
		}

		/// <summary>
		/// Inserts a Point2d into the polygon at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which vertex should be inserted.</param>
		/// <param name="x">The x-Coordinate to be inserted.</param>
		/// <param name="y">The y-Coordinate to be inserted.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The index is less than zero
		/// -or-
		/// The index is greater than the number of vertices in the polygon.
		/// </exception>
		public void Insert(int index, double x, double y)
		{
			_vertices.Insert(index, new Point2d(x, y));
		}

		/// <summary>
		/// Inserts a Point2d into the polygon at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which vertex should be inserted.</param>
		/// <param name="vertex">The Point2d to be inserted.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The index is less than zero
		/// -or-
		/// The index is greater than the number of vertices in the polygon.
		/// </exception>
		public void Insert(int index, Point2d vertex)
		{
			_vertices.Insert(index, vertex);
		}

		/// <summary>
		/// Checks whether the polygon intersects with another polygon
		/// </summary>
		/// <param name="polygon">The polygon to be checked</param>
		/// <returns>true when polygon intersects;
		/// otherwise false.</returns>
		public bool IntersectsPolygon(Polygon2d polygon)
		{
			Point2d p;
			double x1, y1, x2, y2, x3, y3, x4, y4;
			double den, r, s, x, y;
			bool intersecting, isEdge;
			int i, j, k, l;

			if (polygon == null || polygon.Count <= 0)
			{
				return false;
			}

			for (i = 0; i < _vertices.Count; i++)
			{
				p = _vertices[i];
				x1 = p.X;
				y1 = p.Y;
				if (i < _vertices.Count - 1)
				{
					p = _vertices[i + 1];
				}
				else
				{
					p = _vertices[0];
				}
				x2 = p.X;
				y2 = p.Y;

				for (j = 0; j < polygon.Count; j++)
				{
					p = polygon[j];
					x3 = p.X;
					y3 = p.Y;
					if (j < polygon.Count - 1)
					{
						p = polygon[j + 1];
					}
					else
					{
						p = polygon[0];
					}
					x4 = p.X;
					y4 = p.Y;

					den = (x2 - x1)*(y4 - y3) - (y2 - y1)*(x4 - x3);
					intersecting = den != 0;
					if (intersecting)
					{
						r = ((y1 - y3)*(x4 - x3) - (x1 - x3)*(y4 - y3))/den;
						intersecting = r >= 0 && r <= 1;
						if (intersecting)
						{
							s = ((y1 - y3)*(x2 - x1) - (x1 - x3)*(y2 - y1))/den;
							intersecting = s >= 0 && s <= 1;
						}
						if (intersecting)
						{
							x = x1 + r*(x2 - x1);
							y = y1 + r*(y2 - y1);

							if ((Math.Abs(x - x1) <= TOLERANCE && Math.Abs(y - y1) <= TOLERANCE) ||
							    (Math.Abs(x - x2) <= TOLERANCE && Math.Abs(y - y2) <= TOLERANCE) ||
							    (Math.Abs(x - x3) <= TOLERANCE && Math.Abs(y - y3) <= TOLERANCE) ||
							    (Math.Abs(x - x4) <= TOLERANCE && Math.Abs(y - y4) <= TOLERANCE))
							{
								// Edges touching in a vertex only count when the other edge
								// lies inside this polygon without being one of its edges.
								if (ContainsPoint(x3, y3) && ContainsPoint(x4, y4))
								{
									isEdge = false;
									for (k = 0; k < _vertices.Count && !isEdge; k++)
									{
										if (k < _vertices.Count - 1)
										{
											l = k + 1;
										}
										else
										{
											l = 0;
										}
										isEdge = (Math.Abs(_vertices[k].X - x3) <= TOLERANCE &&
										          Math.Abs(_vertices[k].Y - y3) <= TOLERANCE &&
										          Math.Abs(_vertices[l].X - x4) <= TOLERANCE &&
										          Math.Abs(_vertices[l].Y - y4) <= TOLERANCE) ||
										         (Math.Abs(_vertices[k].X - x4) <= TOLERANCE &&
										          Math.Abs(_vertices[k].Y - y4) <= TOLERANCE &&
										          Math.Abs(_vertices[l].X - x3) <= TOLERANCE &&
										          Math.Abs(_vertices[l].Y - y3) <= TOLERANCE);
									}
									intersecting = !isEdge;
								}
								else
								{
									intersecting = false;
								}
							}
						}
					}
					if (intersecting)
					{
						return true;
					}
				}
			}

			// Without crossing edges the polygons intersect when one lies inside the other.
			if (ContainsPoint(polygon[0]))
			{
				return true;
			}
			return _vertices.Count > 0 && polygon.ContainsPoint(_vertices[0]);
		}

		public bool EdgesAlignedWith(Vector2d vector)
		{
			double dot;
			bool result = true;
			int i;

			vector = Vector2d.Normalize(vector);

			for (i = 0; i < Count && result; i++)
			{
				int j;
				if (i < Count - 1)
				{
					j = i + 1;
				}
				else
				{
					j = 0;
				}
				dot = Math.Abs(Vector2d.DotProduct(Vector2d.Normalize(this[j] - this[i]), vector));

				// Every edge has to be perpendicular or parallel to the vector.
				result = dot <= TOLERANCE || Math.Abs(1 - dot) <= TOLERANCE;
			}
			return result;
		}

		/// <summary>
		/// Checks if the polygon contains a circle.
		/// </summary>
		/// <param name="centerX">X-coordinate of the center of the circle.</param>
		/// <param name="centerY">Y-coordinate of the center of the circle.</param>
		/// <param name="radius">Radius of the circle.</param>
		/// <returns>
		///   <c>true</c> if the circle lies inside the polygon; otherwise, <c>false</c>.
		/// </returns>
		public bool ContainsCircle(double centerX, double centerY, double radius)
		{
			bool result;
			Point2d q, p;
			double num1, num2, dist;
			int i;

			result = false;
			result = ContainsPoint(centerX, centerY);

			if (_vertices.Count > 2 & result)
			{
				for (i = 1; i <= Count & result; i++)
				{
					p = _vertices[i - 1];

					if (i > Count - 1)
					{
						q = _vertices[0];
					}
					else
					{
						q = _vertices[i];
					}

					num1 = q.X - p.X;
					num2 = q.Y - p.Y;
					dist = (centerX - p.X)*num1 + (centerY - p.Y)*num2;
					dist = dist/(num1*num1 + num2*num2);
					dist = Math.Min(Math.Max(dist, 0), 1);

					var x = p.X + dist*num1;
					var y = p.Y + dist*num2;
					result = (Math.Pow(x - centerX, 2) + Math.Pow(y - centerY, 2)) > Math.Pow(radius, 2);
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Checks if the polygon contains a circle.
		/// </summary>
		/// <param name="center">Center of the circle.</param>
		/// <param name="radius">Radius of the circle.</param>
		/// <returns>
		///   <c>true</c> if the circle lies inside the polygon; otherwise, <c>false</c>.
		/// </returns>
		public bool ContainsCircle(Point2d center, double radius)
		{
			return ContainsCircle(center.X, center.Y, radius);
		}

		/// <summary>
		/// Checks if the polygon contains a specific coordinate.
		/// </summary>
		/// <param name="x">X-coordinate to be checked.</param>
		/// <param name="y">Y-coordinate to be checked.</param>
		/// <returns>true if polygon contains specified point.
		/// otherwise false.
		/// </returns>
		public bool ContainsPoint(double x, double y)
		{
			bool inside;
			Point2d p, q;
			int i, j;
			double dist, len;

			inside = false;

			// Count the edges crossed by a ray running from the point in negative x-direction
			for (i = 0; i < _vertices.Count; i++)
			{
				// make j as i + 1 and if that equals to count, 
				// then set j to 0 indicating the first vertex.
				j = i + 1;
				if (j == _vertices.Count)
				{
					j = 0;
				}

				p = _vertices[i];
				q = _vertices[j];
				if ((p.Y < y && q.Y >= y) || (q.Y < y && p.Y >= y))
				{
					if (p.X + (y - p.Y)/(q.Y - p.Y)*(q.X - p.X) < x)
					{
						inside = !inside;
					}
				}
			}
			if (inside)
				return true;

			// Points lying on an edge are contained as well
			for (i = 0; i < _vertices.Count; i++)
			{
				j = i + 1;
				if (j == _vertices.Count)
				{
					j = 0;
				}

				p = _vertices[i];
				q = _vertices[j];
				if (x >= Math.Min(p.X, q.X) && x <= Math.Max(p.X, q.X) &&
				    y >= Math.Min(p.Y, q.Y) && y <= Math.Max(p.Y, q.Y))
				{
					dist = (p.Y - q.Y)*x + (q.X - p.X)*y + (p.X*q.Y - q.X*p.Y);
					len = Math.Sqrt(Math.Pow(q.X - p.X, 2) + Math.Pow(q.Y - p.Y, 2));
					if (Math.Abs(len) > 0 && Math.Abs(dist/len) <= TOLERANCE)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Checks if the polygon contains a specific coordinate.
		/// </summary>
		/// <param name="point">The point to check for if contained inside the polygon.</param>
		/// <returns>true if polygon contains specified point.
		/// otherwise false.</returns>
		public bool ContainsPoint(Point2d point)
		{
			return ContainsPoint(point.X, point.Y);
		}

		/// <summary>
		/// Removes the first occurrence of a specific Point2d from the polygon.
		/// </summary>
		/// <param name="vertex">The Point2d to remove from the polygon.</param>
		/// <returns>true if vertex was removed succesfully; otherwise false. 
		/// This method also returns false if vertex is not found in the polygon.</returns>
		public bool Remove(Point2d vertex)
		{
			return _vertices.Remove(vertex);
		}

		/// <summary>
		/// Removes the Point2d at the specified index.
		/// </summary>
		/// <param name="index">The index of the Point2d to remove.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The index is less than zero
		/// -or-
		/// The index is greater than the number of vertices in the polygon.
		/// </exception>
		public void RemoveAt(int index)
		{
			_vertices.RemoveAt(index);
		}

		/// <summary>
		/// Rotates the polygon around the origin.
		/// </summary>
		/// <param name="angle">The angle to rotate the polygon.</param>
		public void Rotate(double angle)
		{
			double cos, sin;
			int i;

			sin = Math.Sin(angle*Math.PI/180);
			cos = Math.Cos(angle*Math.PI/180);
			for (i = 0; i < _vertices.Count; i++)
			{
				this[i] = new Point2d(cos*_vertices[i].X - sin*_vertices[i].Y, sin*_vertices[i].X + cos*_vertices[i].Y);
			}
		}

		/// <summary>
		/// Scales the polygon.
		/// </summary>
		/// <param name="sx">The factor by which the x-values are scaled.</param>
		/// <param name="sy">The factor by which the y-values are scaled.</param>
		public void Scale(double sx, double sy)
		{
			int i;
			for (i = 0; i < _vertices.Count; i++)
			{
				this[i] = new Point2d(this[i].X*sx, this[i].Y*sy);
			}
		}

		/// <summary>
		/// Translates (moves) the polygon along the x-axis and y-axis.
		/// </summary>
		/// <param name="dx">The distance the polygon is moved along the x-axis.</param>
		/// <param name="dy">The distance the polygon is moved along the y-axis.</param>
		public void Translate(double dx, double dy)
		{
			int i;
			for (i = 0; i < _vertices.Count; i++)
			{
				this[i] = new Point2d(this[i].X + dx, this[i].Y + dy);
			}
		}

		/// <summary>
		/// Translates (moves) the polygon along the origin.
		/// </summary>
		/// <param name="origin">The distance the polygon is moved based on the given origin.</param>
		public void Translate(Point2d origin)
		{
			Translate(origin.X, origin.Y);
		}

		/// <summary>
		/// Determines whether this polygon is clockwise or counter clockwise.
		/// </summary>
		/// <exception cref="NotSupportedException">Polygon is in an unsupported orientation.</exception>
		/// <returns>
		/// true if counter clockwise orientation;
		/// otherwise false.
		/// </returns>
		public bool IsCounterClockwise()
		{
			int orientation, i;
			double area;

			if (!IsConvex)
			{
				area = CalculateArea();

				if (area > 0)
				{
					return true;
				}
				if (area < 0)
				{
					return false;
				}
				throw new NotSupportedException("Degenerated Polygon");
			}

			i = 2;
			while (i < _vertices.Count)
			{
				orientation = Ccw(_vertices[i - 2], _vertices[i - 1], _vertices[i]);
				if (orientation == 1)
				{
					return true;
				}
				if (orientation == -1)
				{
					return false;
				}
				i += 1;
			}

			orientation = Ccw(_vertices[_vertices.Count - 2], _vertices[_vertices.Count - 1], _vertices[0]);
			if (orientation == 1)
			{
				return true;
			}
			if (orientation == -1)
			{
				return false;
			}
			throw new NotSupportedException("Degenerated Polygon");
		}

		/// <summary>
		/// Method that calculates the rough area of the polygon.
		/// </summary>
		/// <returns>Returns a rough area of the polygon.</returns>
		protected double CalculateArea()
		{
			double area = 0;
			int i;

			if (_vertices.Count <= 0)
				return 0;

			for (i = 1; i < _vertices.Count; i++)
				area += _vertices[i - 1].X * _vertices[i].Y - _vertices[i].X * _vertices[i - 1].Y;
			area += _vertices[_vertices.Count - 1].X * _vertices[0].Y - _vertices[0].X * _vertices[_vertices.Count - 1].Y;

			area = 0.5 * area;
			return area;
		}

		/// <summary>
		/// Determines the turning direction of three points.
		/// </summary>
		/// <param name="p1">The first point.</param>
		/// <param name="p2">The second point.</param>
		/// <param name="p3">The third point.</param>
		/// <returns>1 for a counter clockwise turn, -1 for a clockwise turn, 0 if the points are collinear.</returns>
		protected int Ccw(Point2d p1, Point2d p2, Point2d p3)
		{
			double op;
			op = (p2.X - p1.X)*(p3.Y - p2.Y) - (p2.Y - p1.Y)*(p3.X - p2.X);
			if (op > 0)
			{
				return 1;
			}
			if (op < 0)
			{
				return -1;
			}
			return 0;
		}

		#endregion
	}
}
