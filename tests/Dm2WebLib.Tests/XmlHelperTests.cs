/*
 * Checks that XMLHelper turns objects into XML text and reads that text back into objects through
 * each of its ReadXml forms. One SampleItem with fixed values goes through encoding, and
 * AssertSample checks every result, so each read form must give an object of the same type with
 * the same values. Malformed XML and unknown root elements are expected to give null rather than
 * throw.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace DalteTo.Tests
{
    /// <summary>
    /// Round-trip payload with a string and an int property, so both text and number conversion are
    /// checked.
    /// </summary>
    public class SampleItem
    {
        public string Name { get; set; }
        public int Size { get; set; }
    }

    public class XmlHelperTests
    {
        private static void AssertSample(object read)
        {
            SampleItem item = Assert.IsType<SampleItem>(read);
            Assert.Equal("report", item.Name);
            Assert.Equal(42, item.Size);
        }

        [Fact]
        public void EncodedXmlReadsBackIntoAnEqualObject()
        {
            string xml = XMLHelper.encode(new SampleItem { Name = "report", Size = 42 });
            // Plain encode gives XML on one line; the indented forms are checked later to contain
            // line breaks.
            Assert.DoesNotContain("\n", xml);
            AssertSample(XMLHelper.ReadXml(xml, new SampleItem()));
        }

        [Fact]
        public void EveryReadXmlFormReadsTheValues()
        {
            string xml = XMLHelper.encodeWithIndent(new SampleItem { Name = "report", Size = 42 });
            Assert.Contains("\n", xml);
            Assert.Contains("\n", XMLHelper.encode(new SampleItem(), true));
            Assert.DoesNotContain("\n", new XMLHelper().write(new SampleItem(), false));

            XMLHelper helper = new XMLHelper();
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            // The file goes in the temporary test root next to the log folder and is written as
            // UTF-16, so the file form of ReadXml must handle that encoding.
            string file = Path.Combine(TestEnvironment.LogDir, "..", "sample.xml");
            File.WriteAllText(file, xml, Encoding.Unicode);

            AssertSample(helper.ReadXml(document, new SampleItem()));
            // The boolean picks the reading of the string: true treats it as a file path, and
            // false treats it as XML text.
            AssertSample(helper.ReadXml(file, new SampleItem(), true));
            AssertSample(helper.ReadXml(xml, new SampleItem(), false));
            AssertSample(helper.ReadXml(new StringBuilder(xml), new SampleItem()));
            // No target object is given, so the type must be resolved from the root element name
            // within the named namespace and assembly; an unknown root such as NoSuchType gives
            // null.
            AssertSample(XMLHelper.ReadXml(xml, null, "DalteTo.Tests", "Dm2WebLib.Tests"));
        }

        [Fact]
        public void MalformedXmlReadsAsNull()
        {
            Assert.Null(XMLHelper.ReadXml("<SampleItem><Name>", new SampleItem()));
            Assert.Null(XMLHelper.ReadXml("<NoSuchType />", null, "DalteTo.Tests", "Dm2WebLib.Tests"));
        }

        [Fact]
        public void Utf16HeaderIsRemoved()
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-16\"?><SampleItem />";
            // The call returns true when a header was found, and it rewrites the string in place,
            // dropping the encoding attribute but keeping the version.
            Assert.True(XMLHelper.ReplaceUTF16HeaderIfAny(ref xml));
            Assert.Equal("<?xml version=\"1.0\" ?><SampleItem />", xml);
        }
    }
}
