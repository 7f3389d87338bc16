// Stand-in for the outside XmlManagedMsg library: encodes and reads XML through
// System.Xml.Serialization.XmlSerializer for the object's own type, written from the calls that
// Dm2WebLib makes.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace XmlManagedMsg
{
    public class XMLEncoder
    {
        private bool _indent = true;

        public void SetNoIndent()
        {
            _indent = false;
        }

        public string encodeObject(object value)
        {
            return encode(value, _indent);
        }

        public static string encode(object value)
        {
            return encode(value, true);
        }

        public static string encode(object value, bool format)
        {
            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = format }))
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
            }
            return text.ToString();
        }

        public string write(object value, bool format, bool third)
        {
            return encode(value, format);
        }
    }

    /// <summary>
    /// Each ReadXml returns a new object of the target's type; malformed XML throws.
    /// </summary>
    public class XMLDecoder
    {
        public object ReadXml(XmlDocument document, object target)
        {
            return Read(new XmlNodeReader(document), target.GetType());
        }

        /// <summary>
        /// Reads the file at path when isFile, else path itself as XML.
        /// </summary>
        public object ReadXml(string path, object target, bool isFile)
        {
            return isFile ? Read(XmlReader.Create(path), target.GetType()) : ReadXml(path, target);
        }

        public object ReadXml(StringBuilder text, object target)
        {
            return ReadXml(text.ToString(), target);
        }

        public static object ReadXml(string xml, object target)
        {
            return Read(XmlReader.Create(new StringReader(xml)), target.GetType());
        }

        /// <summary>
        /// Without a target, the type is namespaceName.RootElementName from the named assembly.
        /// </summary>
        public static object ReadXml(string xml, object target, string namespaceName, string assembly)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xml));
            Type type = target == null ? null : target.GetType();
            if (type == null)
            {
                reader.MoveToContent();
                type = Assembly.Load(assembly).GetType(namespaceName + "." + reader.LocalName, true);
            }
            return Read(reader, type);
        }

        private static object Read(XmlReader reader, Type type)
        {
            using (reader)
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
