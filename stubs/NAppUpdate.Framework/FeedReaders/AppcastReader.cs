// Stand-in for NAppUpdate.Framework's AppcastReader, which the package registry does not serve:
// reads the enclosures of an appcast feed into the files it offers and their versions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NAppUpdate.Framework.FeedReaders
{
    public class AppcastReader
    {
        private static readonly XNamespace Sparkle = "http://www.andymatuschak.org/xml-namespaces/sparkle";

        /// <summary>
        /// Returns url-version pairs, where NAppUpdate's reader returns update tasks.
        /// </summary>
        public IList<KeyValuePair<string, Version>> Read(string feed) =>
            XDocument.Parse(feed).Descendants("item").Select(item => item.Element("enclosure"))
                .Select(enclosure => new KeyValuePair<string, Version>(
                    (string)enclosure.Attribute("url"), new Version((string)enclosure.Attribute(Sparkle + "version"))))
                .ToList();
    }
}
