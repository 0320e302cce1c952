using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;


namespace TelvoZo.Fensanor.Calculation
{
    public class UniformLoadCombination : LoadCombination
    {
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
