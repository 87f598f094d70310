/*
 * Holds the application's options, fills them with defaults at construction, and reads and writes
 * them as one XML file in isolated storage. Save writes the elements in a fixed order under an
 * I2PTalkSettings root with Version 1.0, and Load must read them back in exactly that order.
 * SamOptions is stored as a single semicolon-separated string of key=value pairs, and the two
 * private helpers convert it in each direction. Both Load and Save report any exception as a false
 * return instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Xml;

namespace I2PTalk
{
    public class Settings
    {
        public Identity Identity { get; set; }
        public bool ConnectAtStartup { get; set; }

        public AuthorizationPolicy AuthorizationPolicy { get; set; }
        public TimeSpan StatusUpdateInterval { get; set; }
        public TimeSpan StatusUpdateTimeout { get; set; }
        public bool SaveWindowLocation { get; set; }
        public bool ShowTimeStamps { get; set; }
        public Point WindowLocation { get; set; }
        public IncomingChatMessageAction IncomingChatMessageAction { get; set; }

        public string SamHost { get; set; }
        public int SamPort { get; set; }
        public Dictionary<string, string> SamOptions { get; set; }

        /// <summary>
        /// The isolated storage file name used by the parameterless Load and Save overloads.
        /// </summary>
        private readonly string settingsFileName = "settings.xml";

        /// <summary>
        /// Running the defaults first means any property that Load does not reach still has a
        /// defined value.
        /// </summary>
        public Settings()
        {
            ResetToDefault();
        }

        public bool Load()
        {
            return Load(settingsFileName);
        }

        /// <summary>
        /// Each ReadElementContentAs call needs the current node to be the named element, so a
        /// missing, renamed or reordered element throws and ends up as a false return.
        /// </summary>
        public bool Load(string fileName)
        {
            try
            {
                using (var storageStream = new IsolatedStorageFileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (var reader = XmlReader.Create(storageStream))
                {
                    // MoveToContent skips the declaration and whitespace. A wrong root name or
                    // version returns false before any property is changed.
                    if (reader.MoveToContent() != XmlNodeType.Element ||
                        reader.Name != "I2PTalkSettings" ||
                        reader.GetAttribute("Version") != "1.0")
                    {
                        return false;
                    }
                    // Moves past the root start tag, so the reads that follow begin at its first
                    // child.
                    reader.Read();

                    Identity = Identity.FromXml(reader);
                    ConnectAtStartup = reader.ReadElementContentAsBoolean("ConnectAtStartup", String.Empty);

                    string authString = reader.ReadElementContentAsString("AuthorizationPolicy", String.Empty);
                    // Parses the enum member name written by Enum.GetName in Save. An unknown name
                    // throws, and Load then returns false.
                    AuthorizationPolicy = (AuthorizationPolicy)Enum.Parse(typeof(AuthorizationPolicy), authString);

                    // Stored as whole milliseconds, so the 20-second default is saved and read
                    // back as 20000.
                    StatusUpdateInterval = TimeSpan.FromMilliseconds(reader.ReadElementContentAsInt("StatusUpdateInterval", String.Empty));
                    StatusUpdateTimeout = TimeSpan.FromMilliseconds(reader.ReadElementContentAsInt("StatusUpdateTimeout", String.Empty));
                    SaveWindowLocation = reader.ReadElementContentAsBoolean("SaveWindowLocation", String.Empty);

                    string windowLocation = reader.ReadElementContentAsString("WindowLocation", String.Empty);
                    // A count of 2 splits at the first comma, so "100,200" gives X=100 and Y=200.
                    // Text with no comma yields one element, and indexing [1] throws.
                    string[] windowLocationSplit = windowLocation.Split(new char[] { ',' }, 2);
                    WindowLocation = new Point(Convert.ToInt32(windowLocationSplit[0]), Convert.ToInt32(windowLocationSplit[1]));

                    ShowTimeStamps = reader.ReadElementContentAsBoolean("ShowTimeStamps", String.Empty);

                    string incomingChatMessageActionString = reader.ReadElementContentAsString("IncomingChatMessageAction", string.Empty);
                    IncomingChatMessageAction = (IncomingChatMessageAction) Enum.Parse(typeof(IncomingChatMessageAction), incomingChatMessageActionString);

                    SamHost = reader.ReadElementContentAsString("SamHost", String.Empty);
                    SamPort = reader.ReadElementContentAsInt("SamPort", String.Empty);
                    // An empty element parses to an empty dictionary.
                    SamOptions = GetSamOptionsFromString(reader.ReadElementContentAsString("SamOptions", String.Empty));
                }
            }
            catch
            {
                // This includes a missing file, since FileMode.Open does not create one.
                // Properties assigned before the failure keep their newly read values.
                return false;
            }
            return true;
        }

        /// <summary>
        /// The default options become "inbound.length=3;outbound.length=3;…" in insertion order. An
        /// empty dictionary gives an empty string.
        /// </summary>
        private string GetSamOptionsAsString()
        {
            return String.Join(";", SamOptions.Select(option => option.Key + "=" + option.Value));
        }

        /// <summary>
        /// Empty segments are skipped, so an empty string or a trailing ';' is accepted. A segment
        /// without exactly one '=' discards every pair parsed so far and returns an empty
        /// dictionary. A repeated key makes Dictionary.Add throw, which Load turns into false. Keys
        /// or values containing ';' or '=' cannot round-trip.
        /// </summary>
        private Dictionary<string, string> GetSamOptionsFromString(string s)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            foreach (string kvp in s.Split(';'))
            {
                if (kvp == String.Empty)
                {
                    continue;
                }

                string[] kvpSplit = kvp.Split('=');
                if (kvpSplit.Length != 2)
                {
                    return new Dictionary<string, string>();
                }
                
                dict.Add(kvpSplit[0], kvpSplit[1]);
            }

            return dict;
        }

        public bool Save()
        {
            return Save(settingsFileName);
        }

        /// <summary>
        /// FileMode.Create truncates an existing file. An exception after opening it therefore
        /// leaves only what had been written up to that point.
        /// </summary>
        public bool Save(string fileName)
        {
            try
            {
                using (var storageStream = new IsolatedStorageFileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                using (var writer = XmlWriter.Create(storageStream))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("I2PTalkSettings");
                    writer.WriteAttributeString("Version", "1.0");

                    Identity.WriteToXml(writer);
                    writer.WriteElementBoolean("ConnectAtStartup", ConnectAtStartup);
                    writer.WriteElementString("AuthorizationPolicy", Enum.GetName(typeof(AuthorizationPolicy), AuthorizationPolicy));
                    // The cast drops any fraction of a millisecond, matching the integer that Load
                    // reads.
                    writer.WriteElementInt("StatusUpdateInterval", (int)StatusUpdateInterval.TotalMilliseconds);
                    writer.WriteElementInt("StatusUpdateTimeout", (int)StatusUpdateTimeout.TotalMilliseconds);
                    writer.WriteElementBoolean("SaveWindowLocation", SaveWindowLocation);
                    // Written as "X,Y", the only format the split in Load accepts. Point.Empty is
                    // saved as "0,0".
                    writer.WriteElementString("WindowLocation", String.Format("{0},{1}", WindowLocation.X, WindowLocation.Y));
                    writer.WriteElementBoolean("ShowTimeStamps", ShowTimeStamps);
                    writer.WriteElementString("IncomingChatMessageAction", Enum.GetName(typeof(IncomingChatMessageAction), IncomingChatMessageAction));
                    writer.WriteElementString("SamHost", SamHost);
                    writer.WriteElementInt("SamPort", SamPort);
                    writer.WriteElementString("SamOptions", GetSamOptionsAsString());
                    
                    // Closes the root element, and WriteEndDocument then ends the document.
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Called by the constructor and available for a later reset. It replaces every property,
        /// including a new SamOptions dictionary, so a reference to the old dictionary keeps the
        /// old contents.
        /// </summary>
        public void ResetToDefault()
        {
            // No identity by default
            Identity = null;

            // Do not connect at startup by default
            ConnectAtStartup = false;

            // Ask for decisions on authentication
            AuthorizationPolicy = AuthorizationPolicy.Ask;
            
            // Update status information more or less frequently
            StatusUpdateInterval = TimeSpan.FromSeconds(20);
            StatusUpdateTimeout = TimeSpan.FromSeconds(75);

            // Save and restore the window location
            SaveWindowLocation = true;

            // The default location is invalid. The main window will use its default
            // position when the main window is displayed with an invalid window position
            WindowLocation = Point.Empty;

            // Show time stamps by default
            ShowTimeStamps = true;

            // Show the chat window for an incoming message, but don't blink 
            // or flash or play a sound by default
            IncomingChatMessageAction = IncomingChatMessageAction.ShowChatWindow;


            // Set default SAM settings
            SamHost = "localhost";
            // The port that SamHost is expected to accept connections on.
            SamPort = 7656;
            SamOptions = new Dictionary<string, string>();
            SamOptions.Add("inbound.length", "3");           // Peer-to-peer routing has builtin layered encryption, this is overkill
            SamOptions.Add("outbound.length", "3");
            SamOptions.Add("inbound.lengthVariance", "0");   // Since it is a fixed number of hops, no variance is necessary
            SamOptions.Add("outbound.lengthVariance", "0");

            SamOptions.Add("inbound.quantity", "2");         // We only need one tunnel for peer-to-peer routing, but having two
            SamOptions.Add("outbound.quantity", "2");        // increases the bandwidth ~25% as there will be no bottleneck anywhere
            SamOptions.Add("inbound.backupQuantity", "0");
            SamOptions.Add("outbound.backupQuantity", "0");    // Backup tunnels aren't necessary because the client checks tunnel status
        }
    }
}
