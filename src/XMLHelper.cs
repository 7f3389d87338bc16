using System;
using System.Xml;
using System.Text;
using XmlManagedMsg;

namespace DalteTo
{
    /// <summary>
    /// XML helper provides functionality to read and write to XML
    /// </summary>
    public class XMLHelper
    {
        private XMLEncoder _encoder = null;
        private XMLDecoder _decoder = null;
        private static EvDebugStandardWrapper debug = null;
        static XMLHelper()
        {
            // Created once per type, so every XMLHelper logs through the default logger chosen
            // when the type is first used.
            if(debug == null)
                debug = LogUtil.getLogger();
        }

        /// <summary>
        /// Replace UTF16 header if any
        /// </summary>
        public static bool ReplaceUTF16HeaderIfAny(ref string xmlData, string function = "ReplaceUTF16HeaderIfAny")
        {
            try
            {
                // Removes the utf-16 declaration so the string's declared encoding does not
                // conflict with how the string is later parsed, in any case ("UTF-16" too).
                if (string.IsNullOrEmpty(xmlData) == false && xmlData.IndexOf("encoding=\"utf-16\"", StringComparison.OrdinalIgnoreCase) > -1)
                {
                    debug.DebugLvl(function, 5, "found utf-16 header in requested input. Replacing it...");
                    // Only the encoding attribute is removed; the rest of the XML declaration
                    // stays.
                    xmlData = xmlData.Replace("encoding=\"utf-16\"", string.Empty, StringComparison.OrdinalIgnoreCase);
                }
            }
            catch (Exception ex)
            {
                debug.logException(function, ex);
                // False only means an exception was logged; true is returned whether or not
                // anything was replaced.
                return false;
            }
            return true;
        }

        public XMLHelper()
        {
            _encoder = new XMLEncoder();
            _decoder = new XMLDecoder();  
        }

        public object ReadXml(XmlDocument document, object target)
        {
            return _decoder.ReadXml(document, target);
        }
        public object ReadXml(string path, object target,bool isFile)
        {
            return _decoder.ReadXml(path, target, isFile);
        }

        public object ReadXml(StringBuilder text, object target)
        {
            return _decoder.ReadXml(text, target);
        }

        /// <summary>
        /// Reads the Xml into an object
        /// </summary>
        /// <param name="xml">Input Xml in string</param>
        /// <param name="target">Target object in which the xml needs to be read into</param>
        /// <returns>Object with xml values filled in</returns>
        public static object ReadXml(string xml, object target)
        {
            try
            {
                // Decode failures are logged with the full input and yield null, so callers must
                // check for null instead of catching.
                return XMLDecoder.ReadXml(xml, target);
            }
            catch (Exception ex)
            {
                string function = "XMLHelper:ReadXml";
                debug.DebugLvl(function, 1, "Exception while decoding : Input XML : [{0}], TargerObject : [{1}] ,", xml, target);
                debug.logException(function, ex);
            }
            return null;          
        }

        /// <summary>
        /// ReadXml
        /// </summary>
        public static object ReadXml(string xml, object target, string namespaceName, string assembly)
        {
            try
            {
                return XMLDecoder.ReadXml(xml, target, namespaceName, assembly);

            }
            catch (Exception ex)
            {
                string function = "XMLHelper:ReadXml(4)";
                debug.DebugLvl(function, 1, "Exception while decoding : Input XML : [{0}], TargerObject : [{1}] ,namespaceName : [{2}],assembly : [{3}]", xml, target, namespaceName, assembly);
                debug.logException(function, ex);
            }
            return null;
        }
        
        public static string encodeWithIndent(object obj)
        {
            // Uses the encoder's default output; the name suggests indentation but that depends on
            // XMLEncoder.encode.
            return XMLEncoder.encode(obj);
        }

        /// <summary>
        /// Encodes the input object into XML
        /// </summary>
        /// <param name="value">Input Object</param>
        /// <returns>Xml Encoded string</returns>
        public static string encode(object value)
        {
            XMLEncoder enc = new XMLEncoder();
            // Output has no indentation, unlike encodeWithIndent.
            enc.SetNoIndent();
            return enc.encodeObject(value);
        }

        /// <summary>
        /// Encodes the input object into XML
        /// </summary>
        /// <param name="value">Input Object</param>
        /// <param name="format">To be XML formatted or not</param>
        /// <returns>Xml Encoded string</returns>  
        public static string encode(object value, bool format)
        {
            return XMLEncoder.encode(value, format);
        }

        /// <summary>
        /// Converts the input object to XML string
        /// </summary>
        /// <param name="value">Input Object</param>
        /// <param name="format">Whether to format the XML or not.</param>
        public string write(object value, bool format)
        {
            return _encoder.write(value, format, false);
        }

    }
}
