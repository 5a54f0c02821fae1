using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Avatar.Agent.Cognition;
using OpenMetaverse;

namespace Avatar.Agent.Embodiment
{
    /// <summary>
    /// The agent's body in the virtual world: logs the avatar in through a GridClient, keeps its
    /// location, the world's day and its skin, senses the avatars and prims around it, and plays
    /// the reactions and behaviours it is given.
    /// </summary>
    public class Vehicle : SensingLimits
    {
        #region Fields
        private const string CHANNEL = "Avatar";
        private const string VERSION = "1.0";
        private const double WORLD_DAY_USEC = 4.0 * 3600 * 1000000;   // a world day is 4 hours
        private const float MEAN_TEMPERATURE = 55f;
        private const float TEMPERATURE_SWING = 20f;
        private static readonly InventoryItem MALE_SKIN =
            new InventoryItem(new UUID("0FFFFFFF-FFFF-FF20-FF01-FFFFFFFFFFFF")) { Name = "Ardi skin (male)" };
        private static readonly InventoryItem FEMALE_SKIN =
            new InventoryItem(new UUID("0FFFFFFF-FFFF-FF20-FF02-FFFFFFFFFFFF")) { Name = "Ardi skin (female)" };

        public XMLRPCHttpClient httpClient = new XMLRPCHttpClient();
        /// <summary>
        /// The logged-in client, by agent id.
        /// </summary>
        public Dictionary<UUID, GridClient> Clients = new Dictionary<UUID, GridClient>();

        private GridClient client = null;
        private UUID selfID = UUID.Zero;
        private string selfSex = "";
        private string selfRegion = "";
        private Vector3 simXYZ = Vector3.Zero;
        private int todaysDate = 0;
        private InventoryItem skin = null;
        // ***** What the prim snooper last sensed. *****
        private List<Members> members = new List<Members>();
        private float food = 0f;
        private float water = 0f;
        // ***** What the avatar plays now. *****
        private UUID reaction = UUID.Zero;
        private UUID behavior = UUID.Zero;
        private Timer primSnooper = null;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Each login starts the behaviour playing, the default one at first. The controller is not
        /// used.
        /// </summary>
        public Vehicle(Controller controller, UUID defaultBehavior)
        {
            behavior = defaultBehavior;

        } // end-Vehicle(controller, defaultBehavior)
        #endregion

        #region Methods
        /// <summary>
        /// Logs a new client in with { first, last, password, start location, login URL }, wearing
        /// the skin loaded before, if any; on failure prints the grid's message.
        /// </summary>
        public bool StartTheAvatar(string[] loginParams)
        {
            Settings.LOGIN_SERVER = loginParams[4];
            selfSex = SexOf(loginParams[0]);
            client = new GridClient();
            if (!client.Network.Login(loginParams[0], loginParams[1], loginParams[2], CHANNEL, loginParams[3], VERSION))
            {
                Console.WriteLine("Login failed: " + client.Network.LoginMessage);
                return false;
            }
            Clients[client.Self.AgentID] = client;
            if (skin != null) client.Appearance.AddToOutfit(skin);
            if (behavior != UUID.Zero) client.Self.AnimationStart(behavior, true);
            GetTheLocalDay();
            return true;

        } // end-method StartTheAvatar(loginParams)

        public UUID StartTheSelfID()
        {
            return client.Self.AgentID;
        }

        public void LogoutClient()
        {
            Clients.Remove(client.Self.AgentID);
            client.Network.Logout();
        }

        public void DoFly(bool fly)
        {
            client.Self.Fly(fly);
        }

        public void LoadArdiSkin(string gender)
        {
            skin = (gender == "M") ? MALE_SKIN : FEMALE_SKIN;
            client.Appearance.AddToOutfit(skin);
        }

        public void CompleteAvatarAppearanceDistribution()
        {
            client.Appearance.RequestSetAppearance();
        }

        // ***** The world's day from the grid clock. *****
        public void GetTheLocalDay()
        {
            todaysDate = (int)(client.Grid.TimeOfDay / WORLD_DAY_USEC);
        }

        /// <summary>
        /// Starts a Windows Forms timer that senses the current region on each tick.
        /// </summary>
        public void SetupPrimSnooper(int interval)
        {
            primSnooper = new Timer();
            primSnooper.Interval = interval;
            primSnooper.Tick += new EventHandler(PrimSnooper_Tick);
            primSnooper.Enabled = true;
        }

        /// <summary>
        /// Avatars within the general distance become members, their behaviour the animation
        /// they last started; food and water prims within it give their description's number.
        /// </summary>
        private void PrimSnooper_Tick(object sender, EventArgs e)
        {
            Simulator sim = client.Network.CurrentSim;
            Vector3 self = client.Self.SimPosition;
            List<Members> near = new List<Members>();
            foreach (OpenMetaverse.Avatar other in sim.ObjectsAvatars)
                if (Vector3.Distance(other.Position, self) <= genSensDistLim)
                    near.Add(new Members(other.FirstName, other.LastName, other.ID, SexOf(other.FirstName),
                        other.Position.X, other.Position.Y, other.Position.Z,
                        (other.Animations.Count > 0) ? other.Animations[other.Animations.Count - 1] : UUID.Zero));
            float foodNear = 0f;
            float waterNear = 0f;
            foreach (Primitive prim in sim.ObjectsPrimitives)
                if (Vector3.Distance(prim.Position, self) <= genSensDistLim)
                {
                    if (prim.Name == "food") foodNear += float.Parse(prim.Description, CultureInfo.InvariantCulture);
                    if (prim.Name == "water") waterNear += float.Parse(prim.Description, CultureInfo.InvariantCulture);
                }
            members = near;
            food = foodNear;
            water = waterNear;
        }

        // ***** Body to physiology: play the reaction, hand on what the body senses. *****
        public Body2Ardi f(Ardi2Body ardi2Body)
        {
            reaction = Play(reaction, ardi2Body.reaction);

            Body2Ardi body2Ardi = new Body2Ardi();
            body2Ardi.food = food;
            body2Ardi.water = water;
            body2Ardi.ambientTemp = MEAN_TEMPERATURE + TEMPERATURE_SWING * (float)Math.Sin(client.Grid.SunPhase);
            body2Ardi.cohortSize = members.Count + 1;
            // ***** The nearest member of the other sex within the special movement distance. *****
            Vector3 self = client.Self.SimPosition;
            foreach (Members m in members)
                if (m.GetSex() != selfSex && Vector3.Distance(m.GetXYZLoc(), self) <= specMoveSensDistLim &&
                    (body2Ardi.mate == null || Vector3.Distance(m.GetXYZLoc(), self) < Vector3.Distance(body2Ardi.mate.GetXYZLoc(), self)))
                    body2Ardi.mate = m;
            return body2Ardi;

        } // end-method f(ardi2Body)

        // ***** Controller to body: play the behaviour, move, hand on the percepts. *****
        public AffectC g(Effect effect)
        {
            behavior = Play(behavior, effect.behavior);
            if (effect.moveTo != Vector3.Zero)
                client.Self.AutoPilotLocal((int)effect.moveTo.X, (int)effect.moveTo.Y, effect.moveTo.Z);

            AffectC affectC = new AffectC();
            affectC.cohort = members;
            affectC.position = client.Self.SimPosition;
            return affectC;

        } // end-method g(effect)

        // ***** Stops the animation playing when another is asked for, and starts that one. *****
        private UUID Play(UUID playing, UUID next)
        {
            if (next == playing) return playing;
            if (playing != UUID.Zero) client.Self.AnimationStop(playing, true);
            if (next != UUID.Zero) client.Self.AnimationStart(next, true);
            return next;
        }

        /// <summary>
        /// Creates the user through the remote admin; its UUID, or UUID.Zero when refused.
        /// </summary>
        public UUID CreateNewUser(string firstName, string lastName, int x, int y)
        {
            string answer = XMLRPCHttpClient.createNewUser(firstName, lastName, x, y);
            if (XMLRPCHttpClient.TestUserCreated(answer))
                return XMLRPCHttpClient.GetUserUUID(answer);
            return UUID.Zero;
        }

        // ***** The Nursery names its agents "male" or "female". *****
        internal static string SexOf(string firstName)
        {
            return firstName.Equals("male") ? "M" : "F";
        }

        #region Get/Set Methods
        public UUID GetSelfID()
        {
            return selfID;
        }

        public void SetSelfID(UUID newID)
        {
            selfID = newID;
        }

        public string GetSelfRegion()
        {
            return selfRegion;
        }

        public Vector3 GetSimXYZ()
        {
            return simXYZ;
        }

        // ***** Caches the current region's name and the position in it. *****
        public void SetSelfLocation()
        {
            selfRegion = client.Network.CurrentSim.Name;
            simXYZ = client.Self.SimPosition;
        }

        public int GetTodaysDate()
        {
            return todaysDate;
        }
        #endregion
        #endregion

    } // end-class Vehicle

} // end-namespace
