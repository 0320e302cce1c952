using System;

namespace TelvoZo.Fensanor.Entities
{
	/// <summary>
	/// Every member is settable, so a proof can be filled field by field after creation.
	/// </summary>
	public interface IProof
	{
		/// <summary>
		/// Action
		/// </summary>
		double Action { get; set; }

		/// <summary>
		/// Position of proof
		/// </summary>
		ElementPosition Position { get; set; }

		/// <summary>
		/// State of proof
		/// </summary>
		ProofState ProofState { get; set; }

		/// <summary>
		/// Resistance
		/// </summary>
		double Resistance { get; set; }

		/// <summary>
		/// Utilization
		/// </summary>
		double Utilization { get; set; }
	}
}
