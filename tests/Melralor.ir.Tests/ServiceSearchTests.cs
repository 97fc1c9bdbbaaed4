/*
 * Checks the controllers' static search and settings methods against fixed expected counts. The
 * first test drives MonaghesatController.Search through a helper that varies only the filters and
 * page, then calls the other two controllers directly. The second test sets
 * Service.Data.VersionCode before calling ShareController.GetAllDoc and expects that value back
 * through an out parameter.
 */
using Melralor.ir.Controller;
using Xunit;

namespace Melralor.ir.Tests
{
    public class ServiceSearchTests : AppTest
    {
        /// <summary>
        /// Passes 0 or an empty string for the Search arguments the tests never vary, and returns
        /// only the result count.
        /// </summary>
        static int Tenders(int page = 1, string cat = "", string sub = "", string country = "", string keyword = "", int state = 0, string date = "")
            => MonaghesatController.Search(page, cat, sub, country, keyword, state, 0, "", date, 0, "").Count;

        [Fact]
        public void SearchFiltersAndPages()
        {
            Assert.Equal(6, Tenders(cat: "1"));
            Assert.Equal(8, Tenders(cat: "1", sub: "201"));
            Assert.Equal(7, Tenders(country: "8,1"));
            Assert.Equal(7, Tenders(keyword: "خرید"));
            Assert.Equal(13, Tenders(state: 1));
            Assert.Equal(7, Tenders(state: 2));
            // Today's date from PersianDate is passed with dashes in place of slashes.
            Assert.Equal(4, Tenders(date: PersianDate.GetNowDate().Replace('/', '-')));
            Assert.Equal(15, Tenders());
            // The expected 15, 5 and then no rows on pages 1 to 3 fit twenty unfiltered rows split
            // fifteen per page.
            Assert.Equal(5, Tenders(page: 2));
            Assert.Empty(MonaghesatController.Search(3, "", "", "", "", 0, 0, "", "", 0, ""));
            Assert.Equal(8, EstelamController.Search(1, "", "", "", "", 0, 0, "", "", 0, "").Count);
            Assert.Equal(3, MozayedeController.Search(1, "11", "", "", "", 0, 0, "", "", 0, "").Count);
        }

        [Fact]
        public void GetAllDocReadsTheSettings()
        {
            Service.Data.VersionCode = 3;
            Assert.Equal(8, ShareController.GetAllDoc(out var version, out var link));
            Assert.Equal(3, version);
            Assert.Contains("download", link);
            Assert.Contains("?", ShareController.AsnadLogin);
            Assert.Equal("4", ShareController.ForignMonagheseCategoryID);
            Assert.True(ShareController.CanUpdateCat);
        }
    }
}
