using System;
using System.Windows.Forms;

namespace MT2503
{
    unsafe public partial class Form1 : Form
    {
        private void DestroyForm()
        {
            if (components != null) components.Dispose();
        }
        private void btOpen_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void timerSerial_Tick(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void GpsOnOff() { throw new NotImplementedException(); }
        private void GpsActiveStatus() { throw new NotImplementedException(); }
        private void btRpsResetMode_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
        private void btTimeSync_Click(object sender, EventArgs e) { throw new NotImplementedException(); }
    }
}
