using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace torronia.Toolkit.Geometry
{
	/// <summary> Encapsulates a path defined by a set of x, y coordinates.
	/// </summary>
	[Serializable]
	public class LinearPath2d : IList<Point2d>
	{
		/// <summary>
		/// Vertices in insertion order, which is the order of the path. Duplicates and undefined
		/// (NaN) points are accepted as they are.
		/// </summary>
		private List<torronia.Toolkit.Geometry.Point2d> ___vertices;

		/// <summary> Initializes a new instance of the <see cref="torronia.Toolkit.Geometry.LinearPath2d"/> class.
		/// </summary>
		public LinearPath2d()
		{
			___vertices = new List<Point2d>();
		}

		#region "Properties"

		/// <summary> Gets the number of vertices in the path.
		/// </summary>
		/// <value> The number of vertices in the path.</value>
		public int Count
		{
			// Same as the list count; an empty path has 0 vertices.
			get { return GetListCount(___vertices); }
		}

		/// <summary> Width - The horizontal component of the path's dimensions.
		/// </summary>
		/// <value> The width.</value>
		public double DimX
		{
			get
			{
				// An empty path gives NaN, not 0, so callers must test with double.IsNaN. For
				// example, vertices (1,2) and (4,0) give DimX 3 and DimY 2.
				if (GetListCount(___vertices) > 0)
					return MaxX - MinX;
				else
					return double.NaN;
			}
		}

		///// <summary> Gets the height of the dimension.
		///// </summary>
		///// <value> The height.</value>
		public double DimY
		{
			get
			{
				if (GetListCount(___vertices) > 0)
					return MaxY - MinY;
				else
					return double.NaN;
			}
		}

		///// <summary> Gets the maximum x component.
		///// </summary>
		///// <value> Maximum x component.</value>
		public double MaxX
		{
			get
			{
				// The guard is needed because Enumerable.Max throws InvalidOperationException on
				// an empty sequence. The same applies to MaxY, MinX and MinY.
				return (GetListCount(___vertices) == 0) ? double.NaN : ___vertices.Max(o => o.X);
			}
		}

		///// <summary> Gets the maximum y component.
		///// </summary>
		///// <value> Maximum y component.</value>
		public double MaxY
		{
			get
			{
				return (GetListCount(___vertices) == 0) ? double.NaN : ___vertices.Max(o => o.Y);
			}
		}

		///// <summary> Gets the minimum x component.
		///// </summary>
		///// <value> Minimum x component.</value>
		public double MinX
		{
			get
			{
				return (GetListCount(___vertices) == 0) ? double.NaN : ___vertices.Min(o => o.X);
			}
		}

		///// <summary> Gets the minimum y component.
		///// </summary>
		///// <value> Minimum y component.</value>
		public double MinY
		{
			get
			{
				return (GetListCount(___vertices) == 0) ? double.NaN : ___vertices.Min(o => o.Y);
			}
		}

		/// <summary> Gets a value indicating whether this <see cref="torronia.Toolkit.Geometry.LinearPath2d"/> 
		/// 	is read only.
		/// </summary>
		/// <value> <c>true</c> if is read only; otherwise, <c>false</c>.</value>
		public bool IsReadOnly
		{
			get { return false; }
		}

		#endregion

		/// <summary> Adds x,y value as a new vertex to the current path.
		/// </summary>
		/// <param name="x"> The x-coordinate.</param>
		/// <param name="y"> The y-coordinate.</param>
		public void Add(double x, double y)
		{
			___vertices.Add(new Point2d(x, y));
		}

		/// <summary> Adds a new vertex to the current path.
		/// </summary>
		/// <param name="vertex"> The vertex.</param>
		public void Add(Point2d vertex)
		{
			___vertices.Add(vertex);
		}

		/// <summary> Removes all vertices from the path.
		/// </summary>
		public void Clear()
		{
			ClearList(___vertices);
		}

		/// <summary> Determines whether the path contains a vertex.
		/// </summary>
		/// <param name="vertex"> The vertex to check for inclusion in the path.</param>
		/// <returns> 
		/// 	<c>true</c> if the path contains the specified 
		/// 	vertex; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(Point2d vertex)
		{
			// Matching uses Point2d equality, which is exact. A vertex with a NaN coordinate is
			// never found, and (0.1 + 0.2, 0) does not match (0.3, 0).
			return ___vertices.Contains(vertex);
		}

		/// <summary> Copies the vertices in the path to the specified array.
		/// </summary>
		/// <param name="array"> The array.</param>
		/// <param name="arrayIndex"> Index of the array.</param>
		public void CopyTo(Point2d[] array, int arrayIndex)
		{
			CopyListTo(___vertices, array, arrayIndex);
		}

		/// <summary> Returns an enumerator that iterates through the path vertices..
		/// </summary>
		/// <returns> An enumerator.</returns>
		public IEnumerator<Point2d> GetEnumerator()
		{
			// The list enumerator throws InvalidOperationException if the path is changed while it
			// is being enumerated.
			return ___vertices.GetEnumerator();
		}

		/// <summary> Searches for the specified vertex and returns the zero-based index of the
		///  first occurrence within the entire List.
		/// </summary>
		/// <param name="vertex"> The vertex.</param>
		/// <returns> </returns>
		public int IndexOf(Point2d vertex)
		{
			// Returns -1 when there is no exact match.
			return ___vertices.IndexOf(vertex);
		}

		/// <summary> Inserts the x,y value as a new vertex to the path at the specified index.
		/// </summary>
		/// <param name="index"> The zero-based index at which value should be inserted.</param>
		/// <param name="x"> The x-coordinate.</param>
		/// <param name="y"> The y-coordinate.</param>
		public void Insert(int index, double x, double y)
		{
			// The index may range from 0 to Count inclusive; inserting at Count appends. Any other
			// index throws ArgumentOutOfRangeException.
			___vertices.Insert(index, new Point2d(x, y));
		}

		/// <summary> Inserts a vertex into the current path at the specified index.
		/// </summary>
		/// <param name="index"> The index.</param>
		/// <param name="vertex"> The vertex.</param>
		public void Insert(int index, Point2d vertex)
		{
			___vertices.Insert(index, vertex);
		}

		/// <summary> Removes the first occurrence of the specified vertex from the path.
		/// </summary>
		/// <param name="vertex"> The vertex.</param>
		/// <returns> </returns>
		public bool Remove(Point2d vertex)
		{
			// A vertex with a NaN coordinate can never be removed by value; use RemoveAt instead.
			return ___vertices.Remove(vertex);
		}

		/// <summary> Removes the vertex at the specified index.
		/// </summary>
		/// <param name="index"> The index.</param>
		public void RemoveAt(int index)
		{
			// The index must be from 0 to Count - 1.
			RemoveListAt(___vertices, index);
		}

		/// <summary> Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns> An <see 
		/// 	cref="T:System.Collections.IEnumerator"> IEnumerator</see> 
		/// 	object that can be used to iterate through the collection.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ___vertices.GetEnumerator();
		}

		/// <summary> Gets or sets the <see cref="torronia.Toolkit.Geometry.Point2d"/> with the specified index.
		/// </summary>
		/// <value></value>
		[System.Runtime.CompilerServices.IndexerName("Vertices")]
		public Point2d this[int index]
		{
			get
			{
				return ___vertices[index];
			}
			set
			{
				___vertices[index] = value;
			}
		}

		/// <summary>
		/// Forwards to the public indexer, so both routes read and write the same list.
		/// </summary>
		Point2d IList<Point2d>.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = value;
			}
		}

		#region "Inline Methods"
		/// <summary>
		/// These helpers take object and cast it. Passing anything other than a List&lt;Point2d&gt;
		/// throws InvalidCastException.
		/// </summary>
		private static int GetListCount(object o)
		{
			return ((List<torronia.Toolkit.Geometry.Point2d>)o).Count;
		}

		private static void ClearList(object o)
		{
			((List<torronia.Toolkit.Geometry.Point2d>)o).Clear();
		}

		/// <summary>
		/// Throws if the array is null or has too little room from s onward.
		/// </summary>
		private static void CopyListTo(object o, object p, int s)
		{
			((List<torronia.Toolkit.Geometry.Point2d>)o).CopyTo((torronia.Toolkit.Geometry.Point2d[])p, s);
		}

		private static void RemoveListAt(object o, int p)
		{
			((List<torronia.Toolkit.Geometry.Point2d>)o).RemoveAt(p);
		}
		#endregion

	}
}
