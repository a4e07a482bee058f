/*
 * Checks the database layer against a live database: the listing order, lookup by name, updates
 * matched by id and type, and issue links. Each test builds its names from a random id, so reruns
 * do not clash with rows left by earlier runs.
 */
using System;
using System.Xml.Linq;
using Xunit;

namespace telmeren.Ikelo.ConfigUpdate.Tests
{
    /// <summary>
    /// Runs against the local MariaDB set up by src/db/setup.sh; each test makes rows of its own.
    /// </summary>
    public class DataBaseTests
    {
        private static readonly Random random = new Random();

        internal static int NewID()
        {
            // The upper bound is exclusive, so ids run from 100000 to int.MaxValue - 1.
            return random.Next(100000, int.MaxValue);
        }

        private static XDocument Doc(string value)
        {
            return new XDocument(new XElement("Config", value));
        }

        [Fact]
        public void UploadedRowsAreListedNewestFirstAndLoadByName()
        {
            string older = "Test." + NewID(), newer = "Test." + NewID();
            Assert.True(DataBase.Upload(older, ProductTypes.Tatchi, Doc("a"), "x"));
            DataBase.Upload(newer, ProductTypes.Tatchi, Doc("b"), "y");
            // Substring(5) drops "Test." to get the id. The update time one minute ahead moves the
            // older row before the newer one in the list.
            DataBase.Update(int.Parse(older.Substring(5)), ProductTypes.Tatchi, Doc("c"), "z", DateTime.Now.AddMinutes(1));

            var products = DataBase.GetProducts(ProductTypes.Tatchi);
            Assert.True(products.IndexOf(older) < products.IndexOf(newer));
            Assert.DoesNotContain(older, DataBase.GetProducts(ProductTypes.Ikela));
            Assert.Equal("c", DataBase.GetXml(older).Root.Value);
            // A name with no row throws IndexOutOfRangeException rather than returning null.
            Assert.Throws<IndexOutOfRangeException>(() => DataBase.GetXml("Test.none"));
        }

        [Fact]
        public void UpdateMatchesTheIdAfterTheLastDotAndTheType()
        {
            int id = NewID();
            DataBase.Upload("Test.x." + id, ProductTypes.Ikela, Doc("a"), "x");

            // The id matches but the type does not, so no row changes and Update throws instead of
            // returning false.
            Exception error = Assert.Throws<Exception>(() => DataBase.Update(id, ProductTypes.Tatchi, Doc("b"), "y", DateTime.Now));
            Assert.Contains("0 rows affected", error.Message);
            Assert.True(DataBase.Update(id, ProductTypes.Ikela, Doc("b"), "y", DateTime.Now));
            Assert.Equal("b", DataBase.GetXml("Test.x." + id).Root.Value);
        }

        [Fact]
        public void PlanIOIssueIsSetByNameAndReadByIdAndType()
        {
            int id = NewID();
            DataBase.Upload("Test." + id, ProductTypes.Tatchi, Doc("a"), "x");

            Assert.Equal(-1, DataBase.GetPlanIOIssueID(id, ProductTypes.Tatchi));
            Assert.True(DataBase.SetPlanIOIssueID("Test." + id, 4711));
            Assert.Equal(4711, DataBase.GetPlanIOIssueID(id, ProductTypes.Tatchi));
            // Reading matches the type too, so the same id under another type still gives -1.
            Assert.Equal(-1, DataBase.GetPlanIOIssueID(id, ProductTypes.Ikelo));
            Assert.False(DataBase.SetPlanIOIssueID("Test.none", 1));
        }
    }
}
