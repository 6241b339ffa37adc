using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ElteTor;
using FenriZo;

namespace MultiproductGui
{
    /// <summary>The program's name and version, and what each of the station's drivers says of itself.</summary>
    public class FormAbout : FormDialog
    {
        private readonly TextBox txtInfo = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(15, 15), Size = new Size(420, 250) };

        public FormAbout(CameraStation station)
        {
            Text = "About";
            ClientSize = new Size(450, 320);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var info = new StringBuilder();
            AssemblyName program = Assembly.GetExecutingAssembly().GetName();
            info.Append("Multiproduct GUI ").Append(program.Version).Append("\r\n");
            if (station != null)
            {
                info.Append("\r\nStation: ").Append(station.Name).Append("\r\n");
                foreach (DriverBase driver in new[] { station.CameraDriver, station.PTDriver, station.LampDriver }.Distinct().Where(d => !(d is BasicDriver)))
                {
                    string help;
                    try
                    {
                        help = driver.GetHelpInfo();
                    }
                    catch (System.Exception ex)
                    {
                        help = ex.Message;
                    }
                    info.Append("\r\n").Append(driver.Name).Append(" (ID ").Append(driver.NetworkId).Append(")\r\n").Append(help).Append("\r\n");
                }
            }
            txtInfo.Text = info.ToString();
            Controls.Add(txtInfo);
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(360, 280) };
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
