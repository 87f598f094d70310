/*
 * Parses a space-separated reply line into leading description words and trailing KEY=VALUE
 * properties, returning null for malformed input; Success then checks that RESULT equals OK.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SamLib
{
    internal class Reply
    {
        public string Description { get; private set; }
        public IReadOnlyDictionary<string, string> Properties { get; private set; }

        private Reply() { }

        public static Reply Parse(string s)
        {
            var parts = new List<string>();
            int i = 0;
            int last = 0;

            // Splits on spaces outside double quotes; runs of spaces yield no empty parts because
            // a part is added only when last < i.
            while (i < s.Length)
            {
                char next = s[i];
                if (next == ' ')
                {
                    if (last < i)
                        parts.Add(s.Substring(last, i - last));
                    last = i + 1;
                }
                else if (next == '\"')
                {
                    // Skips to the closing quote so spaces inside a quoted value stay in one part;
                    // an unclosed quote returns null.
                    do
                        i++;
                    while (i < s.Length && s[i] != '\"');
                    if (i == s.Length)
                        return null;
                }

                i++;
            }
            if (last < s.Length)
                parts.Add(s.Substring(last));

            int desc = 0;
            // The description is every part before the first containing '='; e.g. "HELLO REPLY
            // RESULT=OK" gives "HELLO REPLY" plus one property.
            while (desc < parts.Count && !parts[desc].Contains('='))
                desc++;
            // A line that starts with a property has no description and is rejected.
            if (desc == 0)
                return null;

            var properties = new Dictionary<string, string>(parts.Count - desc);
            for (int j = desc; j < parts.Count; j++)
            {
                var entry = parts[j];
                var split = entry.Split(new[] { '=' }, 2);
                if (split.Length != 2)
                    return null;
                // Surrounding quotes are stripped from the value; a repeated key makes Add throw.
                properties.Add(split[0], split[1].Trim('"'));
            }
            var reply = new Reply();
            reply.Description = string.Join(" ", parts.ToArray(), 0, desc);
            reply.Properties = new ReadOnlyDictionary<string, string>(properties);
            return reply;
        }

        public bool Success
        {
            get
            {
                string result;
                return Properties.TryGetValue("RESULT", out result) && result == "OK";
            }
        }
    }
}
