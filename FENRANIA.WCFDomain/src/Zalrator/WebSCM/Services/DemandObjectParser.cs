/*
 * Turns an XML project export into a demand document made of one object, several outlines and
 * integer-point shapes. ParseFromTorladorXml writes into the instance already held by
 * DemandDocument, so that property must be set before parsing. When the encrypted flag is set,
 * every value read through Translate first goes through FromHex, which reads pairs of hex digits
 * as character codes. Any exception is caught, its message is stored in errorMessage and false is
 * returned, so a partly filled document may remain.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml.Linq;
using Zalrator.BLL.DCalc.Model;
using Svg;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
namespace Zalrator.WebSCM.Services
{
    public class DemandObjectParser
    {
        private string errorMessage;
        private DmdDocument demandDocumentField;


        public DemandObjectParser()
        {
        }

        /// <summary>
        /// Each two-character pair is parsed as a base-16 byte and appended as the character with
        /// that code, so "4142" yields "AB". A trailing odd character is ignored because the loop
        /// runs hex.Length / 2 times.
        /// </summary>
        public static string FromHex(String hex)
        {
            String text = String.Empty;
            byte[] raw = new byte[hex.Length / 2];
            for (int i = 0; i < raw.Length; i++)
            {
                text += Convert.ToChar(Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToString();
            }
            return text;
        }

        /// <summary>
        /// Concatenates each character's decimal code with no separators or padding, so "AB" gives
        /// "6566".
        /// </summary>
        public static string ToHex(string text)
        {
            String hex = String.Empty;
            byte[] raw = new byte[text.Length * 2];
            for (int i = 0; i < text.Length; i++)
            {
                hex += Convert.ToString((int)text[i]);
            }
            return hex;
        }


        public DmdDocument DemandDocument
        {
            get
            {
                return this.demandDocumentField;
            }
            set
            {
                this.demandDocumentField = value;
            }
        }

        /// <summary>
        /// Swaps the slope type codes 1 and 2 and passes every other value through unchanged.
        /// </summary>
        private int TORLADOR4SlopeTypeConverter(int torlador4Slope)
        {
            if (torlador4Slope == 1)
                return 2;
            if (torlador4Slope == 2)
                return 1;
            return torlador4Slope;
        }

        /// <summary>
        /// Only the encrypted case changes the text; plain input is returned as it is.
        /// </summary>
        public static string Translate(string text, bool encrypted)
        {
            if (encrypted)
                return FromHex(text);
            return text;
        }


        /// <summary>
        /// Parsowanie pliku pochodzącego z TORLADOR4
        /// </summary>
        public bool ParseFromTorladorXml(string xmlText, bool encrypted)
        {
            try
            {

                // Removes everything between the WYNIKIBLACHODACHOWKI tags before parsing and
                // leaves the element empty. The match ignores case, spans line breaks and stops
                // lazily at the first closing tag.
                xmlText = Regex.Replace(xmlText, @"(?is)(?<=<WYNIKIBLACHODACHOWKI>).*?(?=</WYNIKIBLACHODACHOWKI>)", "");

                // Only the first PROJEKTY child of the root is read; if none exists, First throws
                // and the catch returns false.
                var project = XElement.Parse(xmlText).Elements("PROJEKTY").First();

                // demandDocumentField must already be set through DemandDocument; if it is null,
                // this line throws and the method returns false.
                this.demandDocumentField.DmdDocumentID = Guid.NewGuid();
                this.demandDocumentField.CustomerEmail = Translate(Convert.ToString(project.Element("INWESTOR_EMAIL").Value), encrypted);
                this.demandDocumentField.Description = Translate(Convert.ToString(project.Element("PREFIX").Value), encrypted);
                this.demandDocumentField.DmdNumber = Translate(Convert.ToString(project.Element("PREFIX").Value), encrypted);
                this.demandDocumentField.DmdObjects = new ObservableCollection<DmdObject>();
                DmdObject dObject = new DmdObject();
                dObject.DmdDocument = this.demandDocumentField;
                dObject.ObjectDescription = Translate(Convert.ToString(project.Element("OPIS").Value), encrypted);
                dObject.DmdDocumentID = this.demandDocumentField.DmdDocumentID;
                dObject.DmdMaterialSystemID = 1;
                dObject.DmdObjectID = Guid.NewGuid();
                dObject.DmdOutlines = new ObservableCollection<DmdOutline>();
                dObject.DmdObjectProjections = new ObservableCollection<DmdObjectProjection>();


                foreach (XElement pElement in project.Elements("POLACIE").ToList())
                {
                    // ILOSC gives how many identical outlines to build from this element, and it
                    // is converted again on every loop test. A count of zero or less yields no
                    // outline.
                    for (int c = 0; c < Convert.ToInt32(Convert.ToString(Translate(pElement.Element("ILOSC").Value, encrypted))); c++)
                    {
                        DmdOutline dmdOutline = new DmdOutline();
                        dmdOutline.DmdObject = dObject;
                        dmdOutline.DmdOutlineID = Guid.NewGuid();
                        dmdOutline.DmdObjectID = dObject.DmdObjectID;
                        dmdOutline.OutlineName = Convert.ToString(Translate(pElement.Element("NAZWA").Value, encrypted));
                        // Copies after the first get a two-digit suffix, so with ILOSC 3 and the
                        // name R the outlines are R, R_01 and R_02.
                        if (c > 0)
                            dmdOutline.OutlineName += "_" + c.ToString().PadLeft(2, '0');
                        dmdOutline.SlopeType = TORLADOR4SlopeTypeConverter(Convert.ToInt32(Translate(pElement.Element("SPOSOBWPROWADZANIA").Value, encrypted)));
                        dmdOutline.Slope = Convert.ToDecimal(Translate(pElement.Element("KATSTOPIEN").Value, encrypted));
                        dmdOutline.DmdShapes = new ObservableCollection<DmdShape>();
                        dmdOutline.DmdOutlinesLayers = new ObservableCollection<DmdOutlinesLayer>();

                        foreach (XElement eElement in pElement.Elements("ELEMENTY").ToList())
                        {
                            DmdShape dmdElement = new DmdShape();
                            dmdElement.DmdOutline = dmdOutline;
                            dmdElement.DmdOutlineID = dmdOutline.DmdOutlineID;
                            dmdElement.DmdShapeID = Convert.ToInt32(Translate(eElement.Element("ID_ELEMENTY").Value, encrypted));
                            // RODZAJ is compared raw, without Translate. In encrypted input "30"
                            // maps to type 0, in plain input "0" does, and any other value gives
                            // 1.
                            if (encrypted)
                                dmdElement.ShapeTypeID = Convert.ToByte(Convert.ToString(eElement.Element("RODZAJ").Value) == "30" ? 0 : 1);
                            else
                                dmdElement.ShapeTypeID = Convert.ToByte(Convert.ToString(eElement.Element("RODZAJ").Value) == "0" ? 0 : 1); ;
                            dmdElement.ShapeName = Translate(Convert.ToString(eElement.Element("NAZWA").Value), encrypted);
                            dmdElement.DmdPoints = new ObservableCollection<DmdPoint>();

                            foreach (XElement pointElement in eElement.Elements("PUNKTY").ToList())
                            {
                                // Coordinates must be integer text; a decimal value makes
                                // Convert.ToInt32 throw, which aborts the whole parse.
                                int XPoint = Convert.ToInt32(Translate(Convert.ToString(pointElement.Element("X").Value), encrypted));
                                int YPoint = Convert.ToInt32(Translate(Convert.ToString(pointElement.Element("Y").Value), encrypted));
                                DmdPoint dmdPoint = new DmdPoint();
                                dmdPoint.DmdShape = dmdElement;
                                dmdPoint.X = XPoint;
                                dmdPoint.YCalc = YPoint;
                                dmdPoint.DmdShapeID = dmdElement.DmdShapeID;
                                dmdPoint.DmdPointID = Convert.ToInt32(Translate(pointElement.Element("ID_PUNKTY").Value, encrypted));
                                dmdElement.DmdPoints.Add(dmdPoint);
                            }

                            dmdOutline.DmdShapes.Add(dmdElement);

                        }

                        dObject.DmdOutlines.Add(dmdOutline);
                        // The change notification is raised once per outline, after all its shapes
                        // and points have been added.
                        dmdOutline.RaiseChange("DimensionsChanged", dmdOutline);
                    }
                }

                // The object is added only after every outline has parsed. On an exception the
                // document keeps its new ID, email, number and an empty DmdObjects collection.
                this.demandDocumentField.DmdObjects.Add(dObject);

                return true;

            }
            catch (Exception ex)
            {
                this.errorMessage = ex.Message;
                return false;
            }
        }

    }
}
