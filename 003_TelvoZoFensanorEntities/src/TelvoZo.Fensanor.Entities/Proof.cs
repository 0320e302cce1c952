/*
 * Abstract base for proof results implementing IProof, carrying an action, a position, a proof
 * state, a resistance and a utilization. Here the DataMember attributes are on the public
 * properties, so serialization goes through their accessors, which store and return values with no
 * checks or notifications. The Order values fix the serialized sequence from Action at 1 to
 * Utilization at 5.
 */
namespace TelvoZo.Fensanor.Entities
{
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;

    [DataContract]
    public abstract class Proof
    : IProof
    {
        private double action;

        [DataMember(Name = "Action", Order = 1)]
        public double Action
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return action; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { action = value; }
        }

        /// <summary>
        /// Protected because the class is abstract; only derived types construct it, and every
        /// member starts at its type's default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Proof()
        {
        }

        private ElementPosition position;

        [DataMember(Name = "Position", Order = 2)]
        public ElementPosition Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return position; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { position = value; }
        }

        private ProofState proofState;

        [DataMember(Name = "ProofState", Order = 3)]
        public ProofState ProofState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return proofState; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { proofState = value; }
        }

        private double resistance;

        /// <summary>
        /// Any double is kept as given, including negative values and NaN, so callers must check
        /// ranges themselves.
        /// </summary>
        [DataMember(Name = "Resistance", Order = 4)]
        public double Resistance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return resistance; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { resistance = value; }
        }

        private double utilization;

        [DataMember(Name = "Utilization", Order = 5)]
        public double Utilization
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return utilization; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { utilization = value; }
        }
    }
}
