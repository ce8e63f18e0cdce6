/*
 * Pairs an antenna angle with its gain value.
 */
namespace XInterface
{
    public class Anten
    {
        public double Angle
        {
            get; set;
        }

        public double Gain
        {
            get; set;
        }
    }
}
