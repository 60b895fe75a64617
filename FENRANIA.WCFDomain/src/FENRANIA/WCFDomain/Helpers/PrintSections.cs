/*
 * Encodes the choice of printed sections as a four-character string in a fixed order: offer,
 * cutting list, assembly drawing format digit, 2D drawing. ToString writes the string and
 * FromString reads it back. The assembly drawing setting also fixes the size returned by the width
 * and height methods.
 */
using System;

namespace FENRANIA.WCFDomain.Helpers
{
    public class PrintSections
    {
        public PrintSections()
        { }

        public PrintSections(string text)
        {
            FromString(text);
        }

        public bool OfferPrintSection
        {
            get;
            set;
        }

        public bool CuttingListPrintSection
        {
            get;
            set;
        }

        public PrintoutSectionSettings AssemblyDrawingPrintSection
        {
            get;
            set;
        }

        public bool Drawing2dPrintSection
        {
            get;
            set;
        }

        public void FromString(string text)
        {
            // Strings shorter than four characters leave every section unchanged; a non-digit
            // third character makes Convert.ToByte throw.
            if (text.Length > 3)
            {
                OfferPrintSection = text.Substring(0, 1) == "1" ? true : false;
                CuttingListPrintSection = text.Substring(1, 1) == "1" ? true : false;
                AssemblyDrawingPrintSection = (PrintoutSectionSettings)(Convert.ToByte(text.Substring(2, 1)));
                Drawing2dPrintSection = text.Substring(3, 1) == "1" ? true : false;
            }
        }

        public char OptionToChar(bool value)
        {
            return value == true ? '1' : '0';
        }

        public char OptionEnumToChar(PrintoutSectionSettings value)
        {
            // NotPrinted and any other value give '0', A4Landscape gives '1' and A3Landscape gives
            // '2'.
            switch (value)
            {
                case PrintoutSectionSettings.NotPrinted:
                    return '0';

                case PrintoutSectionSettings.A3Landscape:
                    return '2';

                case PrintoutSectionSettings.A4Landscape:
                    return '1';

                default:
                    return '0';
            }
        }

        public override string ToString()
        {
            return string.Format("{0}{1}{2}{3}", OptionToChar(OfferPrintSection), OptionToChar(CuttingListPrintSection), OptionEnumToChar(AssemblyDrawingPrintSection), OptionToChar(Drawing2dPrintSection));
        }

        public int AssemblyDrawingPrintoutWidth()
        {
            // The drawing is 1095 by 515 for A4Landscape and 1550 by 730 for A3Landscape; any
            // other setting gives 0 for both.
            switch (AssemblyDrawingPrintSection)
            {
                case PrintoutSectionSettings.A4Landscape:
                    return 1095;

                case PrintoutSectionSettings.A3Landscape:
                    return 1550;

                default:
                    return 0;
            }
        }

        public int AssemblyDrawingPrintoutHeight()
        {
            switch (AssemblyDrawingPrintSection)
            {
                case PrintoutSectionSettings.A4Landscape:
                    return 515;

                case PrintoutSectionSettings.A3Landscape:
                    return 730;

                default:
                    return 0;
            }
        }
    }
}
