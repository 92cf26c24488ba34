// Stand-in for the CardDAV client library that Fm_SetUsers calls, written for this project from
// its one caller: real WebDAV/CardDAV over HTTP with Basic auth, only the members called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace CardDav
{
    public class Client
    {
        private const string PropFind = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
            + "<d:propfind xmlns:d=\"DAV:\"><d:prop><d:resourcetype/><d:getetag/></d:prop></d:propfind>";

        private Uri _server;
        private readonly string _user;
        private readonly string _password;

        public Client(string url, string user, string password)
        {
            SetServer(url);
            _user = user;
            _password = password;
        }

        /// <summary>Sets the collection that Get and GetVCard work on.</summary>
        public void SetServer(string url)
        {
            _server = new Uri(url.EndsWith("/") ? url : url + "/");
        }

        /// <summary>PROPFIND with Depth 1: the address books and cards at the server address.</summary>
        public Response Get()
        {
            using (WebClient client = Open())
            {
                client.Headers["Depth"] = "1";
                client.Headers[HttpRequestHeader.ContentType] = "application/xml; charset=utf-8";
                return new Response(_server, XDocument.Parse(client.UploadString(_server, "PROPFIND", PropFind)));
            }
        }

        /// <summary>GET of one card of the server's collection.</summary>
        public VCard GetVCard(string id)
        {
            using (WebClient client = Open())
            {
                return new VCard(client.DownloadString(new Uri(_server, id)));
            }
        }

        private WebClient Open()
        {
            var client = new WebClient { Encoding = Encoding.UTF8 };
            client.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_user + ":" + _password));
            return client;
        }
    }

    /// <summary>A PROPFIND multistatus answer: address book collections and the cards (non-collections).</summary>
    public class Response
    {
        private static readonly XNamespace Dav = "DAV:";
        private static readonly XNamespace CardDav = "urn:ietf:params:xml:ns:carddav";

        internal Response(Uri server, XDocument multistatus)
        {
            foreach (XElement response in multistatus.Descendants(Dav + "response"))
            {
                var url = new Uri(server, response.Element(Dav + "href").Value.Trim());
                if (response.Descendants(CardDav + "addressbook").Any())
                {
                    AddressBooks.Add(new AddressBook { Url = url });
                }
                else if (!response.Descendants(Dav + "collection").Any())
                {
                    Cards.Add(new Card { Id = url.Segments.Last() });
                }
            }
        }

        public List<AddressBook> AddressBooks { get; } = new List<AddressBook>();

        public List<Card> Cards { get; } = new List<Card>();

        public override string ToString()
        {
            return string.Join("\r\n", AddressBooks.Select(a => "AddressBook: " + a.Url).Concat(Cards.Select(c => "Card: " + c.Id)));
        }
    }

    public class AddressBook
    {
        public Uri Url { get; set; }
    }

    public class Card
    {
        public string Id { get; set; }
    }

    public class VCard
    {
        private readonly string _text;

        internal VCard(string text)
        {
            _text = text;
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
