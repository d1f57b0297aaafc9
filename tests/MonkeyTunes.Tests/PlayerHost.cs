using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using MediaMonkey;
using Solbelia.DACP;
using Solbelia.MonkeyTunes;
using SongsDB;
using Xunit;

namespace MonkeyTunes.Tests
{
    /// <summary>
    /// Every test that starts the DACP server on port 3689 is in this collection, so none run at once.
    /// </summary>
    [CollectionDefinition("port 3689")]
    public class Port3689 : ICollectionFixture<Port3689>
    {
    }

    /// <summary>
    /// The player stand-in on a library of its own, with the plug-in started in it as the player
    /// starts it, and a remote logged in.
    /// </summary>
    public sealed class PlayerHost : IDisposable
    {
        /// <summary>
        /// The guid every host pairs before it logs in; in the login path it is written as 16
        /// uppercase hex digits, 0x1234ABCD5678EF90.
        /// </summary>
        public const ulong PAIRED_GUID = 0x1234ABCD5678EF90;

        /// <summary>
        /// One folder per test process, so test runs in separate processes do not share settings,
        /// pairings or libraries.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "MonkeyTunes.Tests." + System.Diagnostics.Process.GetCurrentProcess().Id);

        static PlayerHost()
        {
            // the settings, pairings and log go to a folder of the tests' own
            Directory.CreateDirectory(Folder);
            // This is set in the static constructor, so it is in place before any host is made;
            // MainFormTests reads Folder before building its form, which runs this too.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            // Log output goes to a debug appender with a simple layout.
            log4net.Config.BasicConfigurator.Configure(new log4net.Appender.DebugAppender { Layout = new log4net.Layout.SimpleLayout() });
        }

        public PlayerHost()
        {
            // Each host gets a library file of its own, so one test's rating changes do not reach
            // another test.
            LibraryFile = Path.Combine(Folder, Guid.NewGuid() + ".db");
            CreateLibrary(LibraryFile);
            Application = new MediaMonkey.Application(LibraryFile);
            Plugin = new MonkeyTunesServer();
            Plugin.MediaMonkey = Application;
            Plugin.OnStartup();
            // The guid is paired before the login, because a guid that is not paired is refused
            // (PairingTests sees 503), and Get would then fail its status assert.
            PairingDatabase.AddPairing(PAIRED_GUID);
            // mlid in the login reply is the session id that Remote appends to later requests.
            SessionId = Dmap.Int(Dmap.Find(Get("/login?pairing-guid=0x" + PAIRED_GUID.ToString("X16")), "mlid"));
        }

        public string LibraryFile { get; private set; }
        public MediaMonkey.Application Application { get; private set; }
        public MonkeyTunesServer Plugin { get; private set; }
        public int SessionId { get; private set; }
        public SDBPlayer Player { get { return Application.Player; } }

        public static void CreateLibrary(string file)
        {
            Library library = new Library(file);
            // the README's example library
            library.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.sql")));
        }

        /// <summary>
        /// A request of the remote within its session.
        /// </summary>
        public byte[] Remote(string path, string userAgent = "Remote/1.0")
        {
            // With session 7, "/databases" becomes "/databases?session-id=7", and "/x?a=1" becomes
            // "/x?a=1&session-id=7".
            return Get(path + (path.Contains("?") ? "&" : "?") + "session-id=" + SessionId, userAgent);
        }

        public static byte[] Get(string path, string userAgent = "Remote/1.0")
        {
            int status;
            byte[] data = Get(path, out status, userAgent);
            // 204 is accepted too, since commands can answer with no body.
            Assert.True(status == 200 || status == 204, path + " answered " + status);
            return data;
        }

        public static byte[] Get(string path, out int status, string userAgent = "Remote/1.0")
        {
            HttpWebRequest request = (HttpWebRequest) WebRequest.Create("http://127.0.0.1:" + DACPServer.PORT + path);
            request.UserAgent = userAgent;
            // A 20 s timeout keeps a hung server from stalling the test run.
            request.Timeout = 20000;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse) request.GetResponse())
                {
                    status = (int) response.StatusCode;
                    MemoryStream body = new MemoryStream();
                    response.GetResponseStream().CopyTo(body);
                    return body.ToArray();
                }
            }
            catch (WebException e)
            {
                // HttpWebRequest throws on error statuses. When a response exists, its status is
                // returned with an empty body; without a response (for example, no connection) the
                // exception is rethrown.
                if (e.Response == null)
                {
                    throw;
                }
                status = (int) ((HttpWebResponse) e.Response).StatusCode;
                return new byte[0];
            }
        }

        /// <summary>
        /// The player shuts down, as when the user quits it.
        /// </summary>
        public void Dispose()
        {
            Application.Raise<ISDBApplicationEvents>(sink => sink.OnShutdown());
        }
    }

    /// <summary>
    /// Reads DMAP replies: a 4-byte tag, a 4-byte big-endian length, then the data.
    /// </summary>
    public static class Dmap
    {
        public static List<KeyValuePair<string, byte[]>> Items(byte[] data)
        {
            List<KeyValuePair<string, byte[]>> items = new List<KeyValuePair<string, byte[]>>();
            // Reads items while a full 8-byte header remains; shorter trailing bytes are ignored.
            // For a header "minm" with length 11, the item takes 11 bytes and i moves on by 19.
            for (int i = 0; i + 8 <= data.Length;)
            {
                int length = Int(new[] { data[i + 4], data[i + 5], data[i + 6], data[i + 7] });
                byte[] value = new byte[length];
                // A length that runs past the data makes Array.Copy throw.
                Array.Copy(data, i + 8, value, 0, length);
                items.Add(new KeyValuePair<string, byte[]>(Encoding.ASCII.GetString(data, i, 4), value));
                i += 8 + length;
            }
            return items;
        }

        /// <summary>
        /// Whether the data is a run of items, as a container holds.
        /// </summary>
        private static bool IsContainer(byte[] data)
        {
            int i = 0;
            while (i + 8 <= data.Length)
            {
                // A container is recognised when every tag has four letters and the lengths end
                // exactly at the data's end. For the string "MonkeyTunes", "Monk" passes but
                // "eyTu" read as a length overshoots the data, so it is not a container.
                for (int c = 0; c < 4; c++)
                {
                    if (!char.IsLetter((char) data[i + c]))
                    {
                        return false;
                    }
                }
                i += 8 + Int(new[] { data[i + 4], data[i + 5], data[i + 6], data[i + 7] });
            }
            // Empty data is never a container, so recursion stops at empty values.
            return i == data.Length && data.Length > 0;
        }

        public static List<byte[]> FindAll(byte[] data, string tag)
        {
            List<byte[]> found = new List<byte[]>();
            if (!IsContainer(data))
            {
                return found;
            }
            foreach (KeyValuePair<string, byte[]> item in Items(data))
            {
                if (item.Key == tag)
                {
                    found.Add(item.Value);
                }
                // Also recurses into matching items, so nested tags of the same name are found.
                // The order is depth-first: an item comes before what it contains, and earlier
                // items come before later ones.
                found.AddRange(FindAll(item.Value, tag));
            }
            return found;
        }

        public static byte[] Find(byte[] data, string tag)
        {
            List<byte[]> found = FindAll(data, tag);
            // Fails the test when the tag is missing, so callers can use the result directly.
            Assert.True(found.Count > 0, "no " + tag + " in the reply");
            return found[0];
        }

        public static List<string> Strings(byte[] data, string tag)
        {
            return FindAll(data, tag).ConvertAll(Str);
        }

        public static string Str(byte[] value)
        {
            return Encoding.UTF8.GetString(value);
        }

        public static int Int(byte[] value)
        {
            long number = 0;
            foreach (byte b in value)
            {
                // Big-endian: {0, 0, 1, 2} gives 258, and a one-byte {5} gives 5. Longer values
                // shift the higher bytes out of the int cast, keeping only the last four bytes.
                number = (number << 8) | b;
            }
            return (int) number;
        }
    }
}
