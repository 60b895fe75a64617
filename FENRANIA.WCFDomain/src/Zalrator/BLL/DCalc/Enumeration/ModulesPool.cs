/*
 * Declares two internal structs. The first is a module cell with grid row and column, position,
 * size, ID and a deletion flag. The second is a proposal spanning IdxFrom to IdxTo at row Idy.
 */
using Zalrator.BLL.DCalc.Enumeration;

namespace Zalrator.BLL.DCalc.Enumeration
{
    internal struct ModuleWave
    {
        public int Row;
        public int Col;
        public double X;
        public double Y;
        public double W;
        public double H;
        public int ID;
        public bool Deleted;
    }

    internal struct ModuleProposal
    {
        public int IdxFrom;
        public int IdxTo;
        public int Idy;

        public double X;
        public double WaveCount;
        public double Y;
    }
}
