// Stand-in for OpenNETCF.Windows.Forms.BatteryLife: PowerStatus reads this machine's battery from
// Linux's power-supply folder, /sys/class/power_supply, or from the folder of the same layout that
// the environment variable WCESTART_POWER_SUPPLY names.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
    /// <summary>
    /// Values as Windows reports them; a charge between 33 and 66 %, or no battery, is none of them.
    /// </summary>
    public enum BatteryChargeStatus
    {
        High = 1,
        Low = 2,
        Critical = 4,
        Charging = 8
    }

    public class PowerStatus
    {
        private int iPorcentaje;
        private BatteryChargeStatus estado;

        internal PowerStatus(string psCarpeta)
        {
            string[] carpetas = Directory.Exists(psCarpeta) ? Directory.GetDirectories(psCarpeta) : new string[0];
            Array.Sort(carpetas, StringComparer.Ordinal);
            foreach (string sCarpeta in carpetas)
            {
                if (Leer(sCarpeta, "type") != "Battery") continue;
                int.TryParse(Leer(sCarpeta, "capacity"), out iPorcentaje);
                if (Leer(sCarpeta, "status") == "Charging") estado = BatteryChargeStatus.Charging;
                else if (iPorcentaje > 66) estado = BatteryChargeStatus.High;
                else if (iPorcentaje < 5) estado = BatteryChargeStatus.Critical;
                else if (iPorcentaje < 33) estado = BatteryChargeStatus.Low;
                return;
            }
        }

        private static string Leer(string psCarpeta, string psFichero)
        {
            string sRuta = Path.Combine(psCarpeta, psFichero);
            return File.Exists(sRuta) ? File.ReadAllText(sRuta).Trim() : "";
        }

        public int BatteryLifePercent
        {
            get { return iPorcentaje; }
        }

        public BatteryChargeStatus BatteryChargeStatus
        {
            get { return estado; }
        }
    }

    public class BatteryLife : Control
    {
        public Color PercentageBarColor { get; set; }

        /// <summary>
        /// Read anew at every call.
        /// </summary>
        public PowerStatus PowerStatus
        {
            get { return new PowerStatus(Environment.GetEnvironmentVariable("WCESTART_POWER_SUPPLY") ?? "/sys/class/power_supply"); }
        }
    }
}
