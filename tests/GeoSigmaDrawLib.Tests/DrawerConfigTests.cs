/*
 * Round-trips settings through the real DrawerConfig.xml in the application directory: the test
 * reads a value, changes it, adds a node, saves, and checks everything again through a freshly
 * loaded instance. The file must already exist with SelectRange/Extension set to 100, and its
 * original text is written back afterwards.
 */
using System.IO;
using GeoSigma.SigmaDrawerUtil;
using Xunit;

namespace GeoSigmaDrawLib.Tests
{
    public class DrawerConfigTests
    {
        [Fact]
        public void SavedSettingsAreReadBack()
        {
            string file = Path.Combine(DrawerConfig.StartupPath, "DrawerConfig.xml");
            // ReadAllText throws if the file is missing, so the test needs it to be present.
            string saved = File.ReadAllText(file);
            try
            {
                var config = new DrawerConfig();
                Assert.Equal(100.0, config.FindConfigValue<double>("SelectRange", "Extension", 0));
                Assert.True(config.SetConfigValue("SelectRange", "Extension", 75));
                Assert.False(config.SetConfigValue("NoSuchNode", "Item", 1));
                var node = new ConfigNode("Extra", "附加", true);
                node.AddItem(new CustomProperty("Name", null, "名称", "图层A", typeof(string)));
                config.AddNode(node);
                config.Save();

                var reloaded = new DrawerConfig();
                // The int 75 was written as the text "75" and is converted back to int on read.
                Assert.Equal(75, reloaded.FindConfigValue("SelectRange", "Extension", 0));
                Assert.Equal("图层A", reloaded.FindConfigValue("Extra", "Name", ""));
                Assert.Equal("default", reloaded.FindConfigValue("Extra", "Missing", "default"));
            }
            finally
            {
                // Restoring the saved text undoes Save even when an assertion fails.
                File.WriteAllText(file, saved);
            }
        }
    }
}
