using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using FileHandler;
using FileHandler.MemoryMap;
using FileHandler.XML;
using Xunit;

namespace EVDARIA.Tests.FileHandler
{
    public class Sample
    {
        public string Name { get; set; }
        public List<int> Values { get; set; }
    }

    public class FileHandlerTests : IDisposable
    {
        private const string MEMORY_MAP =
            "<MemoryDatabase><Settings><Endianness>{0}</Endianness></Settings>" +
            "<SectionList><DALIMemoryBankID>11264</DALIMemoryBankID><MainEntry><Identifier>MB44</Identifier><Name>Bank 44</Name><Type>Info</Type></MainEntry>" +
            "<EntryList><Identifier>Level</Identifier><Address>3</Address><Size>2</Size><Count>1</Count><Access>Read</Access><Max>100</Max>" +
            "<ValueList><ValueListEntry><Value>1</Value><Text>On</Text></ValueListEntry></ValueList></EntryList>" +
            "<EntryList><Identifier>Level</Identifier><Address>7</Address><Size>1</Size><Count>4</Count></EntryList></SectionList>" +
            "<SectionList><DALIMemoryBankID>256</DALIMemoryBankID><MainEntry><Identifier>MB1</Identifier></MainEntry>" +
            "<EntryList><Identifier>Gtin</Identifier><Address>3</Address><Size>6</Size><Count>1</Count></EntryList></SectionList></MemoryDatabase>";

        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "evdaria-fh-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(_dir, true);

        private string PathOf(string name) => Path.Combine(_dir, name);

        [Fact]
        public void CsvWrittenIsReadBackWithSemicolonsReplacedAndAppendKeepsLines()
        {
            string path = PathOf("data.csv");
            FileAccessor.WriteCSVfile(path, new List<List<string>> { new List<string> { "a;b", "c" } }, false);
            FileAccessor.WriteCSVfile(path, new List<List<string>> { new List<string> { "d" } }, true);

            var read = FileAccessor.ReadCSVfile(path);

            Assert.Equal(new[] { "a_b", "c" }, read[0]);
            Assert.Equal(new[] { "d" }, read[1]);
            FileAccessor.WriteCSVfile(path, new List<List<string>> { new List<string> { "e" } }, false);
            Assert.Single(FileAccessor.ReadCSVfile(path));
            Assert.Empty(FileAccessor.ReadCSVfile(PathOf("missing.csv")));
        }

        [Fact]
        public void XmlSavedIsLoadedBack()
        {
            string path = PathOf("sample.xml");
            INonStaticFileAccessor accessor = new NonStaticFileAccessor();
            accessor.SaveObjectToXml(path, new Sample { Name = "n", Values = new List<int> { 1, 2 } }, typeof(Sample));

            var loaded = (Sample)accessor.Load(path, typeof(Sample));

            Assert.Equal("n", loaded.Name);
            Assert.Equal(new[] { 1, 2 }, loaded.Values);
            Assert.Equal("n", ((Sample)FileAccessor.DeserializeXMLFile(path, typeof(Sample))).Name);
        }

        [Fact]
        public void EncryptedFileHoldsNoPlainTextAndLoadsBack()
        {
            string path = PathOf("secret.enc");
            INonStaticFileAccessor accessor = new NonStaticFileAccessor();
            accessor.SerializeObjectAndEncrypt(new Sample { Name = "secret name" }, path);

            Assert.DoesNotContain("secret name", File.ReadAllText(path));
            Assert.Equal("secret name", ((Sample)accessor.DeserializeEncryptedXmlFile(path, typeof(Sample))).Name);

            FileAccessor.SaveAndEncrypt(path, "line 1\r\nline 2 äö");
            Assert.Equal("line 1\r\nline 2 äö", FileAccessor.LoadEncryptedFile(path));
        }

        [Fact]
        public void MemoryMapFindsItemsByNameAndByAddress()
        {
            var map = new MemoryMapper();
            map.Initialize(string.Format(MEMORY_MAP, "Big"));

            DataContainerItem level = map.GetItem("MB44", "Level");
            Assert.True(map.BigEndian);
            Assert.True(map.ItemExists("MB44", "Level"));
            Assert.False(map.ItemExists("MB1", "Level"));
            Assert.Null(map.GetItem("MB1", "Level"));
            Assert.Equal(3, level.Addr);
            Assert.Equal(0x2C00, level.DC);
            Assert.Equal("MB44", level.DCName);
            Assert.Equal(AccessType.Read, level.Access);
            Assert.Equal(100, level.Max);
            Assert.Null(level.Min);
            Assert.Equal("On", level.ValueList.Single().SText);
            Assert.Same(level, map.GetItem(0x2C00, 3));
            Assert.Equal(4, map.GetItem(0x2C00, 7).Count);
            Assert.Equal("Gtin", map.GetItem(0x100, 3).Identifier);
            Assert.Null(map.GetItem(0x100, 7));

            var containers = map.GetDataContainers();
            Assert.Equal(new[] { "MB44", "MB1" }, containers.Keys);
            Assert.Equal("Bank 44", containers["MB44"].Label);
            Assert.Equal(string.Empty, containers["MB1"].Label);
            Assert.Equal(2, containers["MB44"].DCItems.Count);
        }

        [Fact]
        public void MemoryMapLoadsFromEncryptedAndPlainFiles()
        {
            string encrypted = PathOf("map.mb1"), plain = PathOf("map.mb0");
            FileAccessor.SaveAndEncrypt(encrypted, string.Format(MEMORY_MAP, "Little"));
            File.WriteAllText(plain, string.Format(MEMORY_MAP, "Big"));
            var fromEncrypted = new MemoryMapper();
            var fromPlain = new MemoryMapper();

            fromEncrypted.Initialize(encrypted, true);
            fromPlain.Initialize(plain, false);

            Assert.False(fromEncrypted.BigEndian);
            Assert.True(fromPlain.BigEndian);
            Assert.Equal(6, fromEncrypted.GetItem("MB1", "Gtin").Size);
        }

        [Fact]
        public void ExcelExportWritesTheTable()
        {
            string path = PathOf("export.xlsx");
            var table = new DataTable();
            table.Columns.Add("Feature");
            table.Rows.Add("Dali102");

            global::FileHandler.Excel.ExcelHandler.ToExcel(table, path, "Sheet1");

            using (var workbook = new ClosedXML.Excel.XLWorkbook(path))
            {
                Assert.Equal("Dali102", workbook.Worksheet("Sheet1").Cell(2, 1).GetString());
            }
        }
    }
}
