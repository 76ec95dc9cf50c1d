/*
 * Drives the menu page and the pages it opens through named controls, each test starting from a
 * new store folder. The saving tests run Start, Quit and Start again on one folder and overwrite
 * the static MyMatrix values in between, so a passing check shows the value came from the store,
 * not from memory. Timing tests move the device's virtual clock with Device.Wait and then check
 * Device.PagePath.
 */
using System;
using System.IO;
using Microsoft.Phone.Controls;
using PhoneStandIn;
using Xunit;

namespace e_led_me.Tests
{
    // The menu, its settings, the memory, infos, trailer and game-over pages, and the LED page's joins.
    public class MenuTests
    {
        private static string Store()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Picks item app of listBoxLedApps and opens it with startmessage; trial defaults to off.
        /// </summary>
        private static void StartApp(int app, bool trial = false)
        {
            Device.Start<App>(Store(), trial);
            Device.Select("listBoxLedApps", app);
            Device.Click("startmessage");
        }

        [Fact]
        public void MessageAndColourComeBackAfterANewStart()
        {
            var store = Store();
            Device.Start<App>(store, trial: false);
            Device.Type("textmessage", "HELLO");
            Device.Check("coloryellow");
            Device.Click("startmessage");
            Device.Quit();
            // Clearing these means the second Start must read the text and the colour back from
            // the store to pass.
            MyMatrix.UserText = "";
            MyMatrix.ColorLed = 0;

            Device.Start<App>(store, trial: false);
            var screen = Device.Screen();
            Assert.Contains("textmessage: HELLO", screen);
            Assert.Contains("[x] coloryellow", screen);
        }

        [Fact]
        public void MemorySaveThenLoadMakesTheMessage()
        {
            Device.Start<App>(Store(), trial: false);
            Device.Click("buttonMemory");
            Assert.Equal("/PageMemory.xaml", Device.PagePath);
            Device.Type("textBoxMemory", "SLOT THREE");
            // radioButton3 picks the slot; after saving, the other text typed before loading must
            // be replaced by the saved text, and the app returns to the menu page.
            Device.Check("radioButton3");
            Device.Click("buttonSaveText");
            Device.Type("textBoxMemory", "other");
            Device.Click("buttonLoadText");

            Assert.Equal("/MainPage.xaml", Device.PagePath);
            Assert.Contains("textmessage: SLOT THREE", Device.Screen());
        }

        [Fact]
        public void ResetRecordsClearsThemInTheStore()
        {
            var store = Store();
            Device.Start<App>(store, trial: false);
            MyMatrix.SnakePointRecord = 9;
            // button1 opens the infos page, where button2 resets the records in the store.
            Device.Click("button1");
            Assert.Equal("/PageInfos.xaml", Device.PagePath);
            Device.Click("button2");
            Device.Quit();
            // Setting this again after Quit means the 0 seen after the next Start can only come
            // from the store.
            MyMatrix.SnakePointRecord = 9;

            Device.Start<App>(store, trial: false);
            Assert.Equal(0, MyMatrix.SnakePointRecord);
        }

        [Fact]
        public void TrialAppWaitsOnTheTrailerThenShowsTheLedPage()
        {
            StartTests.FirstInstall(trial: true);
            Device.Select("listBoxLedApps", 10);
            Device.Click("startmessage");
            Assert.Equal("/TrailerPage.xaml", Device.PagePath);

            // The trailer stays more than 28.5 and at most 29.5 seconds of virtual clock before
            // the LED page appears.
            Device.Wait(28500);
            Assert.Equal("/TrailerPage.xaml", Device.PagePath);
            Device.Wait(1000);
            Assert.Equal("/PageLed.xaml", Device.PagePath);
        }

        [Fact]
        public void SnakeGameOverShowsScoreAndRecordAndReplayGoesThroughTheTrailer()
        {
            Device.Start<App>(Store(), trial: true);
            // With TrailerCount at 30 this trial start goes straight to the LED page, yet the
            // replay below still passes through the trailer.
            MyMatrix.TrailerCount = 30;
            Device.Select("listBoxLedApps", 1);
            Device.Click("startmessage");
            Assert.Equal("/PageLed.xaml", Device.PagePath);
            // The snake runs down from (1, 1): a bonus at (2, 1), then its own body at (4, 1).
            MyMatrix.SnakePointRecord = 0;
            MyMatrix.BonusPositionSnakeX = 2;
            MyMatrix.BonusPositionSnakeY = 1;
            MyMatrix.MatrixLed[4, 1] = 15;
            Device.Wait(1000);

            Assert.Equal("/PageGameOver.xaml", Device.PagePath);
            var screen = Device.Screen();
            Assert.Contains("textBlockScore: 1", screen);
            Assert.Contains("textBlockPointRecord: 1", screen);
            // Replay opens the trailer page, and 30 seconds later the LED page.
            Device.Click("buttonReplay");
            Assert.Equal("/TrailerPage.xaml", Device.PagePath);
            Device.Wait(30000);
            Assert.Equal("/PageLed.xaml", Device.PagePath);
        }

        [Fact]
        public void BackFromTheLedPageStopsItsTimers()
        {
            StartApp(1);
            Device.Wait(1000);
            Device.Back();
            Assert.Equal("/MainPage.xaml", Device.PagePath);

            // The snake's position is read after Back, and it must not change over two more
            // seconds of ticks.
            int x = MyMatrix.PositionSnakeX;
            Device.Wait(2000);
            Assert.Equal(x, MyMatrix.PositionSnakeX);
        }

        [Fact]
        public void TurningThePhoneTurnsTheLayout()
        {
            StartApp(1);
            // LandscapeRight turns LayoutRoot by 180 degrees, and LandscapeLeft turns it back to
            // 0.
            Device.Rotate(PageOrientation.LandscapeRight);
            Assert.Contains("LayoutRoot: rotated 180", Device.Screen());
            Device.Rotate(PageOrientation.LandscapeLeft);
            Assert.Contains("LayoutRoot: rotated 0", Device.Screen());
        }

        [Fact]
        public void FlashlightLightsAllLeds()
        {
            StartApp(10);
            // Item 10 leaves no '.' in any row, so every LED is lit.
            Assert.All(Device.Leds(), row => Assert.DoesNotContain('.', row));
        }
    }
}
