using System.Linq;
using System.Reflection;
using CNXLicense;
using ExcelHost;
using Microsoft.Office.Tools.Ribbon;
using Xunit;

namespace ObmeVex.Tests
{
    public class AddInStartTests
    {
        private static RibbonGroup Group(Host host, string label)
        {
            return host.Ribbons.Single().Tabs.Single(t => t.Label == "CONNX").Groups.Single(g => g.Label == label);
        }

        [Fact]
        public void RibbonOffersTheDataPaneAfterExcel2007OnlyWithALicence()
        {
            Host host = Host.Start("14.0");
            Assert.Equal(new[] { "Use Existing Connection", "Create New Connection Wizard" }, Group(host, "Import External Data").Items.Select(i => i.Label));
            Assert.Equal(3, Group(host, "Procedures").Items.Count);
            RibbonGroup edit = Group(host, "Edit External Data");
            Assert.True(edit.Visible);
            Assert.False(edit.Items.Single().Enabled);

            RibbonBase ribbon = host.Ribbons.Single();
            // The licence object is only reachable through the ribbon's private field, so it is
            // read by reflection; renaming that field breaks this test.
            LicenseServerClass licence = (LicenseServerClass)ribbon.GetType().GetField("_LicenseServerObject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ribbon);
            Assert.False(licence.Released);
            Assert.True(host.Close());
            Assert.True(licence.Released);

            Host excel2007 = Host.Start("12.0");
            Assert.False(Group(excel2007, "Edit External Data").Visible);
            excel2007.Close();
        }
    }
}
