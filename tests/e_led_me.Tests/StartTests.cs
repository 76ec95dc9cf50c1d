using System;
using System.IO;
using e_led_me;
using PhoneStandIn;
using Xunit;

// MyMatrix is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace e_led_me.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartingTheAppShowsTheMenu()
        {
            Device.Start<App>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));

            Assert.Equal("/MainPage.xaml", Device.PagePath);
            Assert.Equal(new[] { "app: Launching", "page: /MainPage.xaml" }, Device.Log);
            Assert.Contains("startmessage: Start", Device.Screen());
        }
    }
}
