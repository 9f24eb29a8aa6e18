using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SI_UNIT")]
    public class SIUnit : NamedUnit
    {
        public SIPrefix Prefix { get; set; }
        public SIUnitName Name { get; set; }

        /// <summary>
        /// The factor of the prefix, e.g. 0.001 for MILLI; 1 when no prefix is given.
        /// </summary>
        public double PrefixMultiplier
        {
            get
            {
                switch (Prefix)
                {
                    case SIPrefix.EXA: return 1e18;
                    case SIPrefix.PETA: return 1e15;
                    case SIPrefix.TERA: return 1e12;
                    case SIPrefix.GIGA: return 1e9;
                    case SIPrefix.MEGA: return 1e6;
                    case SIPrefix.KILO: return 1e3;
                    case SIPrefix.HECTO: return 1e2;
                    case SIPrefix.DECA: return 1e1;
                    case SIPrefix.DECI: return 1e-1;
                    case SIPrefix.CENTI: return 1e-2;
                    case SIPrefix.MILLI: return 1e-3;
                    case SIPrefix.MICRO: return 1e-6;
                    case SIPrefix.NANO: return 1e-9;
                    case SIPrefix.PICO: return 1e-12;
                    case SIPrefix.FEMTO: return 1e-15;
                    case SIPrefix.ATTO: return 1e-18;
                    default: return 1.0;
                }
            }
        }
    }
}
