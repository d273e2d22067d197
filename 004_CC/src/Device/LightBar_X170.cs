/*
 * The X170 light bar. Its state (mode, brightness, speed, on/off, the random or custom choice of
 * breath, blink and meteor, and one colour per colour effect) is one package that the embedded
 * controller keeps under command LIGHTBAR_CMD (the command number is this program's choice). Init
 * reads it; every setter changes it and sends the whole package back through CC.DCHU.
 */
namespace CC.Device
{
    public class LightBar_X170
    {
        public const int LIGHTBAR_CMD = 0x69;

        // Effect commands, as the page sends them.
        const byte STATIC = 0xB0, BREATH = 0xB2, BLINK = 0xB3, METEOR = 0xB5;

        // Package offsets.
        const int MODE = 0, BRIGHTNESS = 1, SPEED = 2, LED_ON_AT = 3, BREATH_MODE = 4, BLINK_MODE = 5, METEOR_MODE = 6;
        const int STATIC_RGB = 7, BREATH_RGB = 10, BLINK_RGB = 13, METEOR_RGB = 16;

        private readonly byte[] state = new byte[256];

        public byte Mode => state[MODE];
        public byte Brightness => state[BRIGHTNESS];
        public byte Speed => state[SPEED];
        public byte LED_ON => state[LED_ON_AT];
        /// <summary>0 random colours, 1 the custom colour.</summary>
        public byte BreathMode => state[BREATH_MODE];
        public byte BlinkMode => state[BLINK_MODE];
        public byte MeteorMode => state[METEOR_MODE];
        public byte Static_R => state[STATIC_RGB];
        public byte Static_G => state[STATIC_RGB + 1];
        public byte Static_B => state[STATIC_RGB + 2];
        public byte Breath_R => state[BREATH_RGB];
        public byte Breath_G => state[BREATH_RGB + 1];
        public byte Breath_B => state[BREATH_RGB + 2];
        public byte Blink_R => state[BLINK_RGB];
        public byte Blink_G => state[BLINK_RGB + 1];
        public byte Blink_B => state[BLINK_RGB + 2];
        public byte Meteor_R => state[METEOR_RGB];
        public byte Meteor_G => state[METEOR_RGB + 1];
        public byte Meteor_B => state[METEOR_RGB + 2];

        /// <summary>Reads the stored state; false when the controller holds none (no light bar answers).</summary>
        public bool Init()
        {
            return DCHU.GetDCHU_Data(LIGHTBAR_CMD, ref state[0]) != 0;
        }

        /// <summary>A mode alone: breath, blink and meteor switch to random colours.</summary>
        public void Set_Mode(byte cmd)
        {
            int sub = SubModeOffset(cmd);
            if (sub >= 0) state[sub] = 0;
            state[MODE] = cmd;
            state[LED_ON_AT] = 1;
            Send();
        }

        /// <summary>A colour effect with its custom colour, which is kept for that effect.</summary>
        public void Set_CustomRGB(byte cmd, byte R, byte G, byte B)
        {
            int sub = SubModeOffset(cmd);
            if (sub >= 0) state[sub] = 1;
            int rgb = cmd == BREATH ? BREATH_RGB : cmd == BLINK ? BLINK_RGB : cmd == METEOR ? METEOR_RGB : STATIC_RGB;
            state[rgb] = R;
            state[rgb + 1] = G;
            state[rgb + 2] = B;
            state[MODE] = cmd;
            state[LED_ON_AT] = 1;
            Send();
        }

        public void SetBrightness(byte brightness)
        {
            state[BRIGHTNESS] = brightness;
            state[LED_ON_AT] = 1;
            Send();
        }

        public void SetSpeed(byte speed)
        {
            state[SPEED] = speed;
            Send();
        }

        /// <summary>Switches the bar off; brightness and effect stay stored for the next switch on.</summary>
        public void SetLED_OFF()
        {
            state[LED_ON_AT] = 0;
            Send();
        }

        private static int SubModeOffset(byte cmd)
        {
            return cmd == BREATH ? BREATH_MODE : cmd == BLINK ? BLINK_MODE : cmd == METEOR ? METEOR_MODE : -1;
        }

        private void Send()
        {
            byte[] reply = new byte[256];
            DCHU.SetWMIPackageEx(LIGHTBAR_CMD, state, ref reply);
        }
    }
}
