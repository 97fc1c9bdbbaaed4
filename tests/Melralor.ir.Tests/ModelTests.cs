/*
 * Checks model helpers directly, without going through any screen. It covers Persian calendar
 * conversion both ways, the per-type seen store, category reloading, clearing favourite fields,
 * and Box's one-time hand-over. Tests that touch stored rows call BaseDb.CreateTables first.
 */
using System;
using System.Globalization;
using Melralor.ir.Model;
using Xunit;

namespace Melralor.ir.Tests
{
    public class ModelTests : AppTest
    {
        [Fact]
        public void PersianDateConvertsBothWays()
        {
            // 1400/01/01 is the first day of the Persian year that began on 21 March 2021.
            Assert.Equal(new DateTime(2021, 3, 21), PersianDate.GetDate("1400/01/01"));
            Assert.Equal(new DateTime(2026, 12, 14), PersianDate.GetDate("1405/09/23"));
            var pc = new PersianCalendar();
            var now = DateTime.Now;
            // The expectation is built with .NET's PersianCalendar in the zero-padded form
            // yyyy/MM/dd.
            Assert.Equal($"{pc.GetYear(now):0000}/{pc.GetMonth(now):00}/{pc.GetDayOfMonth(now):00}", PersianDate.GetNowDate());
            // The round trip yields DateTime.Today, so GetDate returns midnight with no time of
            // day.
            Assert.Equal(DateTime.Today, PersianDate.GetDate(PersianDate.GetNowDate()));
            Assert.Equal(DayOfWeek.Friday, PersianDate.GetWeek(new DateTime(2026, 12, 18)));
        }

        [Fact]
        public void SeenIsKeptPerType()
        {
            new BaseDb().CreateTables();
            var seen = new SeenModel();
            Assert.False(seen.Seen(1001, MType.monaghese));
            seen.AddSeen(1001, MType.monaghese);
            // Adding the same pair twice is accepted. Seen is keyed by both id and type, so the
            // same id under mozayede stays unseen.
            seen.AddSeen(1001, MType.monaghese);
            Assert.True(seen.Seen(1001, MType.monaghese));
            Assert.False(seen.Seen(1001, MType.mozayede));
        }

        [Fact]
        public void CategoriesAreReplacedAndFavouriteFieldsCleared()
        {
            new BaseDb().CreateTables();
            var categories = new CategoryModel();
            var count = categories.MonagheseCategorySubCategoryList().Count;
            Assert.True(count > 0);
            categories.MonagheseCategorySubCategoryList();
            // Loading the list a second time leaves the same count under CatType.Monaghesat, so a
            // reload replaces the stored rows instead of appending to them.
            Assert.Equal(count, categories.Get(CatType.Monaghesat).Count);
            var fields = new FavCategoryModel();
            fields.Add(1, "a", false, MType.monaghese).Wait();
            fields.Add(202, "b", true, MType.estelam).Wait();
            fields.DeleteAll().Wait();
            // After DeleteAll, Get returns null for an empty store rather than an empty
            // collection.
            Assert.Null(fields.Get());
        }

        [Fact]
        public void BoxHandsAnObjectOnOnce()
        {
            var id = Box.Save(MType.estelam);
            Assert.Equal(MType.estelam, Box.Load<MType>(id));
            // A saved value can be loaded once; a second Load with the same id gives
            // default(MType).
            Assert.Equal(default(MType), Box.Load<MType>(id));
        }
    }
}
