/*
 * Reads and writes what the LED page needs straight from the embedded controller through CC.DCHU:
 * the whole-keyboard colour and per-key static status of the lighting package (Global.KB.LED_CMD),
 * and the panel size.
 */
using System;
using System.Windows.Media;

namespace CC.other_Class
{
    public static class InsydeAcpiProt
    {
        // Offsets in the lighting package, as Global.KB lays it out.
        const int STATIC_STATUS = 10, ALL_COLOR = 20;

        /// <summary>The whole-keyboard colour the controller holds now (a Fn key may have changed it).</summary>
        public static Color ReadAcpiAllColor()
        {
            byte[] package = DCHU.GetWMIPackage(Global.KB.LED_CMD);
            return Color.FromRgb(package[ALL_COLOR], package[ALL_COLOR + 1], package[ALL_COLOR + 2]);
        }

        public static void WriteAcpiStaticStatus(int status)
        {
            byte[] package = DCHU.GetWMIPackage(Global.KB.LED_CMD);
            byte[] reply = new byte[256];
            package[STATIC_STATUS] = (byte)status;
            DCHU.SetWMIPackageEx(Global.KB.LED_CMD, package, ref reply);
        }

        /// <summary>
        /// The panel diagonal in inches from its width and height in mm (command 4, sub-command
        /// 0x0c: low bytes 66 and 67, high nibbles in byte 68); 15.5 when either is unknown.
        /// </summary>
        public static double Read_PanelSize()
        {
            byte[] buffer = new byte[256];
            byte[] reply = new byte[256];
            buffer[0] = 0x0c;
            DCHU.SetWMIPackageEx(0x04, buffer, ref reply);
            int xmm = ((reply[68] & 0xf0) << 4) + reply[66];
            int ymm = ((reply[68] & 0x0f) << 8) + reply[67];
            if (xmm == 0 || ymm == 0)
                return 15.5;
            return Math.Sqrt(Math.Pow(xmm, 2) + Math.Pow(ymm, 2)) / 25.4;
        }
    }
}
