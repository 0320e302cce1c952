using System.Collections;
using System.Collections.Generic;

namespace torronia.Toolkit.Geometry
{
	/// <summary> A vector that is a sequence of its components; serializers write it as an array.</summary>
	public interface IVector : IEnumerable
	{
	}

	/// <summary> A vector whose components are of type <typeparamref name="T"/>.</summary>
	public interface IVector<T> : IVector, IEnumerable<T>
	{
	}
}
