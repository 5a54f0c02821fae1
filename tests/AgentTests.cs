/*
 * Runs xUnit tests on logging in and out, on one agent heartbeat in the order of the main loop, on
 * the daily physiology of Emulation and Person, and on the Controller's choice of behaviour.
 * Further tests cover a user creation request to the remote admin, line assembly in TCPPipe and
 * the animation name table. Bodies and controllers are built the same way by NewBody and
 * NewController, with IPA, PORT and URL read from the application settings. Grid tests log each
 * client out when done and poll through GridFixture.WaitFor instead of sleeping a fixed time.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Avatar.Agent.Cognition;
using Avatar.Agent.Embodiment;
using Avatar.Agent.Physiology;
using OpenMetaverse;
using OpenMetaverse.Voice;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Belongs to the "Grid" collection, so xUnit passes the shared GridFixture to the constructor
    /// and does not run these tests in parallel with the other tests of that collection.
    /// </summary>
    [Collection("Grid")]
    public class AgentTests
    {
        /// <summary>
        /// Sent as the fifth login field; AppSettings gives null for a missing key.
        /// </summary>
        private static readonly string URL = ConfigurationManager.AppSettings["URL"];
        private readonly GridFixture grid;

        public AgentTests(GridFixture fixture) { grid = fixture; }

        // As AgentUI builds its body and controller.
        private static Vehicle NewBody()
        {
            Vehicle body = new Vehicle(null, Animations.STAND);
            // The remote admin's address and port, used by CreateNewUser; the birth test points
            // the port at its own listener for a while and then restores this setting.
            body.httpClient.SetIPA(ConfigurationManager.AppSettings["IPA"]);
            body.httpClient.SetPort(ConfigurationManager.AppSettings["PORT"]);
            // The limits are 128 general, 8 attentive and 2 for special movement; the heartbeat
            // test places the mate 1 away and the far agent well outside these ranges.
            body.SetGenSensDistLim(128f);
            body.SetAttentiveSensDistLim(8f);
            body.SetSpecMoveSensDistLim(2f);
            return body;
        }

        private static Controller NewController()
        {
            Controller pType = new Controller(null, Animations.STAND);
            // Matches the body's attentive limit of 8; the controller test puts the female at 5
            // and then at 9 from the agent, on either side of it.
            pType.SetAttentiveSensDistLim(8f);
            return pType;
        }

        private static string[] Login(string first, string last, string password, string start)
        {
            // Fields in the order the tests pass them: first name, last name, password, start
            // location as uri:region&x&y&z, login URL.
            return new string[] { first, last, password, start, URL };
        }

        [Fact]
        public void LoginKeepsTheAgentsIdAndStartLocationAndRefusesAWrongPassword()
        {
            Vehicle body = NewBody();
            // The start location uses the same uri:region&x&y&z form as the grid's LOGIN line, so
            // region_X003-Y011 at 150, 220, 22 must come back from GetSelfRegion, GetSimXYZ and
            // the first simulator.
            string[] login = Login("male", "A101", "password", "uri:region_X003-Y011&150&220&22");
            Assert.True(body.StartTheAvatar(login));
            UUID first = body.StartTheSelfID();
            body.SetSelfLocation();
            Assert.Equal("region_X003-Y011", body.GetSelfRegion());
            Assert.Equal(new Vector3(150f, 220f, 22f), body.GetSimXYZ());
            Assert.Equal("region_X003-Y011", body.Clients[first].Network.Simulators[0].Name);
            // Logging out removes the client that Clients holds under its agent id.
            body.LogoutClient();
            Assert.False(body.Clients.ContainsKey(first));

            // A second login with the same name must get the same id as the first.
            Assert.True(body.StartTheAvatar(login));
            Assert.Equal(first, body.StartTheSelfID());
            body.LogoutClient();

            // Only the password changes, and StartTheAvatar must report the refused login as
            // false.
            login[2] = "wrong";
            Assert.False(body.StartTheAvatar(login));
        }

        // One heartbeat of AgentUI.mainSimLoop, in its order.
        private class Agent
        {
            /// <summary>
            /// Fields carry state from one beat to the next; body2Ardi and effect start empty so
            /// that the first beat has something to pass.
            /// </summary>
            public Vehicle body = NewBody();
            public Controller pType = NewController();
            public Emulation ardi;
            public Body2Ardi body2Ardi = new Body2Ardi();
            public AffectC affectC;
            public Effect effect = new Effect();

            public Agent(string first, string last, string start)
            {
                Assert.True(body.StartTheAvatar(Login(first, last, "password", start)));
                // The id from login is stored in the body and also handed to Emulation, together
                // with the start string and the body's current date.
                body.SetSelfID(body.StartTheSelfID());
                ardi = new Emulation(1, body.GetTodaysDate(), first, 20, start, body.GetSelfID());
                body.SetupPrimSnooper(100);
            }

            public void Heartbeat()
            {
                // Each beat uses the previous beat's body2Ardi and effect: ardi.f reads the old
                // senses before body.f replaces them, and body.g applies the old effect before
                // pType.f makes a new one.
                Ardi2Body ardi2Body = ardi.f(body2Ardi);
                body2Ardi = body.f(ardi2Body);
                affectC = body.g(effect);
                effect = pType.f(affectC, ardi.g());
            }
        }

        [Fact]
        public void AHeartbeatSensesTheFoodWaterAndMateWithinReach()
        {
            // The two stand 1 apart in the same region, inside every sensing limit of both bodies.
            Agent male = new Agent("male", "A102", "uri:region_X005-Y009&219&187&22");
            Agent female = new Agent("female", "A102", "uri:region_X005-Y009&220&187&22");
            // Beats repeat until the female counts two, herself and him; other avatars only arrive
            // through the grid's periodic updates, so the first beats may see fewer.
            Assert.True(GridFixture.WaitFor(() => { female.Heartbeat(); return female.body2Ardi.cohortSize == 2; }));
            // The food 1.0 and water 1.5 sensed at this spot contrast with the far agent below,
            // who senses none.
            Assert.Equal(1.0f, female.body2Ardi.food);
            Assert.Equal(1.5f, female.body2Ardi.water);
            Assert.Equal(male.body.GetSelfID(), female.body2Ardi.mate.GetUUID());
            Assert.Equal("Intention: standingStill", female.pType.messageWindow1Text);
            Assert.True(GridFixture.WaitFor(() =>
            {
                male.Heartbeat();
                // Unlike cohortSize, affectC.cohort lists only the others, so the male's holds
                // just the female, and she is shown in the STAND behaviour.
                return male.affectC.cohort.Count == 1 && male.affectC.cohort[0].GetBehavior() == Animations.STAND;
            }));
            male.body.LogoutClient();
            female.body.LogoutClient();

            // Placed at 30, 30, far from the pair. Twenty beats give the grid time to report;
            // WaitFor's result is ignored because it serves only to count the beats.
            Agent far = new Agent("male", "A103", "uri:region_X005-Y009&30&30&22");
            int beats = 0;
            GridFixture.WaitFor(() => { far.Heartbeat(); return ++beats == 20; });
            Assert.Equal(0f, far.body2Ardi.food);
            Assert.Equal(0f, far.body2Ardi.water);
            // The agent counts only itself and finds no mate.
            Assert.Equal(1, far.body2Ardi.cohortSize);
            Assert.Null(far.body2Ardi.mate);
            far.body.LogoutClient();
        }

        [Fact]
        public void ANewDateRunsOneDayOfPhysiologyAndTheSameDateNone()
        {
            // Built on date 10, the same date that SetEpoch(10) gives below.
            Emulation ardi = new Emulation(1, 10, "male", 20, "region_X003-Y011/150/220/22", UUID.Random());
            float weight = ardi.peep.GetCurrentWeight();
            // Starved senses at ambient 55. The weight is unchanged until the date moves, so this
            // call only records them for the next day.
            ardi.f(new Body2Ardi { food = 0f, water = 0f, ambientTemp = 55f, cohortSize = 1 });

            // The same date runs no day, so weight and hunger stay as they were.
            ardi.SetEpoch(10);
            Assert.Equal(weight, ardi.peep.GetCurrentWeight());
            Assert.False(ardi.g().hungry);

            // Date 11 runs one day on the starved senses above: the weight drops, and hunger and
            // thirst are both set.
            ardi.SetEpoch(11);
            Assert.True(ardi.peep.GetCurrentWeight() < weight);
            Assert.True(ardi.g().hungry);
            Assert.True(ardi.g().thirsty);
        }

        [Fact]
        public void ABirthAsksForTheChildAndTheRemoteAdminCreatesItsUser()
        {
            // A pregnant female with a father set, on gestation day 252. Moving from date 0 to 1
            // runs one day, which brings the birth, as the day-253 test below also shows.
            Emulation ardi = new Emulation(1, 0, "female", 20, "region_X003-Y011/150/220/22", UUID.Random());
            ardi.peep.SetMObject(new Person(1, 0, "region_X003-Y011/150/220/22", UUID.Random(), "M"));
            ardi.peep.SetPregnancyStatus(true);
            ardi.peep.SetGestationDay(252);
            ardi.f(new Body2Ardi { food = 1f, water = 1.5f, ambientTemp = 55f, cohortSize = 1 });
            ardi.SetEpoch(1);

            Person child = ardi.peep.GetChild();
            Assert.NotNull(child);
            Assert.Equal(1, ardi.peep.GetLifetimeBirths());
            // The controller turns the birth into createChild with two names: male or female by
            // the child's gender, then the first eight characters of the child's id in its
            // 8-4-4-4-12 form.
            Effect effect = NewController().f(new AffectC(), ardi.g());
            Assert.True(effect.createChild);
            Assert.Equal(new[] { child.GetGender() == "M" ? "male" : "female", child.GetAgentUUID().ToString().Substring(0, 8) },
                effect.names);
            // Read a second time, newBirth is false, so the birth is passed on once.
            Assert.False(ardi.g().newBirth);

            Vehicle body = NewBody();
            // The first creation returns a new id and a repeat with the same names returns
            // UUID.Zero; logging in with those names then gives the id from creation.
            UUID id = body.CreateNewUser(effect.names[0], effect.names[1], 150, 220);
            Assert.NotEqual(UUID.Zero, id);
            Assert.Equal(UUID.Zero, body.CreateNewUser(effect.names[0], effect.names[1], 150, 220));
            Assert.True(body.StartTheAvatar(Login(effect.names[0], effect.names[1], "password", "uri:region_X003-Y011&150&220&22")));
            Assert.Equal(id, body.StartTheSelfID());
            body.LogoutClient();

            // An admin that takes the whole request, its headers ahead of the body, and closes
            // without an answer: no user, and no endless wait.
            TcpListener admin = new TcpListener(IPAddress.Loopback, 0);
            admin.Start();
            // Port 0 lets the system choose a free port, which is read back here.
            int port = ((IPEndPoint)admin.LocalEndpoint).Port;
            body.httpClient.SetPort(port.ToString());
            // Runs on another task because this thread must accept and read the request while
            // CreateNewUser waits for an answer.
            System.Threading.Tasks.Task<UUID> unanswered = System.Threading.Tasks.Task.Run(() => body.CreateNewUser("male", "0badf00d", 1, 2));
            string request = "";
            using (TcpClient connection = admin.AcceptTcpClient())
            {
                byte[] buffer = new byte[4096];
                // A single Read may hold only part of the request, so reading goes on until the
                // closing tag of the XML-RPC body arrives.
                while (!request.Contains("</methodCall>"))
                    request += Encoding.ASCII.GetString(buffer, 0, connection.GetStream().Read(buffer, 0, buffer.Length));
            }
            admin.Stop();
            body.httpClient.SetPort(ConfigurationManager.AppSettings["PORT"]);
            // The Host header must carry the port, and Connection: close must be the last header,
            // followed by the blank line and then the XML.
            Assert.Contains("\r\nHost: 127.0.0.1:" + port + "\r\n", request);
            Assert.Contains("\r\nConnection: close\r\n\r\n<?xml", request);
            // The wait is bounded at five seconds; a connection closed without an answer must give
            // UUID.Zero.
            Assert.True(unanswered.Wait(5000));
            Assert.Equal(UUID.Zero, unanswered.Result);
        }

        [Fact]
        public void TheControllerTakesTheFirstDriveThatHolds()
        {
            Controller pType = NewController();
            Members female = new Members("female", "B101", UUID.Random(), "F", 105f, 100f, 22f, Ardi_Animations.matingFemale);
            AffectC alone = new AffectC { position = new Vector3(100f, 100f, 22f) };
            // The female stands at 105, 100, 22, which is 5 from the shared position 100, 100, 22.
            AffectC nearHer = new AffectC { position = alone.position, cohort = new List<Members> { female } };

            // Drives are tried in order and the first that holds wins. A dead agent does nothing
            // even when thirsty; thirst beats hunger, hunger beats the mating notice, and a female
            // with the notice takes the female mating pose.
            Assert.Equal(UUID.Zero, pType.f(alone, new AffectUC { alive = false, thirsty = true }).behavior);
            Assert.Equal("Intention: none", pType.messageWindow1Text);
            Assert.Equal(Ardi_Animations.downUpDrinking, pType.f(alone, new AffectUC { alive = true, thirsty = true, hungry = true }).behavior);
            Assert.Equal(Ardi_Animations.eatingBothHands, pType.f(alone, new AffectUC { alive = true, hungry = true, matingNotice = true }).behavior);
            Assert.Equal(Ardi_Animations.matingFemale, pType.f(alone, new AffectUC { alive = true, gender = "F", matingNotice = true }).behavior);
            // A male with a female in reach goes to her position in the male mating pose, even
            // with thermal discontent set.
            Effect approach = pType.f(nearHer, new AffectUC { alive = true, gender = "M", thermalDiscontent = true });
            Assert.Equal(Ardi_Animations.matingMale, approach.behavior);
            Assert.Equal(female.GetXYZLoc(), approach.moveTo);
            // At 109 she is 9 away, beyond the limit of 8, so thermal discontent takes over with
            // crouching.
            female.SetXLoc(109f);
            Assert.Equal(Ardi_Animations.crouching, pType.f(nearHer, new AffectUC { alive = true, gender = "M", thermalDiscontent = true }).behavior);
            // With no flag set, the male stands still.
            Assert.Equal(Animations.STAND, pType.f(nearHer, new AffectUC { alive = true, gender = "M" }).behavior);
            Assert.Equal("Intention: standingStill", pType.messageWindow1Text);
        }

        [Fact]
        public void AReceptiveFemaleConceivesOnlyWithAMateAndReactsToHerState()
        {
            Emulation ardi = new Emulation(1, 0, "female", 20, "region_X003-Y011/150/220/22", UUID.Random());
            Members male = new Members("male", "B102", UUID.Random(), "M", 150f, 220f, 22f, Ardi_Animations.matingMale);
            ardi.peep.SetMatingNotice(true);
            // The mating notice alone, with a cohort of one and no mate, gives no reaction and no
            // pregnancy.
            Assert.Equal(UUID.Zero, ardi.f(new Body2Ardi { cohortSize = 1 }).reaction);
            Assert.False(ardi.peep.GetPregnancyStatus());

            // With a mate sensed she conceives, the notice clears, and the person in GetMObject
            // carries the mate's id.
            ardi.f(new Body2Ardi { cohortSize = 2, mate = male });
            Assert.True(ardi.peep.GetPregnancyStatus());
            Assert.False(ardi.peep.GetMatingNotice());
            Assert.Equal(male.GetUUID(), ardi.peep.GetMObject().GetAgentUUID());

            ardi.peep.SetPersonLifeStatus("N");
            // Life status N turns the reaction into lying on the back, and g reports her as not
            // alive.
            Assert.Equal(Ardi_Animations.lyingOnBack, ardi.f(new Body2Ardi()).reaction);
            Assert.False(ardi.g().alive);
        }

        [Fact]
        public void APersonDiesOnTheDayAfterTheAllowedDryDaysForGoodAndTheDeathReachesMotherOrBaby()
        {
            string loc = "region_X003-Y011/150/220/22";
            Person peep = new Person(3, 0, loc, UUID.Random(), "M");
            peep.SetAge(20);
            // With food 2 and water 0, each of the first GetMaxDaysNoWater days leaves him alive.
            // The next day kills him with cause W, and water on a later day does not bring him
            // back.
            for (int day = 1; day <= peep.GetMaxDaysNoWater(); day++)
            {
                peep.Physiology(2f, 0f, 55f, day, 1);
                Assert.Equal("A", peep.GetPersonLifeStatus());
            }
            peep.Physiology(2f, 0f, 55f, peep.GetMaxDaysNoWater() + 1, 1);
            Assert.Equal("N", peep.GetPersonLifeStatus());
            Assert.Equal("W", peep.GetCauseOfDeath());
            peep.Physiology(2f, 2f, 55f, 364, 1);
            Assert.Equal("N", peep.GetPersonLifeStatus());

            Person mother = new Person(3, 0, loc, UUID.Random(), "F");
            mother.SetAge(20);
            mother.SetPregnancyStatus(true);
            mother.SetGestationDay(252);
            // Gestation day 252 plus one day brings the birth. The child set afterwards is marked
            // N, and on the next day she is no longer nursing.
            mother.Physiology(2f, 2f, 55f, 1, 1);
            mother.SetChild(new Person(3, mother, peep, loc, 1, UUID.Random()));
            mother.GetChild().SetPersonLifeStatus("N");
            mother.Physiology(2f, 2f, 55f, 2, 1);
            Assert.False(mother.GetNursingStatus());
            Person baby = new Person(3, mother, peep, loc, 2, UUID.Random());
            mother.SetPersonLifeStatus("N");
            // A baby whose mother has status N dies on its next day, with cause F.
            baby.Physiology(0f, 0f, 55f, 3, 1);
            Assert.Equal("N", baby.GetPersonLifeStatus());
            Assert.Equal("F", baby.GetCauseOfDeath());
        }

        [Fact]
        public void BirthComesOnGestationDay253AndNursingEndsWithTheChild()
        {
            Person mother = new Person(5, 0, "region_X003-Y011/150/220/22", UUID.Random(), "F");
            mother.SetAge(20);
            mother.SetMObject(new Person(5, 0, "region_X003-Y011/150/220/22", UUID.Random(), "M"));
            mother.SetPregnancyStatus(true);
            mother.SetGestationDay(251);

            // Starting from gestation day 251, the first day brings no birth. The second brings
            // it: the notice is set, nursing starts and the pregnancy ends.
            mother.Physiology(2f, 2f, 55f, 1, 1);
            Assert.False(mother.GetNewBirthNotice());
            mother.Physiology(2f, 2f, 55f, 2, 1);
            Assert.True(mother.GetNewBirthNotice());
            Assert.True(mother.GetNursingStatus());
            Assert.False(mother.GetPregnancyStatus());

            mother.SetChild(new Person(5, mother, mother.GetMObject(), "region_X003-Y011/150/220/22", 2, UUID.Random()));
            // Nursing lasts while a child is set and ends on the day after it is cleared. The
            // caloric requirement then returns to the plain value for age 20 and gender F.
            mother.Physiology(2f, 2f, 55f, 3, 1);
            Assert.True(mother.GetNursingStatus());
            mother.SetChild(null);
            mother.Physiology(2f, 2f, 55f, 4, 1);
            Assert.False(mother.GetNursingStatus());
            Assert.Equal(mother.MomentaryCaloricReq(20, "F"), mother.GetCaloricRequirement());

            // At her lifetime birth limit, with cycle date 22, one day leaves her fertile but
            // gives her no mating notice.
            mother.SetLifetimeBirths(mother.GetPersonalMaxBirthLimit());
            mother.SetFCycleDate(22);
            mother.Physiology(2f, 2f, 55f, 5, 1);
            Assert.True(mother.GetFertile());
            Assert.False(mother.GetMatingNotice());
        }

        [Fact]
        public void TCPPipeAssemblesLinesSplitAcrossReads()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            TCPPipe pipe = new TCPPipe();
            List<string> lines = new List<string>();
            pipe.OnReceiveLine += line => { lock (lines) lines.Add(line); };
            bool disconnected = false;
            pipe.OnDisconnected += se => disconnected = true;
            // Connect returns null on success.
            Assert.Null(pipe.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
            using (TcpClient peer = listener.AcceptTcpClient())
            {
                NetworkStream stream = peer.GetStream();
                // Two lines are split over three writes 100 ms apart, one ending in \n and one in
                // \r\n. The pipe must join the parts and drop both endings.
                foreach (string part in new[] { "hel", "lo\nwor", "ld\r\n" })
                {
                    byte[] bytes = Encoding.ASCII.GetBytes(part);
                    stream.Write(bytes, 0, bytes.Length);
                    System.Threading.Thread.Sleep(100);
                }
                // SendLine ends the line with a single \n; the loop reads until all five bytes
                // have arrived.
                pipe.SendLine("ping");
                byte[] buffer = new byte[5];
                int read = 0;
                while (read < 5) read += stream.Read(buffer, read, 5 - read);
                Assert.Equal("ping\n", Encoding.ASCII.GetString(buffer));
                Assert.True(GridFixture.WaitFor(() => { lock (lines) return lines.Count == 2; }));
                Assert.Equal(new[] { "hello", "world" }, lines);
                // The peer's close ends the receiving with OnDisconnected.
                peer.Client.Shutdown(SocketShutdown.Send);
                Assert.True(GridFixture.WaitFor(() => disconnected));
                pipe.Disconnect();
            }
            listener.Stop();
        }

        [Fact]
        public void ToDictionaryNamesEachAnimation()
        {
            // There is one entry for each public field of Ardi_Animations, keyed by its id and
            // named after the field, and the STAND id is named standingStill.
            Dictionary<UUID, string> names = Ardi_Animations.ToDictionary();
            Assert.Equal("matingMale", names[new UUID("0fffffff-ffff-ff09-ff02-ffffffffffff")]);
            Assert.Equal("standingStill", names[Animations.STAND]);
            Assert.Equal(typeof(Ardi_Animations).GetFields().Length, names.Count);
        }
    }
}
