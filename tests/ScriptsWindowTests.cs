/*
 * Tests the module's script window (Form3) against the simulated module. Registers are preset,
 * steps are edited through the window's controls, and the stored step is read back with
 * QUARIRIXClass.GetScript.
 */
using System;
using QUARIRIX;
using Xunit;
using static QUARIRIX.Tests.ModuleFixture;

namespace QUARIRIX.Tests
{
    // The module's scripts window.
    [Collection("module")]
    public class ScriptsWindowTests
    {
        [Fact]
        public void AStepIsWrittenAndReadBackAndAnEmptyTimeIsRefused()
        {
            // With these preset registers, the first step of the first script shows relay 1 and a
            // time of 5, displayed as 0.5 c, so times are kept in tenths of a second.
            Set("29 1", "30 5", "39 0", "40 0");
            Connect();
            Form3 form3 = Ui(() =>
            {
                Form3 form = new Form3();
                form.Show(Form1.SelfRef);
                return form;
            });
            WaitFor(() => form3.listBox1.Items.Count == 5 && (String)form3.listBox1.Items[0] == "1| 0000 0000 0001 |0.5 c");
            // comboBox1 index 1 selects the script whose preset first step is zero, and it is this
            // script that GetScript(1) reads below.
            Ui(() => form3.comboBox1.SelectedIndex = 1);
            WaitFor(() => (String)form3.listBox1.Items[0] == "1| 0000 0000 0000 |0.0 c");
            Ui(() =>
            {
                form3.listBox1.SelectedIndex = 0;
                form3.checkBox1.Checked = form3.checkBox2.Checked = true;
                form3.textBox1.Text = "1.5";
                form3.button1.PerformClick();
            });
            WaitFor(() => (String)form3.listBox1.Items[0] == "1| 0000 0000 0011 |1.5 c");

            Ui(() =>
            {
                form3.checkBox3.Checked = true;
                form3.textBox1.Text = "";
                form3.button1.PerformClick();
            });
            // An empty time turns the box red. The read-back below shows that the refused click
            // also left the relay mask unchanged at 0x0003 rather than adding checkBox3.
            WaitFor(() => form3.textBox1.BackColor == Interface.redColor);
            UInt16[] relay, time;
            Assert.Equal(0, QUARIRIXClass.GetScript(1, out relay, out time));
            Assert.Equal(0x0003, relay[0]);
            // 1.5 s entered in the window is stored as 15 tenths.
            Assert.Equal(15, time[0]);

            Ui(() => form3.Close());
            Disconnect();
        }
    }
}
