/*
 * Produces the placement transformations for dowel reinforcement as lazily stepped sequences, each
 * class holding its own position in an integer state field. ReinforcementTransformEnumerator walks
 * the transforms of the reinforcement built from the definition and shifts each by position-based
 * offsets: one yield per offset for type eight/ten or eleven, otherwise one yield per transform.
 * DefinitionTransformIterator passes the same base transforms through CombineWithPointTranslations
 * and yields copies of them. In both classes GetEnumerator must run before MoveNext, and Dispose
 * frees whichever inner enumerators are still open for the current state.
 */
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DowelLayoutIterators
{
	internal abstract partial class DowelCalculationBase
	{
		private sealed partial class ReinforcementTransformEnumerator : IEnumerable<devDept.Geometry.Transformation>, IEnumerable, IEnumerator<devDept.Geometry.Transformation>, IDisposable, IEnumerator
		{
			/// <summary>
			/// The argument is the starting state: GetEnumerator builds fresh copies with 0, and it
			/// reuses an instance only while that instance is at -2 and on the thread that created
			/// it.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			public ReinforcementTransformEnumerator(int a)
			{
				state = a;
				initialThreadId = Environment.CurrentManagedThreadId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			void IDisposable.Dispose()
			{
				// States -3 to -5 and 1 to 6 are the only ones with open inner enumerators; -4, 1
				// and 2 (type eight/ten offsets) and -5 and 3 (type eleven offsets) also hold an
				// offset enumerator.
				int disposingState = state;
				if ((disposingState >= -5 && disposingState <= -3) || (disposingState >= 1 && disposingState <= 6))
				{
					try
					{
						switch (disposingState)
						{
						case -4:
						case 1:
						case 2:
							ReleaseOffsetsOnReturn();
							break;
						case -5:
						case 3:
							ReleaseOffsetsOnError();
							break;
						}
					}
					finally
					{
						// Runs in finally so the base transform enumerator is still disposed if
						// releasing the offsets throws.
						DisposeTransformEnumerator();
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			bool IEnumerator.MoveNext()
			{
				// Stays false only when an exception leaves the body, and the finally block then
				// disposes everything.
				bool handled = false;
				try
				{
					DowelCalculationBase calculation = Source;
					switch (state)
					{
					// First call: builds the reinforcement once and opens its transform sequence;
					// -3 means walking base transforms.
					case 0:
						state = -1;
						IEnumerable<devDept.Geometry.Transformation> transforms = calculation.CreateReinforcement(definition).GetTransforms();
						transformEnumerator = transforms.GetEnumerator();
						state = -3;
						break;
					// Resuming after an offset yield returns to the offset loop for the same base
					// transform.
					case 1:
					case 2:
						state = -4;
						break;
					case 3:
						state = -5;
						break;
					// Single-yield branches move straight on to the next base transform.
					case 4:
					case 5:
					case 6:
						state = -3;
						baseTransform = null;
						break;
					// Any other state, including finished (-1) or never started (-2), ends the
					// sequence.
					default:
						handled = true;
						return false;
					}
					while (true)
					{
						if (state == -4)
						{
							if (offsetEnumerator.MoveNext())
							{
								double offset = offsetEnumerator.Current;
								// The side/installation check runs again for every offset, so the
								// axis can differ between offsets of one base transform.
								if (calculation.IsSideAndInstallationMatch())
								{
									// With position.Y = 100 and offset 25 the shift is 0, -75, 0
									// composed with the base transform.
									current = new devDept.Geometry.Translation(0.0, -position.Y + offset, 0.0) * baseTransform;
									state = 1;
								}
								else
								{
									current = new devDept.Geometry.Translation(0.0, 0.0, -position.Y + offset) * baseTransform;
									state = 2;
								}
								handled = true;
								return true;
							}
							// Offsets exhausted: the state falls back to -3 and the loop fetches
							// the next base transform.
							ReleaseOffsetsOnReturn();
							offsetEnumerator = null;
							baseTransform = null;
						}
						else if (state == -5)
						{
							if (offsetEnumerator.MoveNext())
							{
								double offset = offsetEnumerator.Current;
								current = new devDept.Geometry.Translation(0.0, 0.0, -position.Y + offset) * baseTransform;
								state = 3;
								handled = true;
								return true;
							}
							ReleaseOffsetsOnError();
							offsetEnumerator = null;
							baseTransform = null;
						}
						// No more base transforms: disposes the source and ends with state -1.
						if (!transformEnumerator.MoveNext())
						{
							DisposeTransformEnumerator();
							transformEnumerator = null;
							handled = true;
							return false;
						}
						// The copy keeps the composed transform separate from the object the
						// source enumerator handed out.
						baseTransform = transformEnumerator.Current.Clone() as devDept.Geometry.Transformation;
						if (calculation.IsTypeEightOrTen(definition.ReinforcementType))
						{
							offsetEnumerator = calculation.SelectPositionValues(position).GetEnumerator();
							state = -4;
						}
						else if (calculation.IsTypeEleven(definition.ReinforcementType))
						{
							offsetEnumerator = calculation.SelectPositionValues(position).GetEnumerator();
							state = -5;
						}
						else
						{
							if (calculation.IsSideAndInstallationMatch())
							{
								current = new devDept.Geometry.Translation(0.0, -position.Y, 0.0) * baseTransform;
								state = 4;
							}
							else if (calculation.GetSideInstallation() == ElemSideInstallType.EndOfWall && calculation.GetInstallation() == InstallationType.WallToEndOfWall)
							{
								// With GetResultValue() = 300 and GetOffset() = 20 the shift along
								// Z is -150 + 20 = -130.
								current = new devDept.Geometry.Translation(0.0, 0.0, -calculation.GetResultValue() / 2.0 + calculation.GetOffset()) * baseTransform;
								state = 5;
							}
							else
							{
								// Every other side and installation pair centres on half the
								// primary effective spacing instead of the result value.
								current = new devDept.Geometry.Translation(0.0, 0.0, -calculation.GetPrimaryEffectiveSpacing() / 2.0 + calculation.GetOffset()) * baseTransform;
								state = 6;
							}
							handled = true;
							return true;
						}
					}
				}
				finally
				{
					if (!handled)
					{
						((IDisposable)this).Dispose();
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void DisposeTransformEnumerator()
			{
				state = -1;
				if (transformEnumerator != null)
				{
					transformEnumerator.Dispose();
				}
			}

			/// <summary>
			/// Sets state -3 and disposes the offset enumerator; ReleaseOffsetsOnError below does
			/// the same.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ReleaseOffsetsOnReturn()
			{
				state = -3;
				if (offsetEnumerator != null)
				{
					offsetEnumerator.Dispose();
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ReleaseOffsetsOnError()
			{
				state = -3;
				if (offsetEnumerator != null)
				{
					offsetEnumerator.Dispose();
				}
			}

			devDept.Geometry.Transformation IEnumerator<devDept.Geometry.Transformation>.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[System.Diagnostics.DebuggerHidden]
				get
				{
					return current;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			void IEnumerator.Reset()
			{
				// Sequences cannot restart; call GetEnumerator again for a new pass.
				throw new NotSupportedException();
			}

			object IEnumerator.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[System.Diagnostics.DebuggerHidden]
				get
				{
					return current;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			IEnumerator<devDept.Geometry.Transformation> IEnumerable<devDept.Geometry.Transformation>.GetEnumerator()
			{
				ReinforcementTransformEnumerator result;
				// The instance returns itself only for its first enumeration on the creating
				// thread; later or cross-thread calls get an independent copy so passes do not
				// share state.
				if (state == -2 && initialThreadId == System.Environment.CurrentManagedThreadId)
				{
					state = 0;
					result = this;
				}
				else
				{
					result = new ReinforcementTransformEnumerator(0);
					result.Source = Source;
				}
				// Input values are copied into the working fields on each call, so every pass
				// starts from the values set on the enumerable.
				result.definition = Definition;
				result.position = InputPosition;
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<devDept.Geometry.Transformation>)this).GetEnumerator();
			}
		}

		private sealed partial class DefinitionTransformIterator : IEnumerable<devDept.Geometry.Transformation>, IEnumerable, IEnumerator<devDept.Geometry.Transformation>, IDisposable, IEnumerator
		{
			/// <summary>
			/// -2 before enumeration, 0 ready, -3 walking the combined sequence, 1 suspended after
			/// a yield, -1 finished.
			/// </summary>
			private int state;

			private devDept.Geometry.Transformation current;

			private int initialThreadId;

			/// <summary>
			/// Set by the creator before enumeration and copied to any fresh enumerator by
			/// GetEnumerator.
			/// </summary>
			public DowelCalculationBase outer;

			private ReinforcementDefinition definition;

			public ReinforcementDefinition InputDefinition;

			private IEnumerator<devDept.Geometry.Transformation> transformEnumerator;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			public DefinitionTransformIterator(int a)
			{
				state = a;
				initialThreadId = Environment.CurrentManagedThreadId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			void IDisposable.Dispose()
			{
				int disposingState = state;
				// Only -3 and 1 have an open combined enumerator to release.
				if (disposingState == -3 || disposingState == 1)
				{
					DisposeTransformsEnumerator();
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			bool IEnumerator.MoveNext()
			{
				bool handled = false;
				try
				{
					DowelCalculationBase calculation = outer;
					if (state == 0)
					{
						state = -1;
						IEnumerable<devDept.Geometry.Transformation> transforms = calculation.CreateReinforcement(definition).GetTransforms();
						// The point translations are combined with the reinforcement's transforms
						// before anything is read, so each yielded item already includes them.
						transforms = calculation.CombineWithPointTranslations(transforms);
						transformEnumerator = transforms.GetEnumerator();
						state = -3;
					}
					else if (state == 1)
					{
						state = -3;
					}
					else
					{
						handled = true;
						return false;
					}
					if (transformEnumerator.MoveNext())
					{
						// A clone is yielded, so callers changing it leave the combined sequence's
						// item untouched.
						current = transformEnumerator.Current.Clone() as devDept.Geometry.Transformation;
						state = 1;
						handled = true;
						return true;
					}
					// End of sequence: the enumerator is disposed and state set to -1 so later
					// MoveNext calls return false.
					DisposeTransformsEnumerator();
					transformEnumerator = null;
					handled = true;
					return false;
				}
				finally
				{
					if (!handled)
					{
						((IDisposable)this).Dispose();
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void DisposeTransformsEnumerator()
			{
				state = -1;
				if (transformEnumerator != null)
				{
					transformEnumerator.Dispose();
				}
			}

			devDept.Geometry.Transformation IEnumerator<devDept.Geometry.Transformation>.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[System.Diagnostics.DebuggerHidden]
				get
				{
					return current;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			object IEnumerator.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[System.Diagnostics.DebuggerHidden]
				get
				{
					return current;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			IEnumerator<devDept.Geometry.Transformation> IEnumerable<devDept.Geometry.Transformation>.GetEnumerator()
			{
				DefinitionTransformIterator result;
				if (state == -2 && initialThreadId == System.Environment.CurrentManagedThreadId)
				{
					state = 0;
					result = this;
				}
				else
				{
					result = new DefinitionTransformIterator(0);
					result.outer = outer;
				}
				result.definition = InputDefinition;
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[System.Diagnostics.DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<devDept.Geometry.Transformation>)this).GetEnumerator();
			}
		}
	}
}
