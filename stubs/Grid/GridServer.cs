// Stand-in for the servers on the other computers, all on 127.0.0.1: the world grid (port 9000),
// its remote admin (16384) and the remote computer that starts agents (1013). Plain and small.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Grid
{
    /// <summary>
    /// Serves three loopback TCP ports, each connection on its own background thread, and shares
    /// one account table and presence table, always changed under lock(this), among them. On the
    /// grid port a LOGIN line registers the avatar; each UPDATE line stores its position and
    /// animations and answers with the other present avatars and the prims of its region, read once
    /// from the world file, plus a clock line whose microseconds run at rate times real time. The
    /// admin port reads an HTTP body of Content-Length bytes, creates an account on
    /// admin_create_user and answers with success and the new id. The remote port requires the
    /// first read to be exactly instantiationRequest, answers understoodProceed, reads until the
    /// peer closes and, when an agent folder is set, runs Agent.exe under mono with the text after
    /// the parameter list prefix. Start opens all three ports and Stop closes them, which ends each
    /// accept loop.
    /// </summary>
    public class GridServer
    {
        #region Fields
        public const int GRID_PORT = 9000;
        public const int ADMIN_PORT = 16384;
        public const int REMOTE_PORT = 1013;
        private const double WORLD_DAY_USEC = 4.0 * 3600 * 1000000;   // a world day is 4 hours
        private const string PARAMETER_LIST = "parameter list#";
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private class Account { public string password; public string id; }

        private class Presence
        {
            public string id, first, last, region;
            public float x, y, z;
            public string animations = "-";
        }

        private class Prim
        {
            public string region, name, description;
            public float x, y, z;
        }

        private readonly double rate;
        private readonly string agentFolder;
        private readonly TextWriter log;
        private readonly DateTime started = DateTime.UtcNow;
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        private readonly Dictionary<string, Presence> present = new Dictionary<string, Presence>();
        private readonly List<Prim> prims = new List<Prim>();
        private readonly List<TcpListener> listeners = new List<TcpListener>();
        #endregion

        #region Constructor(s)
        /// <summary>
        /// rate: world seconds per real second (1440 makes a world day pass in 10 s); agentFolder:
        /// the folder of Agent.exe, or null to only print the agents asked for; worldFile: the prims.
        /// </summary>
        public GridServer(double rate, string agentFolder, string worldFile, TextWriter log)
        {
            this.rate = rate;
            this.agentFolder = agentFolder;
            this.log = TextWriter.Synchronized(log);
            foreach (string line in File.ReadAllLines(worldFile))
            {
                string[] w = line.Split(' ');
                if (line.StartsWith("#") || w.Length < 6) continue;
                prims.Add(new Prim { region = w[0], name = w[1], x = Parse(w[2]), y = Parse(w[3]), z = Parse(w[4]),
                    description = string.Join(" ", w.Skip(5)) });
            }
        }
        #endregion

        #region Methods
        public void Start()
        {
            Listen(GRID_PORT, ServeGrid);
            Listen(ADMIN_PORT, ServeAdmin);
            Listen(REMOTE_PORT, ServeRemote);
        }

        public void Stop()
        {
            foreach (TcpListener listener in listeners) listener.Stop();
            listeners.Clear();
        }

        private void Listen(int port, Action<TcpClient> serve)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            listeners.Add(listener);
            Thread accepter = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient connection = listener.AcceptTcpClient();
                        new Thread(() => serve(connection)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException) { }
            });
            accepter.IsBackground = true;
            accepter.Start();
        }

        private static float Parse(string value) { return float.Parse(value, Invariant); }
        private static string Format(float value) { return value.ToString(Invariant); }

        // ***** The world grid: one connection an avatar, a request a line, each answer ends with "END". *****
        private void ServeGrid(TcpClient connection)
        {
            Presence me = null;
            using (connection)
            using (StreamReader reader = new StreamReader(connection.GetStream()))
            using (StreamWriter writer = new StreamWriter(connection.GetStream()))
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] w = line.Split(' ');
                        if (w[0] == "LOGIN" && me == null) me = Login(w, writer);
                        else if (me == null) break;
                        else if (w[0] == "UPDATE") Update(me, w, writer);
                        else if (w[0] == "APPEARANCE") log.WriteLine("appearance of " + me.first + " " + me.last + ": " + line.Substring(11));
                        writer.WriteLine("END");
                        writer.Flush();
                        if (w[0] == "LOGOUT") break;
                    }
                }
                catch (IOException) { }
                if (me != null) Leave(me);
            }
        }

        // LOGIN first last password uri:region&x&y&z
        private Presence Login(string[] w, TextWriter writer)
        {
            string name = w[1] + " " + w[2];
            string[] start = w[4].Substring(4).Split('&');
            Presence me = new Presence { first = w[1], last = w[2], region = start[0],
                x = Parse(start[1]), y = Parse(start[2]), z = Parse(start[3]) };
            lock (this)
            {
                Account account;
                // An unknown name gets a new account with the password just sent, so the password
                // check below can only fail for a name that already exists; a real grid's login
                // refuses a name that has no account.
                if (!accounts.TryGetValue(name, out account)) account = CreateAccount(w[1], w[2], w[3]);
                if (account.password != w[3])
                {
                    log.WriteLine("login refused: " + name);
                    writer.WriteLine("FAIL Wrong password for " + name + ".");
                    return null;
                }
                me.id = account.id;
                present[me.id] = me;
            }
            log.WriteLine("login: " + name + " " + me.id + " at " + w[4]);
            writer.WriteLine(string.Join(" ", "AGENT", me.id, me.region, Format(me.x), Format(me.y), Format(me.z)));
            writer.WriteLine(Clock());
            return me;
        }

        /// <summary>
        /// The account of a new name, or null when the name exists.
        /// </summary>
        private Account CreateAccount(string first, string last, string password)
        {
            string name = first + " " + last;
            if (accounts.ContainsKey(name)) return null;
            Account account = new Account { password = password, id = Guid.NewGuid().ToString("D") };
            accounts[name] = account;
            log.WriteLine("account created: " + name + " " + account.id);
            return account;
        }

        private void Leave(Presence me)
        {
            lock (this)
            {
                Presence now;
                if (present.TryGetValue(me.id, out now) && now == me) present.Remove(me.id);
            }
            log.WriteLine("logout: " + me.first + " " + me.last);
        }

        // UPDATE x y z flying animations
        private void Update(Presence me, string[] w, TextWriter writer)
        {
            List<string> answer = new List<string>();
            lock (this)
            {
                me.x = Parse(w[1]); me.y = Parse(w[2]); me.z = Parse(w[3]);
                me.animations = w[5];
                foreach (Presence p in present.Values.Where(p => p.region == me.region && p != me))
                    answer.Add(string.Join(" ", "AVATAR", p.id, p.first, p.last, Format(p.x), Format(p.y), Format(p.z), p.animations));
            }
            foreach (Prim prim in prims.Where(p => p.region == me.region))
                answer.Add(string.Join(" ", "PRIM", Format(prim.x), Format(prim.y), Format(prim.z), prim.name, prim.description));
            answer.Add(Clock());
            foreach (string line in answer) writer.WriteLine(line);
        }

        private string Clock()
        {
            double usec = (DateTime.UtcNow - started).TotalMilliseconds * 1000.0 * rate;
            double sunPhase = 2 * Math.PI * (usec % WORLD_DAY_USEC) / WORLD_DAY_USEC;
            return "CLOCK " + ((ulong)usec).ToString(Invariant) + " " + sunPhase.ToString(Invariant);
        }

        // ***** The remote admin: admin_create_user over HTTP, answered and closed. *****
        private void ServeAdmin(TcpClient connection)
        {
            using (connection)
            {
                NetworkStream stream = connection.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                // The request line and headers, up to the blank line; the body is Content-Length long.
                int length = 0;
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                char[] body = new char[length];
                int read = 0, n;
                while (read < length && (n = reader.Read(body, read, length - read)) > 0) read += n;
                string request = new string(body);

                Dictionary<string, string> members = new Dictionary<string, string>();
                foreach (Match m in Regex.Matches(request, @"<name>(\w+)</name>\s*<value><\w+>([^<]*)</"))
                    members[m.Groups[1].Value] = m.Groups[2].Value;
                Account account = null;
                if (request.Contains("<methodName>admin_create_user</methodName>"))
                    lock (this) account = CreateAccount(members["user_firstname"], members["user_lastname"], members["user_password"]);

                string xml = "<?xml version=\"1.0\"?><methodResponse><params><param><value><struct>" +
                    "<member><name>success</name><value><boolean>" + (account != null ? "1" : "0") + "</boolean></value></member>" +
                    "<member><name>avatar_uuid</name><value><string>" + (account != null ? account.id : Guid.Empty.ToString("D")) +
                    "</string></value></member></struct></value></param></params></methodResponse>";
                byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " +
                    xml.Length + "\r\n\r\n" + xml);
                stream.Write(answer, 0, answer.Length);
                // The client reads until the close; what it sent after the body is read first, so
                // that the close is orderly.
                connection.Client.Shutdown(SocketShutdown.Send);
                connection.ReceiveTimeout = 2000;
                try { while (stream.Read(answer, 0, answer.Length) > 0) { } } catch (IOException) { }
            }
        }

        // ***** The remote computer: instantiationRequest, understoodProceed, then the parameter list. *****
        private void ServeRemote(TcpClient connection)
        {
            using (connection)
            {
                NetworkStream stream = connection.GetStream();
                byte[] buffer = new byte[2048];
                int n = stream.Read(buffer, 0, buffer.Length);
                if (Encoding.ASCII.GetString(buffer, 0, n) != "instantiationRequest") return;
                byte[] proceed = Encoding.ASCII.GetBytes("understoodProceed");
                stream.Write(proceed, 0, proceed.Length);

                StringBuilder message = new StringBuilder();
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0) message.Append(Encoding.ASCII.GetString(buffer, 0, n));
                log.WriteLine(message.ToString());
                if (agentFolder != null && message.ToString().StartsWith(PARAMETER_LIST))
                {
                    string launchLine = message.ToString().Substring(PARAMETER_LIST.Length);
                    Process.Start(new ProcessStartInfo("mono", "Agent.exe " + launchLine)
                        { WorkingDirectory = agentFolder, UseShellExecute = false });
                    log.WriteLine("agent started: " + launchLine);
                }
            }
        }
        #endregion
    }

    //==========================================================================================
    internal static class GridCode
    {
        /// <summary>
        /// Grid.exe [--rate world-seconds-per-second] [--agents folder-of-Agent.exe] [--world file]
        /// </summary>
        static void Main(string[] args)
        {
            double rate = 1;
            string agents = null;
            string world = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "world.txt");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--rate") rate = double.Parse(args[i + 1], CultureInfo.InvariantCulture);
                else if (args[i] == "--agents") agents = Path.GetFullPath(args[i + 1]);
                else if (args[i] == "--world") world = args[i + 1];
            }
            new GridServer(rate, agents, world, Console.Out).Start();
            Console.WriteLine("grid at 127.0.0.1:" + GridServer.GRID_PORT + ", remote admin at " + GridServer.ADMIN_PORT +
                ", remote computer at " + GridServer.REMOTE_PORT + "; Ctrl+C stops");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
