/*
 * Extends LoadCombination with two KeyLoadPoint references, set by the constructor and replaceable
 * later through their read-write properties.
 */
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;


namespace TelvoZo.Fensanor.Calculation
{
    public class UniformLoadCombination : LoadCombination
    {
        /// <summary>
        /// Stores both arguments without checks, so a null or the same point passed twice is kept
        /// as given.
        /// </summary>
        public UniformLoadCombination(KeyLoadPoint firstKeyLoadPoint, KeyLoadPoint secondKeyLoadPoint)
        {
            this.firstKeyLoadPoint = firstKeyLoadPoint;
            this.secondKeyLoadPoint = secondKeyLoadPoint;
        }

        KeyLoadPoint firstKeyLoadPoint;

        public KeyLoadPoint FirstKeyLoadPoint
        {
            get
            {
                return firstKeyLoadPoint;
            }

            set
            {
                firstKeyLoadPoint = value;
            }
        }

        /// <summary>
        /// The setter replaces this reference with no validation or side effects.
        /// </summary>
        KeyLoadPoint secondKeyLoadPoint;

        public KeyLoadPoint SecondKeyLoadPoint
        {
            get
            {
                return secondKeyLoadPoint;
            }

            set
            {
                secondKeyLoadPoint = value;
            }
        }
    }
}
