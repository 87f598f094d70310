/*
 * Holds the name, display name and destination of a blocked contact, and reads and writes them as
 * one XML element. The setters are private and only the constructor assigns them, so an entry does
 * not change once built.
 */
using System.Xml;

namespace I2PTalk
{
    /// <summary>
    /// Datagrams from ContactDestination are ignored while the entry is in the block list.
    /// </summary>
    public class BlocklistEntry
    {
        public string ContactName { get; private set; }
        public string ContactDisplayName { get; private set; }
        public string ContactDestination { get; private set; }

        public BlocklistEntry(string contactName, string contactDisplayName, string contactDestination)
        {
            this.ContactName = contactName;
            this.ContactDisplayName = contactDisplayName;
            this.ContactDestination = contactDestination;
        }

        /// <summary>
        /// Reads the element WriteToXml writes and leaves the reader after it.
        /// </summary>
        public static BlocklistEntry FromXml(XmlReader xmlReader)
        {
            // The three children must appear with exactly these names and in this order, matching
            // WriteToXml; otherwise the reader throws XmlException.
            xmlReader.ReadStartElement("BlocklistEntry");
            string contactName = xmlReader.ReadElementContentAsString("ContactName", string.Empty);
            string contactDisplayName = xmlReader.ReadElementContentAsString("ContactDisplayName", string.Empty);
            string contactDestination = xmlReader.ReadElementContentAsString("ContactDestination", string.Empty);
            xmlReader.ReadEndElement();
            return new BlocklistEntry(contactName, contactDisplayName, contactDestination);
        }

        public void WriteToXml(XmlWriter xmlWriter)
        {
            // Any change to element names or order here must be mirrored in FromXml, or saved
            // block lists no longer load.
            xmlWriter.WriteStartElement("BlocklistEntry");
            xmlWriter.WriteElementString("ContactName", this.ContactName);
            xmlWriter.WriteElementString("ContactDisplayName", this.ContactDisplayName);
            xmlWriter.WriteElementString("ContactDestination", this.ContactDestination);
            xmlWriter.WriteEndElement();
        }
    }
}
