/*
 * Holds the local user's name, destination and profile together with contacts, blocked entries and
 * pending authorization requests, and saves or restores them as XML. CreateNew and FromXml are the
 * only ways to build an instance, and they alone set Name and the three lists, which have private
 * setters. FromXml reads elements in exactly the order WriteToXml writes them: Name, Destination,
 * Profile, then the Contacts, Blocklist and AuthorizationRequests wrappers. Any change to one of
 * the two methods must be mirrored in the other.
 */
using System.Collections.Generic;
using System.Xml;

namespace I2PTalk
{
    public class Identity
    {
        public string Name
        {
            get;
            private set;
        }

        public string Destination
        {
            get;
            set;
        }

        public string Profile
        {
            get;
            set;
        }

        public List<Contact> Contacts
        {
            get;
            private set;
        }

        public List<BlocklistEntry> Blocklist
        {
            get;
            private set;
        }

        public List<AuthorizationRequest> AuthorizationRequests
        {
            get;
            private set;
        }

        private Identity()
        {
        }

        public static Identity CreateNew(string name, string profile)
        {
            // Destination stays null until it is assigned, so a fresh identity yields an empty
            // address.
            return new Identity
            {
                Name = name,
                Profile = profile,
                Contacts = new List<Contact>(),
                Blocklist = new List<BlocklistEntry>(),
                AuthorizationRequests = new List<AuthorizationRequest>(),
            };
        }
        public string GetI2PTalkAddress()
        {
            if (!string.IsNullOrEmpty(this.Destination))
            {
                // Keeps only the first 516 characters of Destination, so it must be at least that
                // long or Substring throws. For example, name "Alice" gives "i2ptalk:Alice:"
                // followed by those characters.
                return "i2ptalk:" + this.Name + ':' + this.Destination.Substring(0, 516);
            }
            return string.Empty;
        }

        public static Identity FromXml(XmlReader xmlReader)
        {
            Identity identity = new Identity();
            xmlReader.ReadStartElement("Identity");
            identity.Name = xmlReader.ReadElementContentAsString("Name", string.Empty);
            identity.Destination = xmlReader.ReadElementContentAsString("Destination", string.Empty);
            identity.Profile = xmlReader.ReadElementContentAsString("Profile", string.Empty);
            xmlReader.ReadStartElement("Contacts");
            identity.Contacts = new List<Contact>();
            // The loop stops at the first node that is not a Contact element, so each
            // Contact.FromXml call has to leave the reader just past its own element.
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "Contact")
            {
                identity.Contacts.Add(Contact.FromXml(xmlReader));
            }
            // An empty list is written as a self-closing element, which ReadStartElement consumes
            // whole, so there is no end tag to read. When entries were read, the closing tag is
            // still pending and must be consumed here.
            if (identity.Contacts.Count > 0)
            {
                xmlReader.ReadEndElement();
            }
            xmlReader.ReadStartElement("Blocklist");
            identity.Blocklist = new List<BlocklistEntry>();
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "BlocklistEntry")
            {
                identity.Blocklist.Add(BlocklistEntry.FromXml(xmlReader));
            }
            if (identity.Blocklist.Count > 0)
            {
                xmlReader.ReadEndElement();
            }
            xmlReader.ReadStartElement("AuthorizationRequests");
            identity.AuthorizationRequests = new List<AuthorizationRequest>();
            while (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "AuthorizationRequest")
            {
                identity.AuthorizationRequests.Add(AuthorizationRequest.FromXml(xmlReader));
            }
            if (identity.AuthorizationRequests.Count > 0)
            {
                xmlReader.ReadEndElement();
            }
            xmlReader.ReadEndElement();
            return identity;
        }

        public void WriteToXml(XmlWriter xmlWriter)
        {
            xmlWriter.WriteStartElement("Identity");
            xmlWriter.WriteElementString("Name", this.Name);
            xmlWriter.WriteElementString("Destination", this.Destination);
            xmlWriter.WriteElementString("Profile", this.Profile);
            // The wrapper is written even for an empty list, because FromXml requires each of the
            // three with ReadStartElement.
            xmlWriter.WriteStartElement("Contacts");
            foreach (Contact contact in this.Contacts)
            {
                contact.WriteToXml(xmlWriter);
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("Blocklist");
            foreach (BlocklistEntry blocklistEntry in this.Blocklist)
            {
                blocklistEntry.WriteToXml(xmlWriter);
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("AuthorizationRequests");
            foreach (AuthorizationRequest request in this.AuthorizationRequests)
            {
                request.WriteToXml(xmlWriter);
            }
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();
        }
    }
}
