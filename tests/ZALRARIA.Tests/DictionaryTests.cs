/*
 * Checks the device catalogue IADeviceDictionary.xml under the common application-data folder.
 * IADevices writes it on first use, reads it afterwards, and replaces it when its
 * IADictionaryVersion differs from the library's assembly version. IADevice takes its description,
 * channel counts and analog range from the catalogue by model name. The first test rewrites the
 * file on disk between constructions to see which of these happened.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace ZALRARIA.Tests
{
    [Collection("Simulator")]
    public class DictionaryTests
    {
        private static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IntelligentAppliance");
        private static readonly string File1 = Path.Combine(Folder, "IADeviceDictionary.xml");

        [Fact]
        public void FirstUseWritesTheCatalogueThenReadsItAndSetsAnOutdatedOneAside()
        {
            // Deletes the catalogue and any set-aside copies, so the first construction must write
            // a fresh file and only one set-aside copy exists later.
            if (Directory.Exists(Folder))
            {
                foreach (string old in Directory.GetFiles(Folder, "IADeviceDictionary.xml*"))
                    File.Delete(old);
            }
            string version = typeof(IADevices).Assembly.GetName().Version.ToString();

            new IADevices();
            XDocument written = XDocument.Load(File1);
            // The fresh catalogue holds 43 models and carries the library's assembly version.
            Assert.Equal(43, written.Root.Elements("IADevice").Count());
            Assert.Equal(version, written.Root.Element("IADictionaryVersion").Value);

            // The next use reads the file rather than writing it again.
            written.Root.Element("IADevice").Attribute("Description").Value = "Edited";
            written.Save(File1);
            new IADevices();
            // The first IADevice element is IA_3116, so that model shows the edited description.
            Assert.Equal("Edited", new IADevice("IA_3116").Description);

            // An outdated dictionary is renamed with a timestamp and a fresh one written.
            written.Root.Element("IADictionaryVersion").Value = "0.0.0.1";
            written.Save(File1);
            new IADevices();
            // Apart from the catalogue itself, exactly one copy must match; it keeps the old
            // version, and the new file drops the edit.
            string setAside = Assert.Single(Directory.GetFiles(Folder, "IADeviceDictionary.xml.*"), f => f != File1);
            Assert.Matches(@"\.xml\.\d{14}$", setAside);
            Assert.Equal("0.0.0.1", XDocument.Load(setAside).Root.Element("IADictionaryVersion").Value);
            Assert.Equal(version, XDocument.Load(File1).Root.Element("IADictionaryVersion").Value);
            Assert.Equal("TCP/IP Relay Controller and Remote Digital Status monitor", new IADevice("IA_3116").Description);
            File.Delete(setAside);
        }

        [Fact]
        public void ModelTakesItsCapabilitiesFromTheDictionaryAndAnUnknownNameThrows()
        {
            // Constructing IADevices first puts the catalogue file in place before a model is
            // looked up.
            new IADevices();
            IADevice device = new IADevice("IA_3340");
            Assert.Equal("Dual Analog IN, Dual Digital IN, Dual Relay", device.Description);
            // The counts are in the order digital in, digital out, analog in, analog out; IA_3340
            // has no analog output and no counter.
            Assert.Equal(new[] { 2, 2, 2, 0 }, new[] { device.getDIChannelCount, device.getDOChannelCount, device.getAIChannelCount, device.getAOChannelCount });
            Assert.True(device.HasDigitalInput && device.HasDigitalOutput && device.HasAnalogInput);
            Assert.False(device.HasAnalogOutput || device.HasCounter);
            Assert.Equal(0f, device.getAIMinimum);
            Assert.Equal(5f, device.getAIMaximum);
            // Setting Name on a blank device loads the same capabilities as the naming constructor
            // does.
            IADevice named = new IADevice();
            named.Name = "IA_3340";
            Assert.Equal(2, named.getAIChannelCount);

            // A model name missing from the catalogue throws, with the dictionary-invalid code.
            IAException unknown = Assert.Throws<IAException>(() => new IADevice("IA_9999"));
            Assert.Equal(IAError.IA_ERROR_DEVICE_DICTIONARY_INVALID, unknown.Code);
        }

        [Fact]
        public void EveryErrorCodeHasAMessage()
        {
            IADevices devices = new IADevices();
            IADevice device = new IADevice("IA_3116");
            // Each IAError value must have a non-empty message, and the device and the list must
            // give the same text.
            foreach (IAError code in Enum.GetValues<IAError>())
            {
                Assert.False(string.IsNullOrEmpty(device.GetErrorMessage(code)), code.ToString());
                Assert.Equal(device.GetErrorMessage(code), devices.GetErrorMessage(code));
            }
        }
    }
}
