using System;
using System.Linq;
using System.Windows.Forms;
using Perception.Sheets.STLVerification;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace STLVerification.Tests
{
    public class JobTests
    {
        [Fact]
        public void Pages13()
        {
            H.Sheet((sheet, program) =>
            {
                ToolStripItem[] tools = sheet.GetDynamicToolBar();
                Assert.Equal(13, tools.Length);
                var pages = H.Get<BaseEntry[]>(sheet, "m_Entry_Forms");
                Assert.All(pages, p => Assert.NotNull(p));
                foreach (ToolStripItem t in tools)
                {
                    t.PerformClick();
                    Application.DoEvents();
                    Assert.Single(pages, p => p.Selected);
                    Assert.True(pages[(int)t.Tag].Selected);
                }
                var menu = H.Get<Button[]>(sheet, "m_aMenuButtons");
                menu[6].PerformClick();
                Assert.True(pages[6].Selected);
                Assert.Contains(sheet.GetDynamicMenu(), i => i.Text == "&About");
            });
        }
    }
}
