/*
 * The members of Global that only the LED page uses. Global.KB is the keyboard lighting: the
 * whole-keyboard, zone, logo, light bar and per-key effect settings are one package that the
 * embedded controller keeps under command LED_CMD (the command number and the package layout are
 * this program's choice). Init reads it; SetMode, SetStatus and the other senders write the whole
 * package back through CC.DCHU. The controller fills the keyboard type, the support bits, the
 * default per-key colour, the skin colour and the palette. Per-key static colours go to the
 * per-key keyboard through perkey_api.dll (command 1: key, R, G, B), and the stored copy of each
 * key's colour ("Reg") lives in three app-settings pages of the controller, one per channel.
 */
using System;
using System.Diagnostics;
using System.Windows.Media;

namespace CC
{
    public static partial class Global
    {
        /// <summary>
        /// The key layout of the LED page (0 US, 1 UK, 2 JP, 3 BR) from the firmware's UI language
        /// code, folded into the same groups as the FlexiKey page folds it.
        /// </summary>
        public static int Flexikey_LED_Language
        {
            get
            {
                switch (DCHU.ReadAcpiUILanguage())
                {
                    case 2: case 3: case 4: case 5: case 10: case 11: case 13: case 14: case 17:
                        return 1;
                    case 6:
                        return 2;
                    case 12:
                        return 3;
                    default:
                        return 0;
                }
            }
        }

        public static partial class RW_REG
        {
            /// <summary>1 until the LED page has run its first-run setup.</summary>
            public static int IsFirstRun
            {
                get { return GetInt("IsFirstRun", 1); }
                set { SetInt("IsFirstRun", value); }
            }
        }

        public static partial class MultiLang
        {
            /// <summary>
            /// Translation reads the controller's language and mtlanguage.ini on each call, so no
            /// language data is held here that would need reloading.
            /// </summary>
            public static void Update_lang()
            {
            }
        }

        public static partial class KB
        {
            public const int LED_CMD = 0x68;
            public const int OEM_CMD = 0x11;
            /// <summary>App-settings pages holding the stored per-key colours: R, G, B of key k at offset k.</summary>
            public const int PERKEY_PAGE = 0x20;
            /// <summary>App-settings page whose first four bytes hold the settings version FirstRun wrote.</summary>
            public const int VERSION_PAGE = 0x23;
            private static readonly byte[] SettingsVersion = { 1, 0, 0, 0 };

            // Package offsets. 0, 1, 65 on are the controller's; the rest are the user's settings.
            const int KBTYPE = 0, SUPPORT = 1, MODE = 2, STATUS = 3, BRIGHTNESS = 4, SPEED = 5, OVERRIDE_BOOT = 6;
            const int SLEEP_TRIGGER = 7, SLEEP_TIMER = 8, STATIC_STATUS = 10;
            const int BREATH_ST = 11, BLINK_ST = 12, RANDOM_ST = 13, SCAN_ST = 14, RIPPLE_ST = 15, SNAKE_ST = 16, WAVE_ST = 17;
            const int ALL = 20, LEFT = 23, MID = 26, RIGHT = 29, LOGO = 32, LIGHTBAR = 35;
            const int BLINK = 38, BREATH = 41, FN = 44, RANDOM = 47, RIPPLE = 50, SCAN1 = 53, SCAN2 = 56, SNAKE = 59, WAVE = 62;
            const int PERKEY_DEFAULT = 65, MAIN_SKIN = 68, PALETTE = 71;

            // Support bits of byte SUPPORT.
            const int LOGO_BIT = 1, LIGHTBAR_BIT = 2, LIGHTBAR_X170_BIT = 4, OVERRIDE_BOOT_BIT = 8;
            const int PERKEY_NEW_EFFECT_BIT = 16, PERKEY_CUSTOM_STATIC_BIT = 32, WHITE_6_LEVEL_BIT = 64;

            // Per-key effect modes (Mode while the per-key effect view is open).
            const int PK_WAVE_V1 = 0, PK_BREATH = 1, PK_BLINK = 2, PK_RANDOM_V1 = 3, PK_SCAN_V1 = 4, PK_RIPPLE = 5;
            const int PK_SNAKE_V1 = 6, PK_WAVE = 7, PK_SCAN = 8, PK_RANDOM = 9, PK_SNAKE = 10, PK_FN = 11;

            // Read at first use: the page asks for the type and support bits before Init, and type 0 never calls Init.
            private static byte[] package = DCHU.GetWMIPackage(LED_CMD);
            private static readonly byte[][] perkey = { new byte[256], new byte[256], new byte[256] };

            public delegate void Arg001Handler(object sender, int Event, int E_Data);

            // Raised on the controller's notifications (Fn keys, language change, quit).
            public static event EventHandler UpdateBrightness;
            public static event EventHandler UpdateUILanguage;
            public static event EventHandler CloseUI;
            public static event EventHandler UpdateToggleRGB;
            public static event Arg001Handler Arg001_GetEvent;

            public static int Mode { get => package[MODE]; set => package[MODE] = (byte)value; }
            /// <summary>0 lights off, 1 on.</summary>
            public static int Status { get => package[STATUS]; set => package[STATUS] = (byte)value; }
            /// <summary>1 while the per-key static colours are shown, 0 for a per-key effect.</summary>
            public static int StaticStatus { get => package[STATIC_STATUS]; set => package[STATIC_STATUS] = (byte)value; }
            public static int Speed { get => package[SPEED]; set => package[SPEED] = (byte)value; }
            public static int OverrideBootEffect => package[OVERRIDE_BOOT];
            /// <summary>1 when the lights go off after SleepTimer seconds without input.</summary>
            public static int SleepTimerTrigger { get => package[SLEEP_TRIGGER]; set => package[SLEEP_TRIGGER] = (byte)value; }
            public static int SleepTimer
            {
                get => package[SLEEP_TIMER] | package[SLEEP_TIMER + 1] << 8;
                set { package[SLEEP_TIMER] = (byte)value; package[SLEEP_TIMER + 1] = (byte)(value >> 8); }
            }

            /// <summary>Reads the settings from the controller and the stored per-key colours.</summary>
            public static void Init()
            {
                package = DCHU.GetWMIPackage(LED_CMD);
                for (int c = 0; c < 3; c++)
                    perkey[c] = DCHU.ReadAppSettings(PERKEY_PAGE + c, 0, 256);
            }

            /// <summary>Writes the default settings (lights on at level 2, which every keyboard type has, white) and the settings version.</summary>
            public static void FirstRun()
            {
                package = DCHU.GetWMIPackage(LED_CMD);
                package[STATUS] = 1;
                package[BRIGHTNESS] = 2;
                package[SPEED] = 2;
                package[MODE] = (byte)(GetKBType() == 3 ? PK_WAVE : 8);
                for (int at = ALL; at < LIGHTBAR + 3; at++)
                    package[at] = 0xff;
                Send();
                DCHU.WriteAppSettings(VERSION_PAGE, 0, SettingsVersion.Length, (byte[])SettingsVersion.Clone());
            }

            public static string GetCurrentAppVersion()
            {
                return string.Join(".", DCHU.ReadAppSettings(VERSION_PAGE, 0, 4));
            }

            public static int GetKBType() => package[KBTYPE];
            public static int CustomID() => DCHU.GetWMIPackage(OEM_CMD)[2];
            /// <summary>A three-column number pad, as the OEM package tells the FlexiKey page too.</summary>
            public static bool IsCustom3ColKB() => DCHU.GetWMIPackage(OEM_CMD)[14] != 0;

            public static bool SupportLogo() => (package[SUPPORT] & LOGO_BIT) != 0;
            public static bool SupportLightbar() => (package[SUPPORT] & LIGHTBAR_BIT) != 0;
            public static bool SupportLightbar_x170() => (package[SUPPORT] & LIGHTBAR_X170_BIT) != 0;
            public static bool SupportOverrideBootEffect() => (package[SUPPORT] & OVERRIDE_BOOT_BIT) != 0;
            public static bool SupportPerkeyNewEffect() => (package[SUPPORT] & PERKEY_NEW_EFFECT_BIT) != 0;
            public static bool SupportPerkeyCustomStatic() => (package[SUPPORT] & PERKEY_CUSTOM_STATIC_BIT) != 0;
            public static bool SupportWhiteKB6Level() => (package[SUPPORT] & WHITE_6_LEVEL_BIT) != 0;

            public static Color CustomMainSkin() => Get(MAIN_SKIN);
            public static Color PerkeyCustomDefaultStaticColor() => Get(PERKEY_DEFAULT);

            public static void GetPalette(ref Color[] palette)
            {
                for (int i = 0; i < palette.Length && i < 10; i++)
                    palette[i] = Get(PALETTE + 3 * i);
            }

            public static int GetBrightness() => package[BRIGHTNESS];

            public static void SetBrightnessLevel(int level)
            {
                package[BRIGHTNESS] = (byte)level;
                Send();
            }

            /// <summary>Reads the brightness the controller holds now (a Fn key may have changed it).</summary>
            public static int UpdateCurrentBrightness()
            {
                package[BRIGHTNESS] = DCHU.GetWMIPackage(LED_CMD)[BRIGHTNESS];
                return package[BRIGHTNESS];
            }

            public static int UpdateCurrentStatus()
            {
                package[STATUS] = DCHU.GetWMIPackage(LED_CMD)[STATUS];
                return package[STATUS];
            }

            public static void SetMode() => Send();
            public static void SetStatus() => Send();

            /// <summary>Switches the lights of the three-zone RGB keyboard on.</summary>
            public static void SetRGB3ParStatusOn()
            {
                package[STATUS] = 1;
                Send();
            }

            public static void SetOverrideBootEffect(int value)
            {
                package[OVERRIDE_BOOT] = (byte)value;
                Send();
            }

            public static void SetSleepTimerTrigger(int seconds)
            {
                SleepTimerTrigger = 1;
                SleepTimer = seconds;
                Send();
            }

            public static void SetSleepTimerTriggerOff()
            {
                SleepTimerTrigger = 0;
                Send();
            }

            /// <summary>Leaves the settings with the controller as they stand.</summary>
            public static void Closing() => Send();

            public static void WriteLog(string message, string source)
            {
                Trace.WriteLine(source + ": " + message);
            }

            public static Color GetRGBAllColor() => Get(ALL);
            public static Color GetRGBLeftColor() => Get(LEFT);
            public static Color GetRGBMidColor() => Get(MID);
            public static Color GetRGBRightColor() => Get(RIGHT);
            public static Color GetRGBLogoColor() => Get(LOGO);
            public static Color GetRGBLightBarColor() => Get(LIGHTBAR);
            public static void SetRGBAllColor(Color c) => Put(ALL, c);
            public static void SetRGBLeftColor(Color c) => Put(LEFT, c);
            public static void SetRGBMidColor(Color c) => Put(MID, c);
            public static void SetRGBRightColor(Color c) => Put(RIGHT, c);
            public static void SetRGBLogoColor(Color c) => Put(LOGO, c);
            public static void SetRGBLightBarColor(Color c) => Put(LIGHTBAR, c);

            public static Color GetPerkeyBlinkColor() => Get(BLINK);
            public static Color GetPerkeyBreathColor() => Get(BREATH);
            public static Color GetPerkeyFnColor() => Get(FN);
            public static Color GetPerkeyRandomColor() => Get(RANDOM);
            public static Color GetPerkeyRippleColor() => Get(RIPPLE);
            public static Color GetPerkeyScanColor1() => Get(SCAN1);
            public static Color GetPerkeyScanColor2() => Get(SCAN2);
            public static Color GetPerkeySnakeColor() => Get(SNAKE);
            public static Color GetPerkeyWaveColor() => Get(WAVE);
            /// <summary>0 random colours, 1 custom colour (ripple: 2 and 3 for reactive).</summary>
            public static int GetPerkeyBlinkStatus() => package[BLINK_ST];
            public static int GetPerkeyBreathStatus() => package[BREATH_ST];
            public static int GetPerkeyRandomStatus() => package[RANDOM_ST];
            public static int GetPerkeyRippleStatus() => package[RIPPLE_ST];
            public static int GetPerkeyScanStatus() => package[SCAN_ST];
            /// <summary>Direction 0-3 with random colours, 4-7 with the custom colour.</summary>
            public static int GetPerkeySnakeStatus() => package[SNAKE_ST];
            /// <summary>Direction 0-7 with the default colours, 8-15 with the custom colour.</summary>
            public static int GetPerkeyWaveStatus() => package[WAVE_ST];

            public static void SetPerkeyWaveMode() => Effect(PK_WAVE_V1, -1, 0);
            public static void SetPerkeyRandomMode() => Effect(PK_RANDOM_V1, -1, 0);
            public static void SetPerkeyScanMode() => Effect(PK_SCAN_V1, -1, 0);
            public static void SetPerkeySnakeMode() => Effect(PK_SNAKE_V1, -1, 0);
            public static void SetPerkeyBreathRandomMode() => Effect(PK_BREATH, BREATH_ST, 0);
            public static void SetPerkeyBreathColorMode() => Effect(PK_BREATH, BREATH_ST, 1);
            public static void SetPerkeyBreathColorMode(Color c) => EffectColor(PK_BREATH, BREATH_ST, 1, BREATH, c);
            public static void SetPerkeyBlinkRandomMode() => Effect(PK_BLINK, BLINK_ST, 0);
            public static void SetPerkeyBlinkColorMode() => Effect(PK_BLINK, BLINK_ST, 1);
            public static void SetPerkeyBlinkColorMode(Color c) => EffectColor(PK_BLINK, BLINK_ST, 1, BLINK, c);
            public static void SetPerkeyRandomRandomMode() => Effect(PK_RANDOM, RANDOM_ST, 0);
            public static void SetPerkeyRandomColorMode() => Effect(PK_RANDOM, RANDOM_ST, 1);
            public static void SetPerkeyRandomColorMode(Color c) => EffectColor(PK_RANDOM, RANDOM_ST, 1, RANDOM, c);
            public static void SetPerkeyScanRandomMode() => Effect(PK_SCAN, SCAN_ST, 0);
            public static void SetPerkeyScanColorMode() => Effect(PK_SCAN, SCAN_ST, 1);

            public static void SetPerkeyScanColorMode(Color first, Color second)
            {
                Put(SCAN2, second);
                EffectColor(PK_SCAN, SCAN_ST, 1, SCAN1, first);
            }

            public static void SetPerkeyRippleRandomMode() => Effect(PK_RIPPLE, RIPPLE_ST, 0);
            public static void SetPerkeyRippleColorMode(Color c) => EffectColor(PK_RIPPLE, RIPPLE_ST, 1, RIPPLE, c);
            /// <summary>Reactive (fade in, fade out) is the ripple effect's status 2 and 3 and keeps the ripple colour.</summary>
            public static void SetPerkeyFIAORandomMode() => Effect(PK_RIPPLE, RIPPLE_ST, 2);
            public static void SetPerkeyFIAOColorMode(Color c) => EffectColor(PK_RIPPLE, RIPPLE_ST, 3, RIPPLE, c);
            public static void SetPerkeySnakeRandomMode(int direction) => Effect(PK_SNAKE, SNAKE_ST, direction);
            public static void SetPerkeySnakeColorMode(int status) => Effect(PK_SNAKE, SNAKE_ST, status);
            public static void SetPerkeySnakeColorMode(int status, Color c) => EffectColor(PK_SNAKE, SNAKE_ST, status, SNAKE, c);
            public static void SetPerkeyWaveDefaultMode(int direction) => Effect(PK_WAVE, WAVE_ST, direction);
            public static void SetPerkeyWaveColorMode(int status) => Effect(PK_WAVE, WAVE_ST, status);
            public static void SetPerkeyWaveColorMode(int status, Color c) => EffectColor(PK_WAVE, WAVE_ST, status, WAVE, c);
            public static void SetPerkeyFnColorMode(Color c) => EffectColor(PK_FN, -1, 0, FN, c);

            /// <summary>The stored colour of key (group &lt;&lt; 5 | elem).</summary>
            public static Color GetPerkeyStaticColor(int group, int elem)
            {
                int key = (group << 5 | elem) & 0xff;
                return Color.FromRgb(perkey[0][key], perkey[1][key], perkey[2][key]);
            }

            /// <summary>
            /// Lights one key; the stored colour stays. Blue is limited to 200/255 as the page's
            /// own per-key sender (Perkey_SetStaticKeyRGB) limits it.
            /// </summary>
            public static void SetPerkeyStaticColor(int key, Color c)
            {
                Page_LED_Device.SetLEDStatus(1, (byte)key, c.R, c.G, (byte)Math.Round(200 / 255.0 * c.B, 0));
            }

            /// <summary>Stores one key's colour without lighting it.</summary>
            public static void SetPerkeyStaticColorOnlyReg(int key, Color c)
            {
                byte[] rgb = { c.R, c.G, c.B };
                for (int i = 0; i < 3; i++)
                {
                    perkey[i][key & 0xff] = rgb[i];
                    DCHU.WriteAppSettings(PERKEY_PAGE + i, key & 0xff, 1, new[] { rgb[i] });
                }
            }

            public static void SetPerkeyStaticColorWithReg(int key, Color c)
            {
                SetPerkeyStaticColor(key, c);
                SetPerkeyStaticColorOnlyReg(key, c);
            }

            /// <summary>Darkens every key; the stored colours stay.</summary>
            public static void PerkeyClearColor()
            {
                for (int key = 0; key < 256; key++)
                    SetPerkeyStaticColor(key, Colors.Black);
            }

            /// <summary>Back to the default: every key dark and stored dark.</summary>
            public static void PerkeyStaticDefault()
            {
                PerkeyClearColor();
                for (int c = 0; c < 3; c++)
                {
                    perkey[c] = new byte[256];
                    DCHU.WriteAppSettings(PERKEY_PAGE + c, 0, 256, perkey[c]);
                }
            }

            private static void Effect(int mode, int statusAt, int status)
            {
                if (statusAt >= 0) package[statusAt] = (byte)status;
                package[MODE] = (byte)mode;
                package[STATIC_STATUS] = 0;
                Send();
            }

            private static void EffectColor(int mode, int statusAt, int status, int colorAt, Color color)
            {
                Put(colorAt, color);
                Effect(mode, statusAt, status);
            }

            private static Color Get(int at) => Color.FromRgb(package[at], package[at + 1], package[at + 2]);

            private static void Put(int at, Color c)
            {
                package[at] = c.R;
                package[at + 1] = c.G;
                package[at + 2] = c.B;
            }

            private static void Send()
            {
                byte[] reply = new byte[256];
                DCHU.SetWMIPackageEx(LED_CMD, package, ref reply);
            }
        }
    }
}
