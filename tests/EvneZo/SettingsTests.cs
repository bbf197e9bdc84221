/*
 * What the print job rests on besides printing: each order's target, the template XML, the stored
 * settings' server forms, and the settings read and written per target and level through the
 * stand-in session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using CIA_CSS;
using EvneZo;
using EvneZo.Parameters;
using EvneZo.Parameters.VC;
using EvneZo.Printing;
using EvneZo.Printing.VC;
using EvneZo.Templates;
using Xunit;

namespace Tests.EvneZo
{
    /// <summary>
    /// Pure tests of detectors, serializers and equality, plus one test against the session that
    /// reads and writes parameters by level and target.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// The four cases: an Rx number with DEA 2N is a CII prescription; DEA 4 is a normal
        /// prescription; an empty RxNum counts as no Rx number and, with DEA 2, gives a CII order
        /// for signature; a missing RxNum with DEA 6 gives a normal order for signature.
        /// </summary>
        [Theory]
        [InlineData("<Order><RxNum>500102</RxNum><DEA>2N</DEA></Order>", Target.CiiPrescription)]
        [InlineData("<Order><RxNum>500101</RxNum><DEA>4</DEA></Order>", Target.NrmPrescription)]
        [InlineData("<Order><RxNum></RxNum><DEA>2</DEA></Order>", Target.CiiOrderForSignature)]
        [InlineData("<Order><DEA>6</DEA></Order>", Target.NrmOrderForSignature)]
        public void TargetDetection_TellsPrescriptionsFromOrdersForSignatureAndCiiFromTheRest(string order, Target target)
        {
            var document = new XmlDocument();
            document.LoadXml(order);
            // The no-Rx-number detector is listed before the default one, so orders without an Rx
            // number are judged by it first.
            var detector = new CompositePrintableTargetAutoDetector(new IPrintableTargetAutoDetector[]
                { new NoRxNumPrintableTargetAutoDetector(), new DefaultPrintableTargetAutoDetector() });

            Assert.Equal(target, detector.Detect(new XmlNodePrintable(document.DocumentElement, "Drug")));
        }

        [Fact]
        public void TemplateXmlSerializer_RoundTripsATemplate_WithOrWithoutAFont()
        {
            var serializer = new TemplateXmlSerializer(new TemplateToTemplateDtoMapper(), new TemplateDtoToTemplateMapper());
            // The margins are all different, so a field swapped in the serializer cannot still
            // pass.
            var template = new Template { PageWidth = 8.5f, PageHeight = 5.5f, LeftMargin = 1.25f, RightMargin = 1, TopMargin = 0.5f, BottomMargin = 0.75f };
            template.UpdateFont("Courier New", 11);
            template.AddItemConfiguration(new FieldConfiguration("RxNum") { Label = "Rx #: ", Line = 1, Column = 1 });
            template.AddItemConfiguration(new FieldConfiguration("FreeText(Void)") { Label = "VOID AFTER 7 DAYS", Line = 12, Column = 40 });

            // Serializes to XML and reads it back through both DTO mappers.
            var copy = serializer.Deserialize(serializer.Serialize(template));

            // Object arrays compare element by element with Equals, so the floats must be written
            // as floats. An int 1 would not equal the boxed 1f.
            Assert.Equal(new object[] { "Courier New", 11f, 8.5f, 5.5f, 1.25f, 1f, 0.5f, 0.75f },
                new object[] { copy.FontFamily, copy.FontEmSize, copy.PageWidth, copy.PageHeight, copy.LeftMargin, copy.RightMargin, copy.TopMargin, copy.BottomMargin });
            // Field configurations compare by value, which includes the free-text field with its
            // label.
            Assert.Equal(template.Items, copy.Items);
            // A template without a font reads back with a null family and size 0, and DeepCopy
            // keeps the null family.
            var noFont = serializer.Deserialize(serializer.Serialize(new Template()));
            Assert.Null(noFont.FontFamily);
            Assert.Equal(0, noFont.FontEmSize);
            Assert.Null(noFont.DeepCopy().FontFamily);
        }

        [Fact]
        public void EqualTemplateEntriesFieldsAndEntities_AreOneInAHashSet()
        {
            // Both entries have the name "RX" but different targets, and the set holds one: their
            // equality does not depend on the target.
            Assert.Single(new HashSet<TemplateEntry> { TemplateEntry.CreateExisting("RX", Target.NrmPrescription, "RX"), TemplateEntry.CreateExisting("RX", Target.CiiPrescription, "RX") });
            var field = new FieldConfiguration("RxNum") { Label = "Rx #: ", Line = 1, Column = 1 };
            // Copy makes an equal field with the same hash, so the set keeps one.
            Assert.Single(new HashSet<FieldConfiguration> { field, field.Copy() });
            // Entities with the same id are equal even when one has a name and the other has none.
            Assert.Single(new HashSet<ParameterEntity> { new ParameterEntity("13", "MEDICINE CLINIC"), new ParameterEntity("13", null) });
        }

        /// <summary>
        /// Only "1" and "0" are read; "YES" gives null. Writing turns both false and null into "0".
        /// </summary>
        [Theory]
        [InlineData("1", true, "1")]
        [InlineData("0", false, "0")]
        [InlineData("YES", null, "0")]
        public void PrintPromptParameterSerializer_ReadsOneAndZero_AndWritesOnlyTrueAsOne(string stored, bool? prompt, string written)
        {
            var serializer = new PrintPromptParameterSerializer();

            Assert.Equal(prompt, serializer.Deserialize(stored).Prompt);
            Assert.Equal(written, serializer.Serialize(new PrintPromptParameter { Prompt = prompt }));
        }

        [Fact]
        public void PrinterParameterSerializer_ReadsIdAndName_AndWritesTheNameOrNothing()
        {
            // The same serializer type is used with DefaultPrinterParameter in the settings test
            // below.
            var serializer = new PrinterParameterSerializer<DefaultPrinterParameter>();

            // The stored form is "id^name". A value without "^" gives an empty name, and an empty
            // value gives no printer at all.
            Assert.Equal(new Printer("12", "Lab Laser"), serializer.Deserialize("12^Lab Laser").Printer);
            Assert.Equal(new Printer("12", ""), serializer.Deserialize("12").Printer);
            Assert.Null(serializer.Deserialize("").Printer);
            // Only the name is written, not the id. A parameter with no printer writes null.
            Assert.Equal("Lab Laser", serializer.Serialize(new DefaultPrinterParameter { Printer = new Printer("12", "Lab Laser") }));
            Assert.Null(serializer.Serialize(new DefaultPrinterParameter()));
        }

        /// <summary>
        /// The match is case-sensitive: "MULTIPAGE" counts but "multipage" does not.
        /// </summary>
        [Theory]
        [InlineData("1", true)]
        [InlineData("MULTIPAGE", true)]
        [InlineData("multipage", false)]
        public void MultiplePerPageParameterSerializer_ReadsOneOrMultipageAsTrue(string stored, bool multiplePerPage)
        {
            Assert.Equal(multiplePerPage, new MultiplePerPageParameterSerializer().Deserialize(stored).MultiplePerPage);
        }

        [Fact]
        public void StoredSettings_AreRoutedPerTarget_AndTheMostSpecificLevelWins()
        {
            using (new RecordsFile())
            {
                var session = new CSS_Server().Session;
                // Each target maps to its own parameter name. Targets missing from the dictionary,
                // such as NrmReceipt, have no repository.
                var templates = new CompositeParameterSettingRepository<DefaultTemplateEntryParameter, Target>(
                    new Dictionary<Target, IParameterSettingRepository<DefaultTemplateEntryParameter>>
                    {
                        { Target.NrmPrescription, new ParameterSettingRepository<DefaultTemplateEntryParameter>(session, "BEHORXF DEFAULT TEMPLATE NRMPRESCRIPTION", new DefaultTemplateEntryParameterSerializer()) },
                        { Target.CiiPrescription, new ParameterSettingRepository<DefaultTemplateEntryParameter>(session, "BEHORXF DEFAULT TEMPLATE CIIPRESCRIPTION", new DefaultTemplateEntryParameterSerializer()) },
                    });
                // This repository takes one parameter name for every target and uses the mapper to
                // turn the target into an instance.
                var printers = new ParameterSettingRepository<DefaultPrinterParameter, Target>(session, "BEHORXF DEFAULT PRINTER",
                    new PrinterParameterSerializer<DefaultPrinterParameter>(), new TargetToDefaultPrinterInstanceMapper());

                // Stores a user-level value over the seeded system one.
                templates.Set(ParameterLevel.CurrentUser, Target.NrmPrescription, new DefaultTemplateEntryParameter { TemplateName = "MINE" });

                // Level All returns the most specific stored value, so the user's "MINE" wins.
                // Asking for System returns the seeded name underneath.
                Assert.Equal("MINE", templates.Get(ParameterLevel.All, Target.NrmPrescription).TemplateName);
                Assert.Equal("RX NON-C STANDARD", templates.Get(ParameterLevel.System, Target.NrmPrescription).TemplateName);
                Assert.Equal("RX CII STANDARD", templates.Get(ParameterLevel.All, Target.CiiPrescription).TemplateName);
                // An unmapped target gives null on Get but throws ArgumentException on Set.
                Assert.Null(templates.Get(ParameterLevel.All, Target.NrmReceipt));
                Assert.Throws<ArgumentException>(() => templates.Set(ParameterLevel.System, Target.NrmReceipt, new DefaultTemplateEntryParameter()));
                // The seeded default printer for NRM prescriptions is "PDF". Orders for signature
                // have none, so Printer is null.
                Assert.Equal(new Printer("PDF", "PDF"), printers.Get(ParameterLevel.All, Target.NrmPrescription).Printer);
                Assert.Null(printers.Get(ParameterLevel.All, Target.NrmOrderForSignature).Printer);
            }
        }
    }
}
