/*
 * Tests LightBar_X170 by sending commands through one instance, then reading the controller's
 * stored state into a fresh instance made by Bar(), whose Init must succeed. The LedState base
 * points the controller at a new state file, and the constructor then stores an empty package
 * under LIGHTBAR_CMD. Because of this, Init finds a light bar in every test except the last, which
 * points at a file that is never created.
 */
using CC.Device;
using Xunit;

namespace CC.Tests
{
    /// <summary>LightBar_X170: the commands the LED page sends and what the controller keeps of them.</summary>
    public class LedLightBarTests : LedState
    {
        /// <summary>
        /// Every read-back goes through a new instance and Init, so the asserts check what the
        /// controller stored, not what the sending instance holds.
        /// </summary>
        private static LightBar_X170 Bar()
        {
            var bar = new LightBar_X170();
            Assert.True(bar.Init());
            return bar;
        }

        public LedLightBarTests()
        {
            Controller(LightBar_X170.LIGHTBAR_CMD);
        }

        [Fact]
        public void CustomColourIsSentAndKeptPerEffect()
        {
            var bar = Bar();
            bar.Set_CustomRGB(0xB2, 10, 20, 30);
            bar.Set_CustomRGB(0xB0, 1, 2, 3);

            // Each effect keeps its own colour. The breath colour from the 0xB2 call remains after
            // the static colour is set with 0xB0, and Mode is the last one sent.
            var stored = Bar();
            Assert.Equal(0xB0, stored.Mode);
            Assert.Equal(1, stored.BreathMode);
            Assert.Equal(new byte[] { 10, 20, 30 }, new[] { stored.Breath_R, stored.Breath_G, stored.Breath_B });
            Assert.Equal(new byte[] { 1, 2, 3 }, new[] { stored.Static_R, stored.Static_G, stored.Static_B });
        }

        [Fact]
        public void ModeAloneSwitchesToRandomColoursAndKeepsTheCustomOne()
        {
            var bar = Bar();
            bar.Set_CustomRGB(0xB3, 7, 8, 9);
            bar.Set_CustomRGB(0xB5, 4, 5, 6);

            // Mode-only calls leave the stored colours alone. After Set_Mode(0xB3), BlinkMode
            // reads 0, but the blink colour 7, 8, 9 is still kept.
            bar.Set_Mode(0xB3);
            bar.Set_Mode(0xB4);

            var stored = Bar();
            Assert.Equal(0xB4, stored.Mode);
            Assert.Equal(0, stored.BlinkMode);
            Assert.Equal(1, stored.MeteorMode);
            Assert.Equal(new byte[] { 7, 8, 9 }, new[] { stored.Blink_R, stored.Blink_G, stored.Blink_B });
        }

        [Fact]
        public void OffKeepsTheBrightnessForTheNextSwitchOn()
        {
            var bar = Bar();
            bar.SetBrightness(40);
            Assert.Equal(1, Bar().LED_ON);

            bar.SetLED_OFF();

            var stored = Bar();
            Assert.Equal(0, stored.LED_ON);
            // Switching off sets LED_ON to 0 but keeps the brightness at 40.
            Assert.Equal(40, stored.Brightness);
        }

        [Fact]
        public void InitFailsWhenNoLightBarAnswers()
        {
            string state = System.Environment.GetEnvironmentVariable("INSYDEDCHU_STATE");
            // Points the controller at a file name this test never creates, so no package answers.
            System.Environment.SetEnvironmentVariable("INSYDEDCHU_STATE", state + ".empty");

            Assert.False(new LightBar_X170().Init());
        }
    }
}
