using System;
using System.IO;
using System.Runtime.Loader;
using e_led_me;
using PhoneStandIn;
using Xunit;

// MyMatrix is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace e_led_me.Tests
{
    public class StartTests
    {
        /// <summary>
        /// A first install: the app loaded anew, with its own MyMatrix as a new process has it, started on a
        /// fresh store. Returns that MyMatrix.
        /// </summary>
        internal static Type FirstInstall(bool trial)
        {
            var app = new AssemblyLoadContext(null).LoadFromAssemblyPath(typeof(App).Assembly.Location).GetType("e_led_me.App");
            typeof(Device).GetMethod("Start").MakeGenericMethod(app).Invoke(null, new object[] { Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), trial });
            return app.Assembly.GetType("e_led_me.MyMatrix");
        }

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
