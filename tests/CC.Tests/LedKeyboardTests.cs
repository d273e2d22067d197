/*
 * Drives Global.KB against a controller whose lighting package each test seeds through
 * LedState.Controller. Sent() reads back the package that each call stored under LED_CMD. Tests
 * seed the type and support bytes before calling Init or FirstRun, then check the bytes at the
 * offsets listed in the class comment. Some tests call Init again to confirm what the controller
 * kept.
 */
using CC;
using Xunit;

namespace CC.Tests
{
    /// <summary>
    /// Global.KB: what the LED page's calls send to the controller's lighting package
    /// (offsets: 0 type, 1 support bits, 2 mode, 3 status, 4 brightness, 7 sleep trigger,
    /// 8-9 sleep seconds, 10 static status, 15 ripple, 16 snake, 17 wave variant, 20 on colours).
    /// </summary>
    public class LedKeyboardTests : LedState
    {
        /// <summary>
        /// Reads the package currently stored under LED_CMD, which is what the last call sent.
        /// </summary>
        private static byte[] Sent() => DCHU.GetWMIPackage(Global.KB.LED_CMD);

        [Fact]
        public void FirstRunWritesDefaultsAndRecordsTheSettingsVersion()
        {
            Controller(Global.KB.LED_CMD, (0, 3), (1, 0x21));
            Assert.Equal("0.0.0.0", Global.KB.GetCurrentAppVersion());

            Global.KB.FirstRun();

            byte[] sent = Sent();
            Assert.Equal("1.0.0.0", Global.KB.GetCurrentAppVersion());
            // The defaults keep the controller's type and support bytes and add mode 7, status on
            // and brightness 2. Mode 7 is the same value the wave effect sends in
            // PerkeyEffectsSendTheirModeAndVariant.
            Assert.Equal(new byte[] { 3, 0x21, 7, 1, 2 }, new[] { sent[0], sent[1], sent[2], sent[3], sent[4] });
            Assert.All(new[] { sent[20], sent[21], sent[22], sent[37] }, b => Assert.Equal(0xff, b));
        }

        [Fact]
        public void InitReadsTypeAndSupportFromTheController()
        {
            // The support byte 1|4|32 (0x25) sets three bits. Which bits are set decides the three
            // supports expected true and the two expected false.
            Controller(Global.KB.LED_CMD, (0, 2), (1, 1 | 4 | 32));

            Global.KB.Init();

            Assert.Equal(2, Global.KB.GetKBType());
            Assert.True(Global.KB.SupportLogo());
            Assert.False(Global.KB.SupportLightbar());
            Assert.True(Global.KB.SupportLightbar_x170());
            Assert.True(Global.KB.SupportPerkeyCustomStatic());
            Assert.False(Global.KB.SupportWhiteKB6Level());
        }

        [Fact]
        public void BrightnessIsSentAndAFnKeyChangeIsReadBack()
        {
            Controller(Global.KB.LED_CMD, (0, 2));
            Global.KB.Init();

            Global.KB.SetBrightnessLevel(3);
            Assert.Equal(3, Sent()[4]);

            // Reseeding status 1 and brightness 1 plays the Fn key change named in the test.
            // UpdateCurrentBrightness must read this change from the controller and also update
            // GetBrightness.
            Controller(Global.KB.LED_CMD, (0, 2), (3, 1), (4, 1));
            Assert.Equal(1, Global.KB.UpdateCurrentBrightness());
            Assert.Equal(1, Global.KB.GetBrightness());
        }

        [Fact]
        public void LevelZeroOnTheRgbKeyboardSwitchesTheLightsOff()
        {
            Controller(Global.KB.LED_CMD, (0, 2), (4, 4));
            Global.KB.Init();

            // The page's sequence for a slider at 0 on types 2, 6 and 22.
            Global.KB.SetRGB3ParStatusOn();
            Assert.Equal(1, Sent()[3]);
            // Status is cleared on the object before the zero level is sent, so the package
            // carries status 0 as well as brightness 0.
            Global.KB.Status = 0;
            Global.KB.SetBrightnessLevel(0);

            Assert.Equal(0, Sent()[3]);
            Assert.Equal(0, Sent()[4]);
        }

        [Fact]
        public void SleepTimerOnSendsTheSecondsAndOffKeepsThem()
        {
            Global.KB.Init();

            Global.KB.SetSleepTimerTrigger(3725);
            // 3725 seconds is 0x0E8D, sent low byte first: 0x8D at offset 8 and 0x0E at offset 9,
            // with trigger 1 at offset 7.
            Assert.Equal(new byte[] { 1, 0x8d, 0x0e }, new[] { Sent()[7], Sent()[8], Sent()[9] });

            Global.KB.SetSleepTimerTriggerOff();
            // Reading from the controller again shows that switching off cleared only the trigger
            // and kept the stored seconds.
            Global.KB.Init();
            Assert.Equal(0, Global.KB.SleepTimerTrigger);
            Assert.Equal(3725, Global.KB.SleepTimer);
        }

        [Fact]
        public void PerkeyEffectsSendTheirModeAndVariant()
        {
            Global.KB.Init();
            Global.KB.StaticStatus = 1;

            Global.KB.SetPerkeyWaveDefaultMode(3);
            // StaticStatus was set to 1 just before, and the wave call sends offset 10 as 0.
            // Starting an effect therefore clears the static status.
            Assert.Equal(new byte[] { 7, 0, 3 }, new[] { Sent()[2], Sent()[10], Sent()[17] });

            // Reactive is the ripple effect's variants 2 and 3.
            Global.KB.SetPerkeyFIAORandomMode();
            Assert.Equal(new byte[] { 5, 2 }, new[] { Sent()[2], Sent()[15] });

            Global.KB.SetPerkeySnakeRandomMode(2);
            Assert.Equal(new byte[] { 10, 2, 3 }, new[] { Sent()[2], Sent()[16], Sent()[17] });
        }

        [Fact]
        public void LayoutLanguageFoldsTheFirmwareLanguageCodes()
        {
            // Firmware codes 0 and 1 both map to layout 0, while 13, 6 and 12 map to layouts 1, 2
            // and 3.
            foreach (var (code, layout) in new[] { (0, 0), (1, 0), (13, 1), (6, 2), (12, 3) })
            {
                DCHU.WriteAppSettings(1, 2, 1, new[] { (byte)code });
                Assert.Equal(layout, Global.Flexikey_LED_Language);
            }
        }

        [Fact]
        public void StaticStatusWrittenByTheAcpiPathKeepsTheOtherSettings()
        {
            Global.KB.Init();
            Global.KB.SetBrightnessLevel(2);

            // Writes the static status through a separate path. The following Init shows that the
            // brightness level 2 set earlier is still stored alongside it.
            CC.other_Class.InsydeAcpiProt.WriteAcpiStaticStatus(1);

            Global.KB.Init();
            Assert.Equal(1, Global.KB.StaticStatus);
            Assert.Equal(2, Global.KB.GetBrightness());
        }
    }
}
