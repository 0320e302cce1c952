/*
 * Holds reaction values keyed by position, using exact double values as keys.
 */
using System.Collections.Generic;

namespace torronia.InfluenceLines.Calc
{
    public class Output
    {
        private Dictionary<double, double> reactions;

        public Output() { reactions = new Dictionary<double, double>(); }

        public double GetReaction(double position) { return reactions[position]; }
        /// <summary>
        /// Throws if the position is already present; use SetReaction to overwrite.
        /// </summary>
        public void AddReaction(double position, double reactionValue) { reactions.Add(position, reactionValue); }
        public void SetReaction(double position, double reactionValue) { reactions[position] = reactionValue; }

        public void SetAllReactions(Dictionary<double, double> reactions)
        {
            // Copies the given entries, so later changes to the caller's dictionary do not affect
            // this one.
            this.reactions = new Dictionary<double, double>(reactions);
        }
    }
}
