using Xunit;

namespace Melralor.ir.Tests
{
    public class HomeTests : AppTest
    {
        [Fact]
        public void StartShowsGuestHomeWithTodaysDateAndCount()
        {
            var screen = Launch();
            Assert.Contains("--- MainActivity ---", screen);
            Assert.Contains("id_name TextView \"امروز " + PersianDate.GetNowDate() + "\"", screen);
            Assert.Contains("id_namealert TextView \"تعداد آگهی امروز : 8\"", screen);
        }
    }
}
