// Stand-in for the OpenMetaverse client library's grid client: only the members that this project
// calls. It talks to the grid (stubs/Grid) at the host and port of Settings.LOGIN_SERVER in a
// few plain text lines, each request answered by lines that end with "END":
//   LOGIN first last password uri:region&x&y&z -> AGENT id region x y z, CLOCK usec sunphase | FAIL message
//   UPDATE x y z flying animations             -> AVATAR id first last x y z animations..., PRIM x y z name description..., CLOCK usec sunphase
//   APPEARANCE item names                      -> (nothing)
//   LOGOUT                                     -> (nothing), then the grid closes the connection
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace OpenMetaverse
{
    public class GridClient
    {
        private const int UPDATE_INTERVAL = 250;
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        public NetworkManager Network;
        public AgentManager Self;
        public AppearanceManager Appearance;
        public GridManager Grid;

        private TcpClient connection = null;
        private StreamReader reader = null;
        private StreamWriter writer = null;
        private Thread updater = null;

        public GridClient()
        {
            Network = new NetworkManager(this);
            Self = new AgentManager();
            Appearance = new AppearanceManager(this);
            Grid = new GridManager();
        }

        internal static string Format(float value) { return value.ToString(Invariant); }
        internal static float Parse(string value) { return float.Parse(value, Invariant); }

        internal void Connect()
        {
            Uri server = new Uri(Settings.LOGIN_SERVER);
            connection = new TcpClient(server.Host, server.Port);
            reader = new StreamReader(connection.GetStream());
            writer = new StreamWriter(connection.GetStream());
            writer.AutoFlush = true;
        }

        internal void Disconnect()
        {
            lock (this)
            {
                if (connection != null) connection.Close();
                connection = null;
            }
        }

        /// <summary>
        /// Sends one request line and returns the answer's lines without the closing "END".
        /// </summary>
        internal List<string> Request(string line)
        {
            lock (this)
            {
                if (connection == null) throw new IOException("not connected");
                writer.WriteLine(line);
                List<string> answer = new List<string>();
                string reply;
                while ((reply = reader.ReadLine()) != null && reply != "END")
                    answer.Add(reply);
                if (reply == null) throw new IOException("the grid closed the connection");
                return answer;
            }
        }

        internal void StartUpdates()
        {
            updater = new Thread(UpdateLoop);
            updater.IsBackground = true;
            updater.Start();
        }

        private void UpdateLoop()
        {
            try
            {
                while (connection != null)
                {
                    Thread.Sleep(UPDATE_INTERVAL);
                    Update();
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // The connection ended; the region stays as it was last seen.
            }
        }

        /// <summary>
        /// Sends the own position, flying flag and animations; takes back the others in the
        /// region, the region's prims and the clock.
        /// </summary>
        private void Update()
        {
            Vector3 p = Self.SimPosition;
            string animations = string.Join(",", Self.PlayingAnimations().Select(a => a.ToString()));
            List<string> answer = Request(string.Join(" ", "UPDATE", Format(p.X), Format(p.Y), Format(p.Z),
                Self.Flying ? "1" : "0", animations.Length > 0 ? animations : "-"));
            List<Avatar> avatars = new List<Avatar>();
            List<Primitive> prims = new List<Primitive>();
            foreach (string line in answer)
            {
                string[] w = line.Split(' ');
                if (w[0] == "AVATAR")
                {
                    Avatar av = new Avatar();
                    av.ID = new UUID(w[1]);
                    av.FirstName = w[2];
                    av.LastName = w[3];
                    av.Position = new Vector3(Parse(w[4]), Parse(w[5]), Parse(w[6]));
                    if (w[7] != "-") av.Animations = w[7].Split(',').Select(a => new UUID(a)).ToList();
                    avatars.Add(av);
                }
                else if (w[0] == "PRIM")
                {
                    Primitive prim = new Primitive();
                    prim.Position = new Vector3(Parse(w[1]), Parse(w[2]), Parse(w[3]));
                    prim.Name = w[4];
                    prim.Description = string.Join(" ", w.Skip(5));
                    prims.Add(prim);
                }
                else Grid.Read(w);
            }
            Network.CurrentSim.ObjectsAvatars = avatars;
            Network.CurrentSim.ObjectsPrimitives = prims;
        }
    }

    //==========================================================================================
    public class NetworkManager
    {
        private readonly GridClient client;

        public string LoginMessage = "";
        public Simulator CurrentSim = null;
        public List<Simulator> Simulators = new List<Simulator>();

        internal NetworkManager(GridClient owner) { client = owner; }

        /// <summary>
        /// Logs in at a start location "uri:region&x&y&z"; false, with LoginMessage, when the grid
        /// can't be reached or refuses. The channel and version are not used by the grid.
        /// </summary>
        public bool Login(string firstName, string lastName, string password, string channel, string start, string version)
        {
            List<string> answer;
            try
            {
                client.Connect();
                answer = client.Request(string.Join(" ", "LOGIN", firstName, lastName, password, start));
            }
            catch (Exception e) when (e is IOException || e is SocketException)
            {
                client.Disconnect();
                LoginMessage = e.Message;
                return false;
            }
            if (!answer[0].StartsWith("AGENT "))
            {
                client.Disconnect();
                LoginMessage = answer[0].Substring(answer[0].IndexOf(' ') + 1);
                return false;
            }
            string[] agent = answer[0].Split(' ');
            client.Self.AgentID = new UUID(agent[1]);
            client.Self.SimPosition = new Vector3(GridClient.Parse(agent[3]), GridClient.Parse(agent[4]), GridClient.Parse(agent[5]));
            CurrentSim = new Simulator(agent[2]);
            Simulators = new List<Simulator> { CurrentSim };
            client.Grid.Read(answer[1].Split(' '));
            LoginMessage = "OK";
            client.StartUpdates();
            return true;
        }

        public void Logout()
        {
            try
            {
                client.Request("LOGOUT");
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                // Already gone.
            }
            client.Disconnect();
        }
    }

    //==========================================================================================
    public class AgentManager
    {
        private readonly List<UUID> animations = new List<UUID>();

        public UUID AgentID = UUID.Zero;
        public Vector3 SimPosition = Vector3.Zero;
        internal bool Flying = false;

        public void Fly(bool start) { Flying = start; }

        public void AnimationStart(UUID animation, bool reliable)
        {
            lock (animations) if (!animations.Contains(animation)) animations.Add(animation);
        }

        public void AnimationStop(UUID animation, bool reliable)
        {
            lock (animations) animations.Remove(animation);
        }

        internal List<UUID> PlayingAnimations()
        {
            lock (animations) return new List<UUID>(animations);
        }

        /// <summary>
        /// Walks to a point of the current region; the grid learns it with the next update.
        /// </summary>
        public void AutoPilotLocal(int localX, int localY, float z)
        {
            SimPosition = new Vector3(localX, localY, z);
        }
    }

    //==========================================================================================
    public class AppearanceManager
    {
        private readonly GridClient client;
        private readonly List<InventoryItem> outfit = new List<InventoryItem>();

        internal AppearanceManager(GridClient owner) { client = owner; }

        public void AddToOutfit(InventoryItem wearableItem) { outfit.Add(wearableItem); }

        /// <summary>
        /// Sends the outfit, so that the others see it.
        /// </summary>
        public void RequestSetAppearance()
        {
            client.Request("APPEARANCE " + string.Join(", ", outfit.Select(i => i.Name)));
        }
    }

    //==========================================================================================
    public class GridManager
    {
        /// <summary>
        /// The world clock in microseconds.
        /// </summary>
        public ulong TimeOfDay = 0;
        /// <summary>
        /// The sun's place in the world's day, 0 to 2 pi.
        /// </summary>
        public float SunPhase = 0f;

        internal void Read(string[] clock)
        {
            if (clock[0] != "CLOCK") return;
            TimeOfDay = ulong.Parse(clock[1], CultureInfo.InvariantCulture);
            SunPhase = GridClient.Parse(clock[2]);
        }
    }

    //==========================================================================================
    public class Simulator
    {
        public string Name;
        public List<Avatar> ObjectsAvatars = new List<Avatar>();
        public List<Primitive> ObjectsPrimitives = new List<Primitive>();

        public Simulator(string name) { Name = name; }
    }

    public class Avatar
    {
        public UUID ID;
        public string FirstName;
        public string LastName;
        public Vector3 Position;
        public List<UUID> Animations = new List<UUID>();
    }

    public class Primitive
    {
        public string Name;
        public string Description;
        public Vector3 Position;
    }
}
