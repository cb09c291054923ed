using System;
using System.Windows.Forms;

namespace Agilent.Etms.Drivers.Interfaces
{
    /// <summary>
    /// Asks the operator to connect or reconnect a cable before the driver goes on.
    /// </summary>
    public interface IConnect
    {
        void TryConnect(string key, string text, string caption, MessageBoxButtons buttons,
            MessageBoxDefaultButton defaultButton, out DialogResult result);
        void TryReconnect(string key, string text, string caption, MessageBoxButtons buttons,
            MessageBoxDefaultButton defaultButton, out DialogResult result);
    }

    /// <summary>
    /// Asks the operator with a Windows Forms message box.
    /// </summary>
    public class StandaloneConnection_xx : IConnect
    {
        public void TryConnect(string key, string text, string caption, MessageBoxButtons buttons,
            MessageBoxDefaultButton defaultButton, out DialogResult result)
        {
            result = MessageBox.Show(text, caption, buttons, MessageBoxIcon.Question, defaultButton);
        }

        public void TryReconnect(string key, string text, string caption, MessageBoxButtons buttons,
            MessageBoxDefaultButton defaultButton, out DialogResult result)
        {
            result = MessageBox.Show(text, caption, buttons, MessageBoxIcon.Information, defaultButton);
        }
    }
}
