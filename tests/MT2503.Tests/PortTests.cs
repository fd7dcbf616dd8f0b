using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Advantech.Common;
using Xunit;

namespace MT2503.Tests
{
    public class PortTests
    {
        [Fact]
        public void FormListsThePortUnderSerial()
        {
            Ui.Run(() =>
            {
                using (Driver d = new Driver(new StandIn(), open: false))
                {
                    TreeNode serial = d.Get<TreeNode>("treeNodeSerialTop");
                    Assert.Equal("Serial", serial.Text);
                    Assert.Contains(d.Module.Link, serial.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(d.Module.Link, d.Get<TextBox[]>("tbArrayPortNumber")[d.Port].Text);
                }
            });
        }
    }
}
