/*
 * Holds a pending request's three strings, set only in the constructor, and round-trips them
 * through XML. WriteToXml writes an AuthorizationRequest element with ContactName,
 * ContactDestination and AuthorizationMessage children, and FromXml reads those children back in
 * that same order.
 */
using System.Xml;

namespace I2PTalk
{
    /// <summary>
    /// A status update from someone not in the contact list, waiting for the user to accept or
    /// decline it.
    /// </summary>
    public class AuthorizationRequest
    {
        public string ContactName { get; private set; }
        public string ContactDestination { get; private set; }
        public string AuthorizationMessage { get; private set; }

        public AuthorizationRequest(string contactName, string contactDestination, string authorizationMessage)
        {
            this.ContactName = contactName;
            this.ContactDestination = contactDestination;
            this.AuthorizationMessage = authorizationMessage;
        }

        /// <summary>
        /// Reads the element WriteToXml writes and leaves the reader after it.
        /// </summary>
        public static AuthorizationRequest FromXml(XmlReader xmlReader)
        {
            xmlReader.ReadStartElement("AuthorizationRequest");
            // The local name is checked, so children must come in the order WriteToXml writes
            // them; a missing or reordered child makes the reader throw XmlException.
            string contactName = xmlReader.ReadElementContentAsString("ContactName", string.Empty);
            string contactDestination = xmlReader.ReadElementContentAsString("ContactDestination", string.Empty);
            string authorizationMessage = xmlReader.ReadElementContentAsString("AuthorizationMessage", string.Empty);
            // Consumes the closing tag, so the next read starts after this element.
            xmlReader.ReadEndElement();
            return new AuthorizationRequest(contactName, contactDestination, authorizationMessage);
        }

        public void WriteToXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("AuthorizationRequest");
            // A null property is written as an empty element, which FromXml reads back as an empty
            // string rather than null.
            xmlWriter.WriteElementString("ContactName", this.ContactName);
            xmlWriter.WriteElementString("ContactDestination", this.ContactDestination);
            xmlWriter.WriteElementString("AuthorizationMessage", this.AuthorizationMessage);
            xmlWriter.WriteEndElement();
        }
    }
}
