/*
 * Holds one entry of the contact list: the fields saved with the identity, plus runtime state that
 * other code updates. CreateNew builds a contact from user input. FromXml and WriteToXml move the
 * saved fields to and from one XML element in a fixed order. Any property not named on those paths
 * keeps its default.
 */
using System;
using System.Xml;

namespace I2PTalk
{
    /// <summary>
    /// Status, LastHeard, LastStatusUpdateSent and Profile live only while the program runs; the rest is
    /// saved with the identity.
    /// </summary>
    public class Contact
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// Starts as Offline, the enum's zero value, for both new and loaded contacts.
        /// </summary>
        public ContactStatus Status { get; set; }
        /// <summary>
        /// Starts at DateTime.MinValue for both new and loaded contacts.
        /// </summary>
        public DateTime LastHeard { get; set; }
        public DateTime? LastStatusUpdateSent { get; set; }
        public string AuthorizationMessage { get; set; }
        public bool PendingAuthorizationRequest { get; set; }
        public string Profile { get; set; }

        public static Contact CreateNew(string name, string displayName, string destination, string authorizationMessage, bool pendingAuthorizationRequest)
        {
            // Status, LastHeard, LastStatusUpdateSent and Profile keep their defaults here.
            return new Contact
            {
                Name = name,
                DisplayName = displayName,
                Destination = destination,
                AuthorizationMessage = authorizationMessage,
                PendingAuthorizationRequest = pendingAuthorizationRequest,
            };
        }

        /// <summary>
        /// Reads the element WriteToXml writes and leaves the reader after it.
        /// </summary>
        public static Contact FromXml(XmlReader xmlReader)
        {
            // The five children are read in the order WriteToXml writes them, and a missing or
            // reordered element makes the reader throw XmlException. PendingAuthorizationRequest
            // is parsed as an XML Schema boolean.
            xmlReader.ReadStartElement("Contact");
            Contact contact = new Contact();
            contact.Name = xmlReader.ReadElementContentAsString("Name", string.Empty);
            contact.DisplayName = xmlReader.ReadElementContentAsString("DisplayName", string.Empty);
            contact.Destination = xmlReader.ReadElementContentAsString("Destination", string.Empty);
            contact.AuthorizationMessage = xmlReader.ReadElementContentAsString("AuthorizationMessage", string.Empty);
            contact.PendingAuthorizationRequest = xmlReader.ReadElementContentAsBoolean("PendingAuthorizationRequest", string.Empty);
            xmlReader.ReadEndElement();
            return contact;
        }

        public void WriteToXml(XmlWriter xmlWriter)
        {
            // Only the five saved fields are written, so after a reload the runtime fields start
            // again from their defaults.
            xmlWriter.WriteStartElement("Contact");
            xmlWriter.WriteElementString("Name", this.Name);
            xmlWriter.WriteElementString("DisplayName", this.DisplayName);
            xmlWriter.WriteElementString("Destination", this.Destination);
            xmlWriter.WriteElementString("AuthorizationMessage", this.AuthorizationMessage);
            xmlWriter.WriteElementBoolean("PendingAuthorizationRequest", this.PendingAuthorizationRequest);
            xmlWriter.WriteEndElement();
        }
    }
}
