/*
 * Holds an immutable pair of a working hour and a dim level, set once by the constructor.
 */
namespace LordeMex.Features
{
    public class DataGridScene
    {
        public DataGridScene(int workinghour, int dimLevel)
        {
            WorkingHour = workinghour;
            DimLevel = dimLevel;
        }

        public int WorkingHour { get; }
        public int DimLevel { get; }
    }
}
