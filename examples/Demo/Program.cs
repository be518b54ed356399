using System;
using System.Drawing;
using System.Windows.Forms;
using PPSkin;

namespace Demo
{
    /// <summary>
    /// Example host: one form with a ring that the pill button advances by its step.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var bar = new PPCirleProgressBar { Location = new Point(40, 20), Size = new Size(120, 120), Step = 10 };
            var button = new PPButton { Location = new Point(40, 160), Size = new Size(120, 40), Text = "Step" };
            button.Click += (sender, e) => bar.Value += bar.Step;
            var form = new Form { Text = "PPSkin", ClientSize = new Size(200, 220) };
            form.Controls.Add(bar);
            form.Controls.Add(button);
            Application.Run(form);
        }
    }
}
