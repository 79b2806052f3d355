using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using JobManager.CmdTools.ResultClassification;
using VALSALOR.PlmJobManager.CBConfig_Settings;
using VALSALOR.PlmJobManager.CheckBox;
using Xunit;

namespace JobManager.Tests
{
    /// <summary>
    /// L1 (CheckBox result data), L2 (result classification), CB4 (manager config class) and the
    /// rules they rest on: the invalid-byte retry of a CheckBox read and the classification bands.
    /// </summary>
    public class CheckBoxDataTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "CheckBoxDataTests_" + Guid.NewGuid().ToString("N"));
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public CheckBoxDataTests()
        {
            Directory.CreateDirectory(dir);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            Directory.Delete(dir, true);
        }

        private string TemplateFile()
        {
            string file = Path.Combine(dir, "cb_template.xml");
            new Data_cls().WriteToTemplateXMLFile(file);
            return file;
        }

        // L1: template -> read -> write -> read, in code page 28591, and the text dump.
        [Fact]
        public void Data_TemplateReadWriteAndTextDump()
        {
            string template = TemplateFile();
            // "Î" of the template texts is one byte (0xCE) in ISO-8859-1.
            Assert.Contains((byte)0xCE, File.ReadAllBytes(template));

            Data_cls data = new Data_cls();
            data.ReadFromXMLFile(template);
            Assert.NotNull(data.Data);
            Assert.Null(data.ExecutingReturn.Ex);
            Assert.Equal("AttributeValue02", data.Data.CheckBoxData.PartHeader.Attributes[1].Value);
            Assert.Equal(4, data.Data.CheckBoxData.Entities.Count);

            string copy = Path.Combine(dir, "cb_copy.xml");
            data.WriteToXMLFile(copy);
            Data_cls back = new Data_cls();
            back.ReadFromXMLFile(copy);

            string dump = back.DataAsString();
            Assert.Equal(data.DataAsString(), dump);
            Assert.Contains("ProgramData:", dump);
            Assert.Contains("##ExampleData_of_ComponentFile02", dump);
            Assert.Contains("OutOfDateStatus:4", dump);
        }

        // The retry: a byte below 32 (other than CR/LF) makes the first parse fail; the second
        // parse reads a copy with '~' in its place and flags a warning.
        [Fact]
        public void Data_InvalidByte_IsReplacedAndReadWithWarning()
        {
            string file = TemplateFile();
            byte[] bytes = File.ReadAllBytes(file);
            byte[] key = System.Text.Encoding.GetEncoding(28591).GetBytes("AttributeValue01");
            int pos = IndexOf(bytes, key);
            bytes[pos + key.Length - 1] = 0x01;
            File.WriteAllBytes(file, bytes);

            Data_cls data = new Data_cls();
            data.ReadFromXMLFile(file);

            Assert.NotNull(data.Data);
            Assert.True(data.ExecutingReturn.ResultHasWarning);
            Assert.Equal("AttributeValue0~", data.Data.CheckBoxData.PartHeader.Attributes[0].Value);
        }

        [Fact]
        public void Data_MissingFile_NoRetry_ReturnsError()
        {
            Data_cls data = new Data_cls();
            data.ReadFromXMLFile(Path.Combine(dir, "missing.xml"));

            Assert.Null(data.Data);
            Assert.NotNull(data.ExecutingReturn.Ex);
            Assert.False(data.ExecutingReturn.ResultHasWarning);
        }

        private static int IndexOf(byte[] bytes, byte[] key)
        {
            for (int i = 0; i <= bytes.Length - key.Length; i++)
            {
                if (bytes.Skip(i).Take(key.Length).SequenceEqual(key)) { return i; }
            }
            throw new InvalidOperationException("key not found");
        }

        // L2: template, write, read, and both lookups with placeholders.
        [Fact]
        public void ResultClassification_TemplateWriteReadAndLookups()
        {
            string file = Path.Combine(dir, "ResultClassification.xml");
            new ResultClassificationEngine_cls().WriteXmlTemplate(file);

            ResultClassificationEngine_cls engine = new ResultClassificationEngine_cls(file);
            List<ResultClassiRule_cls> rules = engine.ResultClassi_Obj.ResultClassiRules_Obj;
            Assert.Equal(2, rules.Count);
            Assert.Equal("100", ResultClassificationEngine_cls.StringMatch(rules, "Part F.NOT FOUND: a.prt").ResultCode);
            Assert.Equal("110", ResultClassificationEngine_cls.StringMatch(rules, "an exeption happend").ResultCode);
            ResultClassiRule_cls none = ResultClassificationEngine_cls.StringMatch(rules, "all fine");
            Assert.Equal("-1", none.ResultCode);
            Assert.Equal(ResultStatus_enum.UNK, none.ResultStatus);

            Environment.SetEnvironmentVariable("CB_TEST_SITE", "SiteA");
            // Rules without bounds match every value, so the range rule goes first.
            rules.Insert(0, new ResultClassiRule_cls
            {
                Name = "Range", Key = "K1", Description = "#Value# in #Num.Min#-#Num.Max#",
                ConditionNumber_Min = 1.5, ConditionNumber_MaxDoub = 2.5, ResultCode = "7",
                ResultMsg = "#Key#/#Name# #Value# %CB_TEST_SITE%", ResultMsgExtData = "#Description#",
                ResultStatus = ResultStatus_enum.WRN, ResultHasWaring = true
            });
            engine.WriteXml(file);

            ResultClassificationEngine_cls reread = new ResultClassificationEngine_cls(file);
            ResultClassiRule_cls found = ResultClassificationEngine_cls.ValueInDeltaRange(reread.ResultClassi_Obj.ResultClassiRules_Obj, 2);
            Assert.Equal("7", found.ResultCode);
            Assert.Equal(ResultStatus_enum.WRN, found.ResultStatus);
            Assert.True(found.ResultHasWaring);
            Assert.Equal("K1/Range 2.000000 SiteA", found.ResultMsg);
            // Description is filled after the messages: #Description# brings in its raw text, of
            // which only the placeholders handled after #Description# get filled.
            Assert.Equal("#Value# in 1.5-2.5", found.ResultMsgExtData);
            Assert.Equal("2.000000 in 1.5-2.5", found.Description);
            // The rule set itself keeps its placeholders.
            Assert.Equal("#Key#/#Name# #Value# %CB_TEST_SITE%", reread.ResultClassi_Obj.ResultClassiRules_Obj[0].ResultMsg);
        }

        // The standard bands of the CheckBox settings, after a round trip through the settings XML:
        // both bounds inclusive, the first matching rule wins at a shared bound, VolDev has no band
        // below 0 while the others are open downwards.
        [Theory]
        [InlineData("VolDev", 0.0, ResultStatus_enum.OK)]
        [InlineData("VolDev", 0.00005, ResultStatus_enum.OK)]
        [InlineData("VolDev", 0.00007, ResultStatus_enum.WRN)]
        [InlineData("VolDev", 0.0001, ResultStatus_enum.WRN)]
        [InlineData("VolDev", 0.00011, ResultStatus_enum.ERR)]
        [InlineData("VolDev", -0.00001, ResultStatus_enum.UNK)]
        [InlineData("COfGrav", -1.0, ResultStatus_enum.OK)]
        [InlineData("MOfIn", 0.05, ResultStatus_enum.OK)]
        public void ResultClassification_SettingsBands(string key, double value, ResultStatus_enum expected)
        {
            Settings_cls settings = new Settings_cls();
            settings.CheckStandards();
            string file = Path.Combine(dir, "CheckBoxSettings.xml");
            using (StreamWriter w = new StreamWriter(file))
            {
                new System.Xml.Serialization.XmlSerializer(typeof(Settings_cls)).Serialize(w, settings);
            }
            using (StreamReader r = new StreamReader(file))
            {
                settings = (Settings_cls)new System.Xml.Serialization.XmlSerializer(typeof(Settings_cls)).Deserialize(r);
            }

            List<ResultClassiRule_cls> rules = key == "VolDev" ? settings.VolumeDeviation_ResultClassiRules
                : key == "COfGrav" ? settings.CentreOfGravity_ResultClassiRules
                : settings.MomentOfInertia_ResultClassiRules;
            Assert.Equal(3, rules.Count);

            ResultClassiRule_cls found = ResultClassificationEngine_cls.ValueInDeltaRange(rules, value);
            Assert.Equal(expected, found.ResultStatus);
            Assert.Equal(expected == ResultStatus_enum.WRN, found.ResultHasWaring);
            if (expected != ResultStatus_enum.UNK)
            {
                Assert.Equal(key, found.Key);
                Assert.DoesNotContain("#", found.ResultMsgExtData);
            }
        }

        // CB4: new config with defaults, save, load into another object; a missing file keeps it.
        [Fact]
        public void CBConfig_NewSaveLoad()
        {
            CBConfig_Settings_cls config = new CBConfig_Settings_cls();
            config.SetSettingsToDefaultValues();
            config.CheckBoxSettingsXml = "CheckBoxSettings_Site.xml";
            config.CBImageGenRule = CBConfig_Settings_cls.ImageGenRuleEnum.Never;
            config.CBTifMergCopyToTifMergCollectionIfPPMgt = 200;
            string file = Path.Combine(dir, CBConfig_Settings_cls.CbConfigXmlFile_NE);
            config.WriteSettingsFile(file);

            CBConfig_Settings_cls loaded = new CBConfig_Settings_cls();
            loaded.LoadSettings(file, ref loaded);
            Assert.NotSame(config, loaded);
            Assert.Equal("CheckBoxSettings_Site.xml", loaded.CheckBoxSettingsXml);
            Assert.Equal(CBConfig_Settings_cls.ImageGenRuleEnum.Never, loaded.CBImageGenRule);
            Assert.Equal(200, loaded.CBTifMergCopyToTifMergCollectionIfPPMgt);
            Assert.Equal("default", loaded.CgmToTif_cmdProg);

            CBConfig_Settings_cls kept = loaded;
            loaded.LoadSettings(Path.Combine(dir, "none.xml"), ref kept);
            Assert.Same(loaded, kept);

            // A file that exists but can't be read also keeps the object.
            File.WriteAllText(file, "<CBConfig_Settings_cls>");
            using (new DialogCloser())
                loaded.LoadSettings(file, ref kept);
            Assert.Same(loaded, kept);
        }
    }
}
