using System;
using System.Windows.Forms;
using SecurityModel.Plugin.Library;

namespace SampleUserControlHost
{
    /// <summary>Shows one SampleUserControl on a form of its own.</summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "SampleUserControl", AutoSize = true };
            form.Controls.Add(new SampleUserControl());
            Application.Run(form);
        }
    }
}
