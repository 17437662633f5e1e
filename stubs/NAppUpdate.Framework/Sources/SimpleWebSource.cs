// Stand-in for NAppUpdate.Framework's SimpleWebSource, which the package registry does not serve:
// fetches the feed and the files it names over HTTP(S).
using System;
using System.Net;

namespace NAppUpdate.Framework.Sources
{
    public class SimpleWebSource
    {
        private readonly Uri _feedUrl;

        public SimpleWebSource(string feedUrl)
        {
            _feedUrl = new Uri(feedUrl);
        }

        public string GetUpdatesFeed()
        {
            using (var client = new WebClient())
            {
                return client.DownloadString(_feedUrl);
            }
        }

        public void GetData(string url, string path)
        {
            using (var client = new WebClient())
            {
                client.DownloadFile(new Uri(_feedUrl, url), path);
            }
        }
    }
}
