using System.Xml;

namespace I2PTalk
{
    /// <summary>
    /// Writes values in the form that ReadElementContentAsBoolean and ReadElementContentAsInt read.
    /// </summary>
    public static class XmlWriterExtensions
    {
        public static void WriteElementBoolean(this XmlWriter xmlWriter, string localName, bool value)
        {
            xmlWriter.WriteElementString(localName, XmlConvert.ToString(value));
        }

        public static void WriteElementInt(this XmlWriter xmlWriter, string localName, int value)
        {
            xmlWriter.WriteElementString(localName, XmlConvert.ToString(value));
        }
    }
}
