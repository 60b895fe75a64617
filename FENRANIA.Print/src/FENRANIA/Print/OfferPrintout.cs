/*
 * Builds offer printouts as DevExpress reports and exports them as PDF bytes. GetOfferBuffer,
 * GetOfferFullBuffer and GetOfferSimpleBuffer gather company settings, call one of the two public
 * builders, export the result to a memory stream, and return null if anything throws.
 * CreateOfferDocumentPrintOut turns the document into header rows and fills in footer, VAT and
 * drawing-size fields on the first row. It then calls a private builder for each requested section
 * and appends their rendered pages, in a fixed order, to one empty container report. The two
 * buffer methods that take a language code set the shared DataTranslation culture for the build
 * and restore it afterwards.
 */
using Zalrator.BLL.DCalc.Model;
using FENRANIA.WCFDomain.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrator.BLL.DCalc.Enumeration;
using System.IO;
using System.Globalization;

namespace FENRANIA.Print
{
    public static class OfferPrintout
    {
        public static DevExpress.XtraReports.UI.XtraReport CreateOfferSimpleDocumentPrintOut(DmdDocument document, int offerVariantNumber,
            string vatID, int companyID, bool IsOpenVersion, PrintSections sectionsToPrint, PrintOptions printOptions, PrintVersion printVersion, bool printWatermark, 
            string companyName, string langID, string id)
        {
	        // The tilde makes this an application-relative path that includes both the VAT ID and
	        // the company ID, so each company reads its own logo.png.
	        string companyLogoUrl = string.Format("~\\App_Data\\FilesRepository\\{0}_{1}\\Company\\logo.png", vatID, companyID);

            // The same converter is used by CreateOfferDocumentPrintOut, so both printout styles
            // draw on the same header rows for the chosen variant and print version.
            List<ps_PrnDrariRoOfferHeader_Result> dataTree = DemandCalcLib.Helpers.DmdConverters.DrariRoDataFromObj(document, offerVariantNumber, printVersion);

            MemoryStream stream = new MemoryStream();
            stream.Position = 0;

            // This empty report only collects pages: the pages rendered by the chosen layout are
            // copied into it below.
            DevExpress.XtraReports.UI.XtraReport all = new DevExpress.XtraReports.UI.XtraReport();

            var head = dataTree.FirstOrDefault();
            DevExpress.XtraReports.UI.XtraReport report = null;

            // The id picks one of three simple layouts, and each one translates its own resources
            // into langID. For example, "torveza" picks the layout that can also show a warranty
            // picture.
            if (id == "selbeto2")
            {
                report = new Zalrator.BLL.DCalc.Model.xtraDrariRoSimpleOffer();
                (report as Zalrator.BLL.DCalc.Model.xtraDrariRoSimpleOffer).TranslateResources(langID);
            }
            else if (id == "torveza")
            {
                report = new Zalrator.BLL.DCalc.Model.xtraDrariRoSimpleOfferBtrSK();
                (report as Zalrator.BLL.DCalc.Model.xtraDrariRoSimpleOfferBtrSK).TranslateResources(langID);
                DevExpress.XtraReports.UI.XRPictureBox xrPictureBoxWarranty = report.FindControl("xrPictureBoxWarranty", false) as DevExpress.XtraReports.UI.XRPictureBox;
                // The warranty picture is set only when the layout has that control and
                // document.Settings is non-empty. The value is prefixed with "~" to make it
                // application-relative.
                if (xrPictureBoxWarranty != null && !string.IsNullOrEmpty(document.Settings))
                {
                    xrPictureBoxWarranty.ImageUrl = "~" + document.Settings;
                }
            }
            else if (id == "meldavo")
            {
                report = new Zalrator.BLL.DCalc.Model.xtraDrariRoSimpleOfferBtrRO();
                (report as Zalrator.BLL.DCalc.Model.xtraDrariRoSimpleOfferBtrRO).TranslateResources(langID);
            }
            
            // The data source and logo must be in place before CreateDocument, because rendering
            // reads them to produce the pages.
            report.DataSource = dataTree;

            DevExpress.XtraReports.UI.XRPictureBox xrPictureBox = report.FindControl("xrPicCompanyLogo", false) as DevExpress.XtraReports.UI.XRPictureBox;
            if (xrPictureBox != null)
            {
                xrPictureBox.ImageUrl = companyLogoUrl;
            }

            report.CreateDocument();

            // Only the rendered pages are moved into the container, so the container keeps its own
            // printing system for export.
            all.Pages.AddRange(report.Pages);
            return all;
        }

        /// <summary>
        /// Changes a QR code only when the report has all three controls: the bar code, its
        /// "Caption" label and its "Hand" picture. For example, "xrBarCodeProducts" also needs
        /// "xrBarCodeProductsCaption" and "xrBarCodeProductsHand"; if any one is missing, nothing
        /// changes. An empty or null link hides all three.
        /// </summary>
        private static void SetQRVisible(xtraDrariRoOffer report, string qrName, string qrLink)
        {
            DevExpress.XtraReports.UI.XRBarCode barCode = report.FindControl(qrName, false) as DevExpress.XtraReports.UI.XRBarCode;

            if (barCode != null)
            {
                var label = report.FindControl(qrName + "Caption", false) as DevExpress.XtraReports.UI.XRLabel;
                if (label != null)
                {
                    var hand = report.FindControl(qrName + "Hand", false) as DevExpress.XtraReports.UI.XRPictureBox;
                    if (hand != null)
                    {
                        barCode.Visible = !string.IsNullOrEmpty(qrLink);
                        label.Visible = !string.IsNullOrEmpty(qrLink);
                        hand.Visible = !string.IsNullOrEmpty(qrLink);
                        // The caption's link is set even when it is hidden. The bar code text is
                        // written only when there is a link to encode.
                        label.NavigateUrl = qrLink;

                        if (barCode.Visible)
                        {
                            barCode.Text = qrLink;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the built-in layout with a company file only when both id and companyPath are
        /// non-empty and the file exists. For example, fileName "Xtra2D" reads
        /// companyPath\Xtra2D.repx. Otherwise the compiled layout stays as it is.
        /// </summary>
        private static void LoadXtraReportCustomizedLayout(DevExpress.XtraReports.UI.XtraReport report, string id, string fileName, string companyPath)
        {
            if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(companyPath))
            {
                string xmlFile = Path.Combine(companyPath, fileName + ".repx");

                if (File.Exists(xmlFile))
                {
                    report.LoadLayoutFromXml(xmlFile);
                }
            }
        }

        /// <summary>
        /// Builds the main offer pages. The steps run in order: company layout first, then
        /// translation, value fields, column visibility, data, logo, QR band and advertisement.
        /// That way every change acts on the controls of whichever layout was loaded. It returns a
        /// report that has already been rendered.
        /// </summary>
        private static DevExpress.XtraReports.UI.XtraReport CreateCustomizedDrariRoOffer(int companyID, object dataTree,
            string companyLogoUrl, PrintVersion printVersion, byte[] logo, string columnSettings, string advertisement, string qrProductsCatalog,
            string qrAccessoriesCatalog, string qrAssemblyManual, bool isSalesRepresentative, string vatID, string id = "", string companyPath = "")
        {
            xtraDrariRoOffer report = null;
            report = new xtraDrariRoOffer();
            
            var dataTreeArray = dataTree as List<ps_PrnDrariRoOfferHeader_Result>;
            // The special discount column is shown only when the first header row's
            // SpecialDiscount is set and above zero. For example, 0 or null hides it and 5 shows
            // it. A data tree that is not a header-row list also hides it.
            var specialDiscountVisible = dataTreeArray != null && dataTreeArray.Count > 0 && dataTreeArray[0].SpecialDiscount != null && dataTreeArray[0].SpecialDiscount > 0;

            // The layout is loaded before any control is changed, so translation and visibility
            // settings are not lost when the layout is replaced.
            LoadXtraReportCustomizedLayout(report, id, "xtraDrariRoOffer", companyPath);
            report.TranslateResources();

            report.SetValueFieldsVisible(printVersion, isSalesRepresentative);
            // Applies the column visibility worked out from the print version and the
            // columnSettings string. The special discount rule comes after this loop, so it
            // decides that column's visibility last.
            var columns = new OfferColumnSetter(printVersion, columnSettings);
            columns.Columns.ForEach(p => { report.SetColumnVisibility(p.ColumnName, p.ColumnVisible); });
            report.SetColumnVisibility("SpecialDiscount", specialDiscountVisible);

            report.DataSource = dataTree;
            DevExpress.XtraReports.UI.XRPictureBox xrPictureBox = report.FindControl("xrPicCompanyLogo", false) as DevExpress.XtraReports.UI.XRPictureBox;
            if (xrPictureBox != null)
            {
                // When logo bytes are given, they are decoded into a bitmap. If decoding throws,
                // the error is ignored and the picture box keeps whatever its layout had. With no
                // bytes, the application-relative URL is used instead.
                if (logo != null)
                {
                    try
                    {
                        MemoryStream stream1 = new MemoryStream(logo);
                        xrPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(new System.Drawing.Bitmap(stream1));
                        stream1.Dispose();
                    }
                    catch { }
                }
                else
                {
                    xrPictureBox.ImageUrl = companyLogoUrl;
                }
            }

            var qr = report.FindControl("qrBand", false) as DevExpress.XtraReports.UI.SubBand;

            if (qr != null)
            {
                // The QR band is shown when at least one of the three catalog or manual links is
                // non-empty. The section caption follows the band. Each code is then shown or
                // hidden on its own.
                qr.Visible = new string[] { qrAssemblyManual, qrProductsCatalog,qrAccessoriesCatalog }.Any(link => !string.IsNullOrEmpty(link));
                
                var xrQrLabel = report.FindControl("xrQrOfferSection", false) as DevExpress.XtraReports.UI.XRLabel;
                if (xrQrLabel != null)
                {
                    xrQrLabel.Visible = qr.Visible;
                }

                SetQRVisible(report, "xrBarCodeProducts", qrProductsCatalog);
                SetQRVisible(report, "xrBarCodeAccessory", qrAccessoriesCatalog);
                SetQRVisible(report, "xrBarCodeAssembly", qrAssemblyManual);
            }

            var rich = report.FindControl("xrRichText1", false) as DevExpress.XtraReports.UI.XRRichText;
            if (rich != null)
            {
                // The advertisement is treated as HTML for the rich-text control. An empty value
                // hides the control, so no blank block is printed.
                if (!string.IsNullOrEmpty(advertisement))
                {
                    rich.Html = advertisement;
                    rich.Visible = true;
                }
                else
                {
                    rich.Visible = false;
                }
            }

            report.CreateDocument();
            return report;
        }

        /// <summary>
        /// Builds the 2D page from the same data tree. It can use a company Xtra2D layout, and it
        /// translates after any layout is loaded.
        /// </summary>
        private static DevExpress.XtraReports.UI.XtraReport Create2DPage(int companyID, object dataTree, string id = "", string companyPath = "")
        {
            var page = new Xtra2D();
            LoadXtraReportCustomizedLayout(page, id, "Xtra2D", companyPath);

            page.TranslateResources();
            page.DataSource = dataTree;
            page.CreateDocument();

            return page;
        }

        private static DevExpress.XtraReports.UI.XtraReport CreateCustomizedDrawings(int companyID, object dataTree,
            string companyLogoUrl, PrintOptions options, PrintSections sectionsToPrint, byte[] logo, string id = "")
        {

            XtraDrawing report = null;

            report = new XtraDrawing();
            report.TranslateResources();

            // The drawing section setting picks the page form. print3DAndSheetsLandscape gives
            // landscape A3, print3DLandscape gives landscape A4, and every other value gives
            // portrait A4. The open-version placeholder in CreateOfferDocumentPrintOut uses the
            // same rule.
            report.Landscape = (sectionsToPrint.AssemblyDrawingPrintSection == PrintoutSectionSettings.print3DAndSheetsLandscape
                || sectionsToPrint.AssemblyDrawingPrintSection == PrintoutSectionSettings.print3DLandscape) ? true : false;
            report.PaperKind = (sectionsToPrint.AssemblyDrawingPrintSection == PrintoutSectionSettings.print3DAndSheetsLandscape) ? DevExpress.Drawing.Printing.DXPaperKind.A3 : DevExpress.Drawing.Printing.DXPaperKind.A4;

            DevExpress.XtraReports.UI.DetailBand detail = (report.FindControl("Detail2", false) as DevExpress.XtraReports.UI.DetailBand);
            if (detail != null)
            {
                // The detail band is made 50 units taller than the drawing height.
                // CreateOfferDocumentPrintOut gives each layer the same drawing height, so the
                // band fits the drawing with room to spare. For example, a height of 700 gives a
                // band of 750.
                detail.HeightF = sectionsToPrint.AssemblyDrawingPrintoutHeight() + 50;
            }

            report.DataSource = dataTree;

            DevExpress.XtraReports.UI.XRPictureBox xrPictureBox = report.FindControl("xrPicCompanyLogo", false) as DevExpress.XtraReports.UI.XRPictureBox;
            if (xrPictureBox != null)
            {
                // Logo bytes are read with Image.FromStream here. The other builders wrap a Bitmap
                // in an ImageSource.
                if (logo != null)
                {
                    MemoryStream stream = new MemoryStream(logo);
                    xrPictureBox.Image = System.Drawing.Image.FromStream(stream);
                    stream.Dispose();
                }
                else
                {
                    xrPictureBox.ImageUrl = companyLogoUrl;
                }
            }

            // Without sheets, the drawing picture is rebound to each layer's
            // OutlineDrawingWOSheets image, and the material specification label and the Detail3
            // band are hidden. Existing bindings are cleared first so that only the new binding
            // supplies the image.
            if (!options.PrintSheets)
            {
                DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1 = report.FindControl("xrPictureBox1", false) as DevExpress.XtraReports.UI.XRPictureBox;
                if (xrPictureBox1 != null)
                {
                    xrPictureBox1.DataBindings.Clear();
                    xrPictureBox1.DataBindings.Add(new DevExpress.XtraReports.UI.XRBinding("Image",
                        dataTree, "DmdObjects.DmdOutlines.DmdLayers.OutlineDrawingWOSheets"));
                }

                DevExpress.XtraReports.UI.XRLabel xrMaterialSpec = report.FindControl("xrMaterialSpec", false) as DevExpress.XtraReports.UI.XRLabel;
                if (xrMaterialSpec != null)
                {
                    xrMaterialSpec.Visible = false;
                }

                DevExpress.XtraReports.UI.DetailBand detail1 = (report.FindControl("Detail3", false) as DevExpress.XtraReports.UI.DetailBand);
                if (detail1 != null)
                {
                    detail1.Visible = false;
                }
            }

            report.CreateDocument();

            return report;
        }

        /// <summary>
        /// Builds the accessories specification pages with translated resources and the company
        /// logo. No company layout file is read here.
        /// </summary>
        private static DevExpress.XtraReports.UI.XtraReport CreateAccessoriesSpec(int companyID, object dataTree, string companyLogoUrl, byte[] companyLogo)
        {
            XtraDrariRoAccessories report = new XtraDrariRoAccessories();
            report.DataSource = dataTree;
            report.TranslateResources();
            report.DataSource = dataTree;
            DevExpress.XtraReports.UI.XRPictureBox xrPictureBox = report.FindControl("xrPicCompanyLogo", false) as DevExpress.XtraReports.UI.XRPictureBox;
            if (xrPictureBox != null)
            {
                if (companyLogo != null)
                {
                    MemoryStream stream = new MemoryStream(companyLogo);
                    xrPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(new System.Drawing.Bitmap(stream));
                    stream.Dispose();
                }
                else
                {
                    xrPictureBox.ImageUrl = companyLogoUrl;
                }
            }

            report.CreateDocument();

            return report;
        }

        /// <summary>
        /// Builds the cutting list pages. It can use a company xtraDrariRoOfferSpec layout, which
        /// is loaded before translation and data binding so those act on the loaded controls.
        /// </summary>
        private static DevExpress.XtraReports.UI.XtraReport CreateCustomizeSpec(int companyID, object dataTree,
            string companyLogoUrl, byte[] companyLogo, string id = "", string companyPath = "")
        {
            xtraDrariRoOfferSpec report = null;
            report = new xtraDrariRoOfferSpec();

            LoadXtraReportCustomizedLayout(report, id, "xtraDrariRoOfferSpec", companyPath);
            report.TranslateResources();
            report.DataSource = dataTree;

            DevExpress.XtraReports.UI.XRPictureBox xrPictureBox = report.FindControl("xrPicCompanyLogo", false) as DevExpress.XtraReports.UI.XRPictureBox;
            if (xrPictureBox != null)
            {
                if (companyLogo != null)
                {
                    MemoryStream stream = new MemoryStream(companyLogo);
                    xrPictureBox.ImageSource = new DevExpress.XtraPrinting.Drawing.ImageSource(new System.Drawing.Bitmap(stream));
                    stream.Dispose();
                }
                else
                {
                    xrPictureBox.ImageUrl = companyLogoUrl;
                }
            }

            report.CreateDocument();

            return report;
        }

        /// <summary>
        /// Company settings are read from the dictionary. A missing key gives an empty string or
        /// false. For example, the watermark is on only when WATERMARK-ON-OFFER is exactly "1"; a
        /// value such as "true" leaves it off. The sales representative flag works the same way.
        /// </summary>
        public static DevExpress.XtraReports.UI.XtraReport CreateOfferDocumentPrintOut(DmdDocument document, int offerVariantNumber, string vatID, int companyID,
        bool IsOpenVersion, PrintSections sectionsToPrint, PrintOptions options, PrintVersion version, Dictionary<string, string> companyPrintingParams,
            byte[] logo, string columnsSettings = "", string id = "", string companyPath = "")
        {
            bool watermarkOnOffer = companyPrintingParams.ContainsKey("WATERMARK-ON-OFFER") && companyPrintingParams["WATERMARK-ON-OFFER"]=="1" ? true : false;
            string companyName = companyPrintingParams.ContainsKey("COMPANY-NAME") ? companyPrintingParams["COMPANY-NAME"] : string.Empty;
            string offerFooter = companyPrintingParams.ContainsKey("OFFER-FOOTER") ? companyPrintingParams["OFFER-FOOTER"] : string.Empty;
            string advertisement = companyPrintingParams.ContainsKey("PRINT-OFFER-ADVERTISEMENT") ? companyPrintingParams["PRINT-OFFER-ADVERTISEMENT"] : string.Empty;
            string qrProductsCatalog = companyPrintingParams.ContainsKey("QR-PRODUCTS-CATALOG") ? companyPrintingParams["QR-PRODUCTS-CATALOG"] : string.Empty;
            string qrAccessoriesCatalog = companyPrintingParams.ContainsKey("QR-ACCESSORIES-CATALOG") ? companyPrintingParams["QR-ACCESSORIES-CATALOG"] : string.Empty;
            string qrAssemblyManual = companyPrintingParams.ContainsKey("QR-ASSEMBLY-MANUAL") ? companyPrintingParams["QR-ASSEMBLY-MANUAL"] : string.Empty;
            var isSalesRepresentative = companyPrintingParams.ContainsKey("SALESREPRESENTATIVE-VS-PERFORMER") ? companyPrintingParams["SALESREPRESENTATIVE-VS-PERFORMER"] == "1" : false;
            

            DevExpress.XtraReports.UI.XtraReport all = new DevExpress.XtraReports.UI.XtraReport();

            // A null document returns the empty container, which has no pages.
            if (document == null)
            {
                return all;
            }

            string companyLogoUrl = string.Empty;

            // The logo URL is built only when no logo bytes are supplied. When bytes are given it
            // stays empty, and every builder uses the bytes instead.
            if (logo == null)
            {
                companyLogoUrl = string.Format("~\\App_Data\\FilesRepository\\{0}_{1}\\Company\\logo.png", vatID, companyID);
            }

            List<ps_PrnDrariRoOfferHeader_Result> dataTree = DemandCalcLib.Helpers.DmdConverters.DrariRoDataFromObj(document, offerVariantNumber, version);
            // Only the first header row gets the footer text and the flags. The VAT section is
            // turned on only for PrintVersion.acceptor. Every layer of every outline gets the same
            // drawing size as the drawings section, so the images match the band height set in
            // CreateCustomizedDrawings.
            if (dataTree.Count > 0)
            {
                var head = dataTree.FirstOrDefault();
                head.FooterText = offerFooter;
                head.IsVATSection = (version == PrintVersion.acceptor);
                head.IsSalesRepresentative = isSalesRepresentative;

                foreach (var obj in head.DmdObjects)
                {
                    var curr = obj.DmdLines.Max(m => m.CurrencyID);
                    foreach (var outline in obj.DmdOutlines)
                    {
                        foreach (var layer in outline.DmdLayers)
                        {
                            layer.DrawingWidth = sectionsToPrint.AssemblyDrawingPrintoutWidth();
                            layer.DrawingHeight = sectionsToPrint.AssemblyDrawingPrintoutHeight();
                        }
                    }
                }
            }

            MemoryStream stream = new MemoryStream();
            stream.Position = 0;

            var outlineData = dataTree.FirstOrDefault();

            // The 2D page is added only when that section is requested and the document's
            // IsRoofConnected is true. Sections are appended in a fixed order: 2D page, offer,
            // cutting list with accessories, then assembly drawings.
            if (sectionsToPrint.Drawing2dPrintSection && document.IsRoofConnected)
            {
                DevExpress.XtraReports.UI.XtraReport _2dpage = Create2DPage(companyID, dataTree, id, companyPath);      
                all.Pages.AddRange(_2dpage.Pages);
            }

            if (sectionsToPrint.OfferPrintSection)
            {
                DevExpress.XtraReports.UI.XtraReport report = CreateCustomizedDrariRoOffer(companyID, dataTree, companyLogoUrl,
                    version, logo, columnsSettings, advertisement, qrProductsCatalog,
                     qrAccessoriesCatalog, qrAssemblyManual, isSalesRepresentative, vatID, id, companyPath);
                all.Pages.AddRange(report.Pages);
            }

            if (sectionsToPrint.CuttingListPrintSection)
            {
                DevExpress.XtraReports.UI.XtraReport specPage = CreateCustomizeSpec(companyID, dataTree, companyLogoUrl, logo, id, companyPath);
                all.Pages.AddRange(specPage.Pages);

                // outlineData is null when dataTree is empty, and then no accessories page is added; the
                // accessories page is added only if some object has at least one accessory.
                int accCount = outlineData == null ? 0 : (outlineData.DmdObjects.Where(p => p.DmdAccessories != null && p.DmdAccessories.Count > 0)).Count();
                if (accCount > 0)
                {
                    DevExpress.XtraReports.UI.XtraReport accessoriesSpecPage = CreateAccessoriesSpec(companyID, dataTree, companyLogoUrl, logo);
                    all.Pages.AddRange(accessoriesSpecPage.Pages);
                }
            }

            if (sectionsToPrint.AssemblyDrawingPrintSection != PrintoutSectionSettings.none)
            {
                // In the open version, the real drawings are not rendered. A placeholder page with
                // the same paper rules is built instead: it has two centred header labels, the
                // assembly drawings title and a red not-supported notice.
                if (!IsOpenVersion)
                {
                    DevExpress.XtraReports.UI.XtraReport details = CreateCustomizedDrawings(companyID, dataTree, companyLogoUrl, options, sectionsToPrint, logo, id);
                    all.Pages.AddRange(details.Pages);
                }
                else
                {
                    DevExpress.XtraReports.UI.XtraReport details = new DevExpress.XtraReports.UI.XtraReport();
                    details.Landscape = (sectionsToPrint.AssemblyDrawingPrintSection == PrintoutSectionSettings.print3DAndSheetsLandscape
                    || sectionsToPrint.AssemblyDrawingPrintSection == PrintoutSectionSettings.print3DLandscape) ? true : false;
                    details.PaperKind = (sectionsToPrint.AssemblyDrawingPrintSection == PrintoutSectionSettings.print3DAndSheetsLandscape) ? DevExpress.Drawing.Printing.DXPaperKind.A3 : DevExpress.Drawing.Printing.DXPaperKind.A4;
                    details.Bands.Add(new DevExpress.XtraReports.UI.ReportHeaderBand());
                    details.Bands[DevExpress.XtraReports.UI.BandKind.ReportHeader].Controls.Add(new DevExpress.XtraReports.UI.XRLabel() { LeftF = 700, WidthF = 800, TopF = 10, TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter, Text = FENRANIA.Localization.DataTranslation.OF_ASSEMBLYDRAWINGS });
                    details.Bands[DevExpress.XtraReports.UI.BandKind.ReportHeader].Controls.Add(new DevExpress.XtraReports.UI.XRLabel() { LeftF = 700, WidthF = 800, TopF = 40, TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter, Text = FENRANIA.Localization.DataTranslation.NOTSUPPORTEDINOPEN, ForeColor = System.Drawing.Color.Red });
                    details.CreateDocument();
                    all.Pages.AddRange(details.Pages);
                }
            }

            // Continuous numbering makes page numbers run across all the merged sections rather
            // than restarting in each one.
            all.PrintingSystem.ContinuousPageNumbering = true;

            // The watermark text is cleared first, so the container has no watermark unless the
            // company setting turns it on. When it is on, the text is the COMPANY-NAME value.
            all.PrintingSystem.Watermark.Text = "";
            if (watermarkOnOffer)
            {
                all.PrintingSystem.Watermark.Text = companyName;
                all.PrintingSystem.Watermark.ForeColor = System.Drawing.Color.DodgerBlue;
                all.PrintingSystem.Watermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
                all.PrintingSystem.Watermark.TextTransparency = 150;
                all.PrintingSystem.Watermark.ShowBehind = true;
                all.PrintingSystem.Watermark.Font = new System.Drawing.Font("Verdana", 40);
            }

            return all;
        }

        /// <summary>
        /// Reads the company settings from the user profile and passes them in the dictionary. The
        /// watermark flag is stored as "1" or "0" because that is how CreateOfferDocumentPrintOut
        /// checks it. No logo bytes, column settings, id or company path are passed, so the logo
        /// comes from the URL and no company layout file is loaded.
        /// </summary>
        public static byte[] GetOfferBuffer(DmdDocument document, int offerVariantNumber,  UserProfile profile,
           PrintSections sectionsToPrint, PrintOptions printOptions, PrintVersion printVersion)
        {
            Dictionary<string, string> printSettings = new Dictionary<string, string>();
            string watermarkText = string.Empty;
            bool watermark = profile.CompanyParameterByNameBool("WATERMARK-ON-OFFER");
            if (watermark)
            {
                // The watermark text is read only when the watermark flag is set; otherwise the
                // stored value is empty.
                watermarkText = profile.CompanyParameterByNameStr("WATERMARK-TEXT");
            }

            string offerFooter = profile.CompanyParameterByNameStr("OFFER-FOOTER");

            string advertisement = profile.CompanyParameterByNameStr("PRINT-OFFER-ADVERTISEMENT");
            string qrProductsCatalog = profile.CompanyParameterByNameStr("QR-PRODUCTS-CATALOG");
            string qrAccessoriesCatalog = profile.CompanyParameterByNameStr("QR-ACCESSORIES-CATALOG");
            string qrAssemblyManual = profile.CompanyParameterByNameStr("QR-ASSEMBLY-MANUAL");

            printSettings.Add("WATERMARK-ON-OFFER", watermark ? "1" : "0");
            printSettings.Add("WATERMARK-TEXT", watermarkText);
            printSettings.Add("OFFER-FOOTER", offerFooter);
            printSettings.Add("PRINT-OFFER-ADVERTISEMENT", advertisement);
            printSettings.Add("COMPANY-NAME", profile.CompanyName);
            printSettings.Add("QR-PRODUCTS-CATALOG", qrProductsCatalog);
            printSettings.Add("QR-ACCESSORIES-CATALOG", qrAccessoriesCatalog);
            printSettings.Add("QR-ASSEMBLY-MANUAL", qrAssemblyManual);
            printSettings.Add("SALESREPRESENTATIVE-VS-PERFORMER", profile.CompanyParameterByNameStr("SALESREPRESENTATIVE-VS-PERFORMER"));

            try
            {
                DevExpress.XtraReports.UI.XtraReport report = CreateOfferDocumentPrintOut(document, offerVariantNumber,
                    profile.VATID, profile.OwnCompanyID, profile.OpenUser,
            sectionsToPrint, printOptions, printVersion, printSettings, null);

                MemoryStream stream = new MemoryStream();
                // After the export, the stream position is at the end. It is reset to zero before
                // reading, so ReadBytes returns the whole PDF from the first byte.
                report.ExportToPdf(stream);
                BinaryReader reader = new BinaryReader(stream);
                stream.Position = 0;

                return reader.ReadBytes((int)stream.Length);
            }
            catch (Exception) //error
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the full offer in the language given by langID. The watermark is off, the footer
        /// and advertisement are empty, and the QR links come from the profile.
        /// SALESREPRESENTATIVE-VS-PERFORMER is not added, so the sales representative flag is
        /// false. The id and companyPath are passed on so company layout files can be used.
        /// </summary>
        public static byte[] GetOfferFullBuffer(DmdDocument document, int offerVariantNumber, string vatID, int companyID,
        bool IsOpenVersion, PrintSections sectionsToPrint, PrintOptions printOptions, PrintVersion printVersion,
            string langID, bool printWatermark, string companyName, UserProfile profile, string id, string companyPath)
        {
            // The current culture is saved so the finally block can put it back, whether the build
            // succeeds, fails, or throws.
            CultureInfo culture = FENRANIA.Localization.DataTranslation.Culture;
            try
            {
                string qrProductsCatalog = profile.CompanyParameterByNameStr("QR-PRODUCTS-CATALOG");
                string qrAccessoriesCatalog = profile.CompanyParameterByNameStr("QR-ACCESSORIES-CATALOG");
                string qrAssemblyManual = profile.CompanyParameterByNameStr("QR-ASSEMBLY-MANUAL");

                Dictionary<string, string> printSettings = new Dictionary<string, string>();
                printSettings.Add("WATERMARK-ON-OFFER", "0");
                printSettings.Add("WATERMARK-TEXT", string.Empty);
                printSettings.Add("OFFER-FOOTER", string.Empty);
                printSettings.Add("PRINT-OFFER-ADVERTISEMENT", string.Empty);

                printSettings.Add("COMPANY-NAME", companyName);
                printSettings.Add("QR-PRODUCTS-CATALOG", qrProductsCatalog);
                printSettings.Add("QR-ACCESSORIES-CATALOG", qrAccessoriesCatalog);
                printSettings.Add("QR-ASSEMBLY-MANUAL", qrAssemblyManual);
                // The culture is set on this thread before the report is built and is put back
                // when the offer is done, so no other offer prints in this language.
                FENRANIA.Localization.DataTranslation.Culture = new CultureInfo(langID);

                // Null logo bytes mean the logo is loaded from the URL built from vatID and
                // companyID.
                DevExpress.XtraReports.UI.XtraReport report = CreateOfferDocumentPrintOut(document, offerVariantNumber, vatID, companyID, IsOpenVersion,
                    sectionsToPrint, printOptions, printVersion, printSettings, null, string.Empty, id, companyPath);

                MemoryStream stream = new MemoryStream();
                report.ExportToPdf(stream);
                BinaryReader reader = new BinaryReader(stream);
                stream.Position = 0;

                return reader.ReadBytes((int)stream.Length);
            }
            catch (Exception) //error
            {
                return null;
            }
            finally
            {
                // Runs even when an exception was caught. This includes an unknown langID, which
                // makes the CultureInfo constructor throw inside the try, so the method returns
                // null.
                FENRANIA.Localization.DataTranslation.Culture = culture;
            }
        }

        /// <summary>
        /// Builds the simple offer for the given id and language, and returns it as PDF bytes, or
        /// null if anything throws. The shared culture is changed for the build and restored in
        /// finally.
        /// </summary>
        public static byte[] GetOfferSimpleBuffer(DmdDocument document, int offerVariantNumber, string vatID, int companyID,
        bool IsOpenVersion, PrintSections sectionsToPrint, PrintOptions printOptions, PrintVersion printVersion,
            string langID, bool printWatermark, string companyName, string id)
        {
            CultureInfo culture = FENRANIA.Localization.DataTranslation.Culture;
            try
            {
                // The culture is set before the builder runs, because the report's
                // TranslateResources and the other translated strings are read while the report is
                // built.
                FENRANIA.Localization.DataTranslation.Culture = new CultureInfo(langID);
                DevExpress.XtraReports.UI.XtraReport report = CreateOfferSimpleDocumentPrintOut(document, offerVariantNumber, vatID, companyID, IsOpenVersion,
                    sectionsToPrint, printOptions, printVersion, printWatermark, companyName, langID, id);

                MemoryStream stream = new MemoryStream();
                report.ExportToPdf(stream);
                BinaryReader reader = new BinaryReader(stream);
                stream.Position = 0;

                return reader.ReadBytes((int)stream.Length);
            }
            catch (Exception) //error
            {
                return null;
            }
            finally
            {
                // Restores the culture saved before the try, so later callers of DataTranslation
                // see the culture they had before this call.
                FENRANIA.Localization.DataTranslation.Culture = culture;
            }
        }
    }
}
