/*
 * Runs one simulated agent as a Windows Forms window that logs an avatar into a virtual-world grid
 * and then drives it from a timer. The constructor reads the agent's identity from the command
 * line and logs the avatar in and out four times. Those passes get its ID, build the physiology
 * object ardi, apply a skin and do a final login at the chosen start location. After that, each
 * heartbeat tick passes data around a loop: ardi, the body (the world client), the affect
 * converters and the Controller pType. The loop ends by refreshing the labels. When the Controller
 * asks for a child, the form registers a new user and starts another copy of the agent executable
 * with the child's arguments.
 */
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using Avatar.Agent.Embodiment;
using Avatar.Agent.Cognition;
using Avatar.Agent.Physiology;
using OpenMetaverse;

namespace Avatar
{
	public class AgentUI : Form
	{
        #region form controls declaration
        // =============================================
        // === FORM CONTROLS                       ===
        // =============================================
        private System.Windows.Forms.Timer TimerHeartBeat;
        private System.Windows.Forms.Button buttonTerminate;
        private System.Windows.Forms.Label labelLoopTime;
        private System.Windows.Forms.Label labelAgentActive;
        private System.Windows.Forms.Timer SimUpTimeTimer;
        private System.Windows.Forms.Timer timerDayCounter;
        private System.Windows.Forms.TabControl tabTopLevel;
        private System.Windows.Forms.TabPage tabPhysiology;
        private System.Windows.Forms.TabPage tabIndentification;
        private System.Windows.Forms.TabPage tabTracking;
        private System.Windows.Forms.Button buttonHourly;
        private System.Windows.Forms.Button buttonDaily;
        private System.Windows.Forms.Label labelTrckngProtocols;
        private System.Windows.Forms.Label labelSelfUUID;
        private System.Windows.Forms.Label labelFatherUUID;
        private System.Windows.Forms.Label labelMotherUUID;
        private System.Windows.Forms.Label MotherUUID;
        private System.Windows.Forms.Label SelfUUID;
        private System.Windows.Forms.Label FatherUUID;
        private System.Windows.Forms.Label labelDeathDate;
        private System.Windows.Forms.Label BirthDate;
        private System.Windows.Forms.Label labelBirthDate;
        private System.Windows.Forms.Label DeathDate;
        private System.Windows.Forms.Panel panelChromosome;
        private System.Windows.Forms.Label labelChromosome;
        private System.Windows.Forms.TabPage tabLocations;
        private System.Windows.Forms.Label CurrentRegion; 
        private System.Windows.Forms.Label labelCurrentRegion;
        private System.Windows.Forms.Label labelBirthLocation;
        private System.Windows.Forms.Label DeathLocation;
        private System.Windows.Forms.Label labelDeathLocation;
        private System.Windows.Forms.Label BirthLocation;
        private System.Windows.Forms.Label Pregnancy;
        private System.Windows.Forms.Label labelPregnancy;
        private System.Windows.Forms.Label Weight;
        private System.Windows.Forms.Label labelWeight;
        private System.Windows.Forms.Label Sex;
        private System.Windows.Forms.Label labelSex;
        private System.Windows.Forms.Label Nursing;
        private System.Windows.Forms.Label labelNursing;
        private System.Windows.Forms.Label WaterReq;
        private System.Windows.Forms.Label labelWaterReq;
        private System.Windows.Forms.Label CaloricReq;
        private System.Windows.Forms.Label labelCaloricReq;
        private System.Windows.Forms.Label labelAge;
        private System.Windows.Forms.Label Age;
        private System.Windows.Forms.Label Chromosome;
        private System.Windows.Forms.TabPage tabIntentions;
        private System.Windows.Forms.Label labelIntentions2;
        private System.Windows.Forms.Label labelIntentions1;
        private System.Windows.Forms.Button buttonShowAgent;
        // define the child process constants.
        //
        private const string FILE_NAME = "Agent.exe";
        //
        // ending
        #endregion form controls
        #region variables declaration
        // ===============================================================
        // === INSTANTIATE THE PROGRAM and SET THE FIXED VARIABLES     ===
        // ===============================================================
        private UUID defaultBehavior = Animations.STAND;
        /// <summary>
        /// Used only as the fallback password in ReadUserLoginFile when the login file is empty.
        /// </summary>
        const string  PASSWORD = "password";
        const string  SEA_LEVEL = "20";
        // The grid and its remote admin come from appSettings in App.config.
        static readonly string  URL = ConfigurationManager.AppSettings["URL"] ?? "http://10.0.0.10:9000/";
        /// <summary>
        /// AppSettings returns null for a missing key, so the ?? operator supplies the built-in
        /// default for each of these three settings.
        /// </summary>
        static readonly string  IPA = ConfigurationManager.AppSettings["IPA"] ?? "10.0.0.10";
        static readonly string  PORT = ConfigurationManager.AppSettings["PORT"] ?? "16384";
        //
        const int TIMER_HEARTBEAT_INTERVAL = 200;   
        /// <summary>
        /// The three sensing radii are nested, 128 &gt; 8 &gt; 2, and the constructor hands the
        /// same values to both body and pType so that the two agree on what is in range.
        /// </summary>
        const float GENERAL_AWARENESS_DIST  = 128f;
        const float ATTNDED_AWARENESS_DIST = 8f;
        const float SPECIAL_MVMNT_SNS_DIST = 2f;
        const int RECOG_TIME_LIMIT = 100;   // for media recog timer's "Interval" property
        /// <summary>
        /// 60000 ms is one minute, so each SimUpTimeTimer tick adds one minute to the "Agent
        /// active" counter.
        /// </summary>
        const int TIME_UNIT_INTERVAL = 60000;   // for the SimUpTime timer's "Interval" property
        const int GC_MAX_COUNT = 13;    // trigger the heap for garbage collection
        // seed the number generator.
        static bool useFixed = false;
        /// <summary>
        /// Only used when useFixed is true, which makes runs repeat because both coin and Emulation
        /// take rngSeed.
        /// </summary>
        static int fixedSeed = 1198196948;
        /// <summary>
        /// Casting the tick count to int keeps only the low 32 bits, so the seed may be negative;
        /// Random accepts any int seed.
        /// </summary>
        static int randomSeed = (int)DateTime.Now.Ticks;
        /// <summary>
        /// Static fields initialise in textual order, so rngSeed must stay below useFixed,
        /// fixedSeed and randomSeed or it would read their default values.
        /// </summary>
        static int rngSeed = (useFixed) ? fixedSeed : randomSeed;
        //
        public static Emulation ardi = null;    // sex and gender, dance, bodily reactions
        /// <summary>
        /// These three are static, so every AgentUI in the process shares them and a second
        /// instance would replace them.
        /// </summary>
        public static Vehicle body = null;  // the OpenMetaverse library
        public static Controller pType = null;  // intentions & decision making
        // control loop business
        int gcCounter = 0;
        /// <summary>
        /// Captured once in the constructor and later used as the working directory for child
        /// processes.
        /// </summary>
        string thisPath = null;
        /// <summary>
        /// Holds the DateTime.Now.Millisecond value (0 to 999) seen on the previous heartbeat, not
        /// a full timestamp.
        /// </summary>
        long lastTimeCheck = 0;
        long simTimeDisplay = 0;
        // for the Agent (to be fed from agent_login.txt file/s)
        public UUID agentUUID = UUID.Zero;
        public string agentFirstName = "";
        public string agentLastName = "";
        public string agentPassword = "";
        public int agentAge = 0;
        // update each simulation cycle
        AffectC affectC = new AffectC();   // convert percepts and physiology to affect variables for Controller
        AffectUC affectUC = new AffectUC();    // convert Emulation states to AffectUC for Controller
        Effect effect = new Effect();       // convert Controller states to Body variables
        Body2Ardi body2Ardi = new Body2Ardi();
        Ardi2Body ardi2Body = new Ardi2Body();
        Random coin = new Random(rngSeed);
        private System.ComponentModel.IContainer components = null;
        // ending
        #endregion
        #region constructor
        // =================================
        // === CONSTRUCTOR               ===
        // =================================
        public AgentUI()   // constructor (also location of real starting point)
        {
            //must be called first
            InitializeComponent();

            // --- instantiate Body2Ardi interface and Controller
            body = new Vehicle(pType, defaultBehavior);
            // --- instantiate Controller (and arbitrator)
            pType = new Controller(body, defaultBehavior);  // default intension is 'STAND'
            // --- get the local directory path
            string[] args = Environment.GetCommandLineArgs();
            thisPath = Directory.GetCurrentDirectory();
            // Prefixes the current directory onto the static resource path, so this must run only
            // once per process or the prefix would be applied twice.
            Settings.RESOURCE_DIR = thisPath + "\\" + Settings.RESOURCE_DIR;
            // --- instantiate the heartbeat timer
            TimerHeartBeat.Interval = TIMER_HEARTBEAT_INTERVAL;
            // --- instantiate the simuptime timer
            SimUpTimeTimer.Interval = TIME_UNIT_INTERVAL;
            // --- assign user location preferences
            body.httpClient.SetIPA(IPA);										// == begin == ***
            body.httpClient.SetPort(PORT);
            // The three limits go to both the embodiment and the Controller so they sense over
            // identical distances.
            body.SetGenSensDistLim(GENERAL_AWARENESS_DIST);
            body.SetAttentiveSensDistLim(ATTNDED_AWARENESS_DIST);
            body.SetSpecMoveSensDistLim(SPECIAL_MVMNT_SNS_DIST);
            pType.SetGenSensDistLim(GENERAL_AWARENESS_DIST);
            pType.SetAttentiveSensDistLim(ATTNDED_AWARENESS_DIST);
            pType.SetSpecMoveSensDistLim(SPECIAL_MVMNT_SNS_DIST);	            // == end == ***
            // ---  assing values for user login files (user agents)
		    string firstName = args[1];
            // Command-line arguments 1 to 5 are first name, last name, password, start location
            // and age, the same order GetChildProcessArgs writes. Index 0 is the executable path,
            // so fewer than five user arguments throws IndexOutOfRangeException.
            string lastName = args[2];
            string password = args[3];
            string startLocation = args[4];
            string ageText = args[5];
            this.Text = firstName + " " + lastName;
            agentFirstName = firstName; 
            agentLastName = lastName;
            agentPassword = password;
            // int.Parse throws FormatException if the age argument is not a whole number.
            agentAge = int.Parse(ageText);
            // loginParam1 carries the caller's start location and is used only for the final
            // login. loginParam2 carries a fixed location and is used for the three setup passes.
            string[] loginParam1;   // this instantiates (physiology & keys)
		    loginParam1 = new string[]{firstName, lastName, password, startLocation, URL};
            string[] loginParam2;   // this moves everything to startXYZ for appearance
            loginParam2 = new string[] { firstName, lastName, password, "uri:region_X000-Y000&128&128&512", URL };  // the client can only 'see' up to ~155 meters with this switch, but for now gets overridden in wearable
            //
            // -- Phase 1: get the Agent instantiated in world
            Console.WriteLine(string.Format("_____________________________________________"));
            Console.WriteLine(string.Format("-Instantiate the Avatar Object."));
            // Each pass follows the same pattern: log in, wait for the client, read and store the
            // self ID, then log out. The next pass then starts from a clean session.
            body.StartTheAvatar(loginParam2);
            Thread.Sleep(2000);
            agentUUID = body.StartTheSelfID();
            body.SetSelfID(agentUUID);
            body.LogoutClient();
            Thread.Sleep(1000);
            //
            // -- Phase 2: give the Agent a physiology (at user location preference)
            Console.WriteLine(string.Format("_____________________________________________"));
            Console.WriteLine(string.Format("-Assign a Physiology to the Avatar."));
            body.StartTheAvatar(loginParam2);
            Thread.Sleep(2000);
            agentUUID = body.StartTheSelfID();
            body.SetSelfID(agentUUID);
            body.DoFly(true);
            body.SetSelfLocation();
            // Needs an active session because it reads the date and self ID from the body. It
            // converts the start location with BuildRegionXYZLoc, e.g. "uri:R&10&20&30" becomes
            // "R/10/20/30".
            ardi = new Emulation(rngSeed, body.GetTodaysDate(), firstName, agentAge, BuildRegionXYZLoc(startLocation), body.GetSelfID());   // walla!
            Thread.Sleep(3000);  
            body.LogoutClient();
            Thread.Sleep(1000);
            // 
            //	-- Phase 3: apply the skin
            Console.WriteLine(string.Format("_____________________________________________"));
            Console.WriteLine(string.Format("-Skin the Avatar."));
            // The skin pass must follow the physiology pass, because LoadArdiSkin reads the gender
            // from ardi, which is still null before then.
            body.StartTheAvatar(loginParam2);
            Thread.Sleep(2000);
            agentUUID = body.StartTheSelfID();
            body.SetSelfID(agentUUID);
            body.DoFly(true);
            body.SetSelfLocation();
            Thread.Sleep(2000);
            //
            //  -- important: wait for non-null assignment of NotecardAssetUUID
            body.LoadArdiSkin(ardi.peep.GetGender());
            //
            // -- important: this takes time after loading up wearables
            body.CompleteAvatarAppearanceDistribution();   // =========== display skin 
            // The pauses in the constructor add up to 20 seconds: 3 s, 6 s, 7 s and 4 s for the
            // four passes. The window appears only after all of them, when Application.Run starts.
            Thread.Sleep(2000);
            body.LogoutClient();
            Thread.Sleep(1000);
            // 
            //  -- Phase 4: login the Agent, get the local time & set transport vars to local region
            Console.WriteLine(string.Format("_____________________________________________"));
            Console.WriteLine(string.Format("-Final Avatar Login."));
            // Only this last login uses the caller's start location, and its session stays open
            // for the heartbeat loop.
            body.StartTheAvatar(loginParam1);	            // == begin == ***
            Thread.Sleep(2000);
            agentUUID = body.StartTheSelfID();	            // == end == ***
            body.SetSelfID(agentUUID);
            body.SetSelfLocation();
            Thread.Sleep(2000);
            //
            //  -- start the prim snooper
            Console.WriteLine(string.Format("_____________________________________________"));
            // Passes the 100 ms recognition interval to the body's snooper.
            body.SetupPrimSnooper(RECOG_TIME_LIMIT);
            //
            // -- initial display of labels
            SayInitialAgentGUI();
        }
        #endregion constructor
        #region real control loop
		// ================================================
		// === HEART BEAT - CONTROL LOOP RIGHT HERE     ===
        // === Runs once per heartbeat timer tick.      ===
		// ================================================
        private void mainSimLoop ()
        {
            // --- outbound to ardi
            ardi2Body = ardi.f(body2Ardi);         // e(t) <- Physiology + body2Ardi
            // 
            // --- inbound from ardi
            body2Ardi = body.f(ardi2Body);         // y(t) <-Body/Embodiment + ardi2Body
            //
            // --- update affect percepts 
            affectC = body.g(effect);    // y(t) -> percepts

            // --- update affect physiologic
            affectUC = ardi.g();          // x(t) -> physiology
            //
            // --- compute the combined affect effects
            effect = pType.f(affectC, affectUC);	//	x(t) -> m(t)
            //
            // --- create a child process
            if (effect.createChild) {
                // pass through initial info to midwife
                string fName = effect.names[0];
                // effect.names must hold at least two entries (first and last name) whenever
                // createChild is set.
                string lName = effect.names[1];
                // Runs on the UI thread and sleeps 15 seconds inside, so no heartbeat or other
                // timer tick is handled until it returns. Its true/false result is ignored here.
                InstantiateOffspring(fName, lName);
            }
            //
            //---  instantiate global position representation 
            body.SetSelfLocation();
            //
            // --- refresh the status window
            labelIntentions1.Text = pType.messageWindow1Text;		//	x(t) -> m(t)
            labelIntentions2.Text = pType.messageWindow2Text;		//	x(t) -> m(t)

            // == PHYSIOLOGICAL LOOP
            gcCounter++;
            // At the 200 ms heartbeat, 13 ticks force a collection about every 2.6 seconds.
            if (gcCounter == GC_MAX_COUNT)
            {
                gcCounter = 0;
                GC.Collect();
            }
            //
            UpdateUserGUI();
        }
        // ending
        #endregion control loop
        #region helper methods
		// ===================================
		// === UTILITIOES                  ===
		// ===================================
        public void buttonTerminate_Click(object sender, EventArgs e)
        {
            // Only a Yes answer logs out and ends the application; No leaves the loop running.
            if (ValidateUserEntry())
            {
                // Logs out before the form is disposed, so the world session is closed while body
                // is still usable.
                body.LogoutClient();
                //
                Dispose();
                Close();
                //
                Application.Exit();
            }
        }
        // --------------------------------------
        private void TimerHeartBeat_Tick(object sender, System.EventArgs e)
        {   // control loop business
            // Runs every 200 ms, because the constructor overrides the 50 ms designer interval.
            // Forms timer ticks arrive through the UI message loop, so the first one comes after
            // the constructor finishes and no tick overlaps another.
            mainSimLoop();
        }
        // --------------------------------------
        private void TimerDayCounter_Tick(object sender, System.EventArgs e)
        {
            // Runs every 10 seconds. It refreshes the body's local date first, so SetEpoch
            // receives the current day.
            body.GetTheLocalDay();
            ardi.SetEpoch(body.GetTodaysDate()); // assign today's date to demog when epoch rolls over to new date
        }
        // --------------------------------------
        private void SimUpTimeTimer_Tick(object sender, System.EventArgs e)
        {
            // Called once a minute, so the label counts whole minutes since the message loop
            // started.
            UpdateAgentActiveTimeDisplay();
        }
        // --------------------------------------
        private void AgentUI_Load(object sender, System.EventArgs e)
        {
        }
        // --------------------------------------
        public string[] ReadUserLoginFile()
        {
            // --- begin read from file in same directory as this assembly
            // program is coded to look for agent_login.txt file
            string firstName = "unknown";
            // These defaults are returned unchanged when agent_login.txt exists but is empty.
            string lastName = "user";
            string pass = PASSWORD;
            string xyzl = "uri:region_X000-Y000&128&128&128";
            string urlc = URL;
            string line;
            // File.OpenText throws FileNotFoundException if agent_login.txt is missing from the
            // current directory.
            using (StreamReader sr = File.OpenText("agent_login.txt"))
            {
                // Reads the file in groups of five lines, so only the last group survives. If the
                // file ends in the middle of a group, the remaining fields become null.
                while ((line = sr.ReadLine()) != null)
                {
                    firstName = line;
                    lastName = sr.ReadLine();
                    pass = sr.ReadLine();
                    xyzl = sr.ReadLine();
                    urlc = sr.ReadLine();
                }
            }
            // ---

            //  returns user agent's persona and login location
            return new string[] { firstName, lastName, pass, xyzl, urlc };
        }
        // --------------------------------------
        public void RegionNames()
        {
            // Prints the name of every simulator the agent's client network currently lists, in
            // list order.
            List<Simulator> regions = body.Clients[agentUUID].Network.Simulators;
            foreach (Simulator sim in regions)
            {	// print to console out
                Console.WriteLine(sim.Name.ToString());
            }
        }
        // --------------------------------------
        private void SayInitialAgentGUI()
        {
            // Shows the values fixed at creation once; UpdateUserGUI later refreshes only the
            // fields that change.
            this.Text = agentFirstName + ' ' + agentLastName;
            SelfUUID.Text = agentUUID.ToString();
            MotherUUID.Text = ardi.peep.getMotherUUID().ToString();
            FatherUUID.Text = ardi.peep.GetFatherUUID().ToString();
            BirthDate.Text = ardi.peep.GetBirthDate().ToString();
            DeathDate.Text = "N / A";
            Age.Text = agentAge.ToString();
            Chromosome.Text = ardi.peep.GetChromosome();
            // Only an exact "M" shows as Male; any other gender string shows as Female.
            Sex.Text = (ardi.peep.GetGender() == "M") ? "Male" : "Female";
            Pregnancy.Text = ardi.peep.GetPregnancyStatus().ToString();
            Nursing.Text = ardi.peep.GetNursingStatus().ToString();
            Weight.Text = ardi.peep.GetCurrentWeight().ToString();
            CaloricReq.Text = ardi.peep.GetCaloricRequirement().ToString();
            WaterReq.Text = ardi.peep.GetWaterRequirement().ToString();
            // Uses the overload with no arguments, which reads the live region and position from
            // the body.
            CurrentRegion.Text = BuildRegionXYZLoc();
            BirthLocation.Text = ardi.peep.GetBirthLoc();
            DeathLocation.Text = "N / A";
        }
        // --------------------------------------
        private string BuildRegionXYZLoc(string s)
        {
            // convert from e.g., "uri:region_X000-Y000&128&128&128" to "region_X000-Y000/128/128/128"
            string location = s.Substring(4);
            // Substring(4) drops the four-character "uri:" prefix and throws
            // ArgumentOutOfRangeException for shorter input. Each "&" then becomes "/", so
            // "uri:Home&10&20&30" gives "Home/10/20/30".
            string regionXYZStr = "";
            string character = "";
            for (int i = 0; i < location.Length; i++)
            {	
                character = location.Substring(i, 1);
                if (character != "&")
                {
                    regionXYZStr += character;
                }
                else
                {
                    regionXYZStr += "/";
                }
            };
            return regionXYZStr;
        }
        // --------------------------------------
        private string BuildRegionXYZLoc()
        {
            // current sim x, y, and z cooridinates (and string conversion)
            string regionStr = body.GetSelfRegion();
            // The (int) casts truncate toward zero, so an X of 127.9 shows as 127.
            string regionXStr = ((int)body.GetSimXYZ().X).ToString();
            string regionYStr = ((int)body.GetSimXYZ().Y).ToString();
            string regionZStr = ((int)body.GetSimXYZ().Z).ToString();
            // 
            // convert from "region_X000-Y000" to "region_X000-Y000/128/128/128"
            return regionStr + "/" + regionXStr + "/" + regionYStr + "/" + regionZStr;
        }
        // --------------------------------------
        private void UpdateAgentActiveTimeDisplay()
        {
            // Counts calls, not measured time, so the display is correct only as long as the timer
            // fires each minute.
            simTimeDisplay++;
            labelAgentActive.Text = string.Format("Agent active: {0} min", simTimeDisplay.ToString());
        }
        // --------------------------------------
        // Update Loop Time Variables
        private void UpdateLoopTimeDisplay(long newTimeVal, long oldVal)
        {
            // Both values are milliseconds within a second (0 to 999). When the second rolls over,
            // the difference is negative and is wrapped: old 950, new 30 gives 30 + (1000 − 950) =
            // 80 ms.
            long elapsed = newTimeVal - oldVal;
            // The wrapped result uses the field lastTimeCheck, which is equal to oldVal here
            // because the only caller passes it.
            if (elapsed < 0) elapsed = newTimeVal + (1000 - lastTimeCheck);
            labelLoopTime.Text = string.Format("Loop time: {0} ms", elapsed.ToString());
            lastTimeCheck = newTimeVal;
        }
        // --------------------------------------
        // set the GUI
        private void UpdateUserGUI()
        {	// at top regions tab
            // Age here comes from ardi, while the initial display showed the agentAge parsed from
            // the command line.
            Age.Text = ardi.peep.GetAge().ToString();
            Pregnancy.Text = ardi.peep.GetPregnancyStatus().ToString();
            Nursing.Text = ardi.peep.GetNursingStatus().ToString();
            Weight.Text = ardi.peep.GetCurrentWeight().ToString();
            CurrentRegion.Text = BuildRegionXYZLoc();
            //
            UpdateLoopTimeDisplay(DateTime.Now.Millisecond, lastTimeCheck);
        }
        // --------------------------------------
        private bool ValidateUserEntry ()
        {	// display
            // Blocks on a modal dialog until the user answers.
            string messageBoxText = "Are sure you want to Exit?";
            string caption = "Confirm Exit Request";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result;
            //
            // Displays the MessageBox
            result = MessageBox.Show(
                messageBoxText, 
                caption, 
                buttons);
            // Any answer other than Yes, including closing the dialog, counts as No.
            if (result == System.Windows.Forms.DialogResult.Yes)
                return true;
            else
                return false;
        }
        // --------------------------------------
        private void ThreadInterrupt(int secondsToPause)
        {
            // Sleeps in 100 ms slices and pumps messages between them, so the UI stays responsive:
            // 3 seconds gives 30 slices. Zero or a negative value returns at once.
            int sleepCount = secondsToPause * 10;
            for (int i = 0; i < sleepCount; i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
        }
        // --------------------------------------
        private void Template()
        {

        }
        // --------------------------------------
        private void buttonShowAgent_Click(object sender, EventArgs e)
        {
            // Asks the body to push the avatar's appearance again, the same call the constructor
            // makes after loading the skin.
            body.CompleteAvatarAppearanceDistribution();
        }
        // ending
        #endregion utilities
        #region factory interface 
        // ========================================
        // === FACTORY INTERFACE                ===
        // ========================================
        // pass through for LifeStrategies
        public AgentUI GetAvatar()
        {
            // Returns this same form instance, not a copy.
            return this;
        }
        // ending
        #endregion factory interface
        #region desktop child proxies
        // ======================================
        // === PARENT INTERFACE               ===
        // === CHILD & OTHER PROCESSES        ===
        // === <DESKTOP PROCESSING ONLY!>     ===
        // === for now.                       ===
        // ======================================
        // ---
        bool InstantiateOffspring(string firstName, string lastName)
        {
            // Stays false when the new user ID comes back as UUID.Zero; in that case no process is
            // started.
            bool done = false;

            // --- create a user entry (at current region, and XY location) and store it in local Dictionary
            UUID newID = body.CreateNewUser(firstName, lastName, 
                (int)body.GetSimXYZ().X, (int)body.GetSimXYZ().Y);

            // Sleeps on the calling thread. From mainSimLoop that is the UI thread, so the window
            // freezes for the 15 seconds.
            Thread.Sleep(15000);    // 15 for now, wait for the website response

            // UUID.Zero signals that user creation did not yield an ID.
            if (newID != UUID.Zero)
            {
                // assemble the user info into a CSV string
                string childArgs = GetChildProcessArgs(firstName, lastName); // pass the offspring info

                // Starts the child before TaskMidwife writes its report line, so the log entry
                // follows the launch.
                StartNewOSChildProcess(childArgs);   
                TaskMidwife(childArgs);
                done = true;
            }
            return done;
        }
        // --------------------------------------
        string GetChildProcessArgs(string offspringFirstName, string offspringLastName)
        {
            // A child process will generate from its parent process:
            // --- first name, last name, password, hangout spot in XYZ coords, age
            string childProcessDetails = offspringFirstName + " " + offspringLastName + " " + agentPassword + " " +
                  ChildProcessRegionString() + " " + 0;
            // Fields are joined with single spaces and the age is always 0, e.g. "First Last pw
            // uri:R&10&20&30 0". Names, password and region must contain no spaces, or the child
            // would read its arguments in the wrong order.
            return childProcessDetails;
        }
        // --------------------------------------
        string ChildProcessRegionString()
        {
            // Builds the "uri:Region&X&Y&Z" form that BuildRegionXYZLoc(string) parses, with each
            // coordinate truncated to an int.
            string s = "uri:" + body.GetSelfRegion() + "&" + 
                ((int)body.GetSimXYZ().X).ToString() + "&" + 
                ((int)body.GetSimXYZ().Y).ToString() + "&" +
                ((int)body.GetSimXYZ().Z).ToString();
            return s;
        }
        // --------------------------------------
        void StartNewOSChildProcess(string newProcessDetails)   /* does not have to be a .NET application */
        {
            // The child's file name is resolved against thisPath, so Agent.exe must sit in the
            // directory the parent was started from.
            Process ps = new Process();
            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = false;
            // With UseShellExecute true, the operating system shell launches the file, so it need
            // not be a .NET program.
            info.UseShellExecute = true;
            info.WindowStyle = ProcessWindowStyle.Normal;   // full gestalt viz.: Normal, Hidden, Max., Min.
            info.Arguments = newProcessDetails;
            info.WorkingDirectory = thisPath;
            info.FileName = FILE_NAME;
            ps.StartInfo = info;
            info = null;
            // The Process handle is released once started. The child runs on its own, and the
            // parent does not wait for it.
            ps.Start();
            ps.Dispose();
        }
        // --------------------------------------
        void TaskMidwife(string newChildDetails)
        {	// report the child to be started
            // Writes the child's argument string to the console only.
            Console.WriteLine("start this child:" + newChildDetails);
        }
        #endregion desktop child proxies
        #region form designer
        // ========================================
        // === FORM LAYOUT                      ===
        // ========================================
        protected override void Dispose(bool disposing)
        {
            // components owns the three timers, so disposing it stops the heartbeat, day and
            // uptime ticks.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        // --------------------------------------
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TimerHeartBeat = new System.Windows.Forms.Timer(components);
            buttonTerminate = new System.Windows.Forms.Button();
            labelLoopTime = new System.Windows.Forms.Label();
            labelAgentActive = new System.Windows.Forms.Label();
            SimUpTimeTimer = new System.Windows.Forms.Timer(components);
            timerDayCounter = new System.Windows.Forms.Timer(components);
            tabTopLevel = new System.Windows.Forms.TabControl();
            tabIndentification = new System.Windows.Forms.TabPage();
            Age = new System.Windows.Forms.Label();
            labelAge = new System.Windows.Forms.Label();
            labelChromosome = new System.Windows.Forms.Label();
            panelChromosome = new System.Windows.Forms.Panel();
            Chromosome = new System.Windows.Forms.Label();
            DeathDate = new System.Windows.Forms.Label();
            labelDeathDate = new System.Windows.Forms.Label();
            BirthDate = new System.Windows.Forms.Label();
            labelBirthDate = new System.Windows.Forms.Label();
            FatherUUID = new System.Windows.Forms.Label();
            MotherUUID = new System.Windows.Forms.Label();
            SelfUUID = new System.Windows.Forms.Label();
            labelFatherUUID = new System.Windows.Forms.Label();
            labelMotherUUID = new System.Windows.Forms.Label();
            labelSelfUUID = new System.Windows.Forms.Label();
            tabPhysiology = new System.Windows.Forms.TabPage();
            WaterReq = new System.Windows.Forms.Label();
            labelWaterReq = new System.Windows.Forms.Label();
            CaloricReq = new System.Windows.Forms.Label();
            labelCaloricReq = new System.Windows.Forms.Label();
            Nursing = new System.Windows.Forms.Label();
            labelNursing = new System.Windows.Forms.Label();
            Sex = new System.Windows.Forms.Label();
            labelSex = new System.Windows.Forms.Label();
            Weight = new System.Windows.Forms.Label();
            labelWeight = new System.Windows.Forms.Label();
            Pregnancy = new System.Windows.Forms.Label();
            labelPregnancy = new System.Windows.Forms.Label();
            tabLocations = new System.Windows.Forms.TabPage();
            DeathLocation = new System.Windows.Forms.Label();
            labelDeathLocation = new System.Windows.Forms.Label();
            BirthLocation = new System.Windows.Forms.Label();
            labelBirthLocation = new System.Windows.Forms.Label();
            labelCurrentRegion = new System.Windows.Forms.Label();
            CurrentRegion = new System.Windows.Forms.Label();
            tabTracking = new System.Windows.Forms.TabPage();
            buttonHourly = new System.Windows.Forms.Button();
            buttonDaily = new System.Windows.Forms.Button();
            labelTrckngProtocols = new System.Windows.Forms.Label();
            tabIntentions = new System.Windows.Forms.TabPage();
            labelIntentions2 = new System.Windows.Forms.Label();
            labelIntentions1 = new System.Windows.Forms.Label();
            buttonShowAgent = new System.Windows.Forms.Button();
            tabTopLevel.SuspendLayout();
            tabIndentification.SuspendLayout();
            panelChromosome.SuspendLayout();
            tabPhysiology.SuspendLayout();
            tabLocations.SuspendLayout();
            tabTracking.SuspendLayout();
            tabIntentions.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimerHeartBeat
            // 
            TimerHeartBeat.Enabled = true;
            TimerHeartBeat.Interval = 50;
            TimerHeartBeat.Tick += new System.EventHandler(TimerHeartBeat_Tick);
            // 
            // buttonTerminate
            // 
            buttonTerminate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonTerminate.Location = new System.Drawing.Point(36, 330);
            buttonTerminate.Name = "buttonTerminate";
            buttonTerminate.Size = new System.Drawing.Size(102, 30);
            buttonTerminate.TabIndex = 2;
            buttonTerminate.Text = "Terminate";
            buttonTerminate.UseVisualStyleBackColor = true;
            buttonTerminate.Click += new System.EventHandler(buttonTerminate_Click);
            // 
            // labelLoopTime
            // 
            labelLoopTime.AutoSize = true;
            labelLoopTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            labelLoopTime.Location = new System.Drawing.Point(168, 377);
            labelLoopTime.MaximumSize = new System.Drawing.Size(158, 15);
            labelLoopTime.MinimumSize = new System.Drawing.Size(158, 15);
            labelLoopTime.Name = "labelLoopTime";
            labelLoopTime.Size = new System.Drawing.Size(158, 15);
            labelLoopTime.TabIndex = 15;
            labelLoopTime.Text = "Loop time: 125 ms";
            labelLoopTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAgentActive
            // 
            labelAgentActive.AutoSize = true;
            labelAgentActive.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            labelAgentActive.Location = new System.Drawing.Point(4, 377);
            labelAgentActive.MaximumSize = new System.Drawing.Size(158, 15);
            labelAgentActive.MinimumSize = new System.Drawing.Size(158, 15);
            labelAgentActive.Name = "labelAgentActive";
            labelAgentActive.Size = new System.Drawing.Size(158, 15);
            labelAgentActive.TabIndex = 16;
            labelAgentActive.Text = "Agent active: 0 min";
            labelAgentActive.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SimUpTimeTimer
            // 
            SimUpTimeTimer.Enabled = true;
            SimUpTimeTimer.Interval = 60000;
            SimUpTimeTimer.Tick += new System.EventHandler(SimUpTimeTimer_Tick);
            // 
            // timerDayCounter
            // 
            timerDayCounter.Enabled = true;
            timerDayCounter.Interval = 10000;
            timerDayCounter.Tick += new System.EventHandler(TimerDayCounter_Tick);
            // 
            // tabTopLevel
            // 
            tabTopLevel.Controls.Add(tabIndentification);
            tabTopLevel.Controls.Add(tabPhysiology);
            tabTopLevel.Controls.Add(tabLocations);
            tabTopLevel.Controls.Add(tabTracking);
            tabTopLevel.Controls.Add(tabIntentions);
            tabTopLevel.Location = new System.Drawing.Point(3, 3);
            tabTopLevel.Name = "tabTopLevel";
            tabTopLevel.SelectedIndex = 0;
            tabTopLevel.Size = new System.Drawing.Size(323, 309);
            tabTopLevel.TabIndex = 17;
            // 
            // tabIndentification
            // 
            tabIndentification.Controls.Add(Age);
            tabIndentification.Controls.Add(labelAge);
            tabIndentification.Controls.Add(labelChromosome);
            tabIndentification.Controls.Add(panelChromosome);
            tabIndentification.Controls.Add(DeathDate);
            tabIndentification.Controls.Add(labelDeathDate);
            tabIndentification.Controls.Add(BirthDate);
            tabIndentification.Controls.Add(labelBirthDate);
            tabIndentification.Controls.Add(FatherUUID);
            tabIndentification.Controls.Add(MotherUUID);
            tabIndentification.Controls.Add(SelfUUID);
            tabIndentification.Controls.Add(labelFatherUUID);
            tabIndentification.Controls.Add(labelMotherUUID);
            tabIndentification.Controls.Add(labelSelfUUID);
            tabIndentification.Location = new System.Drawing.Point(4, 22);
            tabIndentification.Name = "tabIndentification";
            tabIndentification.Padding = new System.Windows.Forms.Padding(3);
            tabIndentification.Size = new System.Drawing.Size(315, 283);
            tabIndentification.TabIndex = 1;
            tabIndentification.Text = "Indentification";
            tabIndentification.UseVisualStyleBackColor = true;
            // 
            // Age
            // 
            Age.AutoSize = true;
            Age.Location = new System.Drawing.Point(93, 162);
            Age.Name = "Age";
            Age.Size = new System.Drawing.Size(13, 13);
            Age.TabIndex = 19;
            Age.Text = "0";
            // 
            // labelAge
            // 
            labelAge.AutoSize = true;
            labelAge.Location = new System.Drawing.Point(15, 162);
            labelAge.Name = "labelAge";
            labelAge.Size = new System.Drawing.Size(29, 13);
            labelAge.TabIndex = 18;
            labelAge.Text = "Age:";
            // 
            // labelChromosome
            // 
            labelChromosome.AutoSize = true;
            labelChromosome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelChromosome.Location = new System.Drawing.Point(121, 208);
            labelChromosome.Name = "labelChromosome";
            labelChromosome.Size = new System.Drawing.Size(78, 13);
            labelChromosome.TabIndex = 17;
            labelChromosome.Text = "Chromosome";
            // 
            // panelChromosome
            // 
            panelChromosome.AutoScroll = true;
            panelChromosome.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panelChromosome.Controls.Add(Chromosome);
            panelChromosome.Location = new System.Drawing.Point(15, 226);
            panelChromosome.Name = "panelChromosome";
            panelChromosome.Size = new System.Drawing.Size(286, 45);
            panelChromosome.TabIndex = 16;
            // 
            // Chromosome
            // 
            Chromosome.AutoSize = true;
            Chromosome.Enabled = false;
            Chromosome.Location = new System.Drawing.Point(3, 12);
            Chromosome.Name = "Chromosome";
            Chromosome.Size = new System.Drawing.Size(103, 13);
            Chromosome.TabIndex = 0;
            Chromosome.Text = "0000000001010101";
            // 
            // DeathDate
            // 
            DeathDate.AutoSize = true;
            DeathDate.Location = new System.Drawing.Point(90, 137);
            DeathDate.Name = "DeathDate";
            DeathDate.Size = new System.Drawing.Size(33, 13);
            DeathDate.TabIndex = 12;
            DeathDate.Text = "N / A";
            // 
            // labelDeathDate
            // 
            labelDeathDate.AutoSize = true;
            labelDeathDate.Location = new System.Drawing.Point(15, 137);
            labelDeathDate.Name = "labelDeathDate";
            labelDeathDate.Size = new System.Drawing.Size(77, 13);
            labelDeathDate.TabIndex = 11;
            labelDeathDate.Text = "Date of Death:";
            // 
            // BirthDate
            // 
            BirthDate.AutoSize = true;
            BirthDate.Location = new System.Drawing.Point(90, 112);
            BirthDate.Name = "BirthDate";
            BirthDate.Size = new System.Drawing.Size(13, 13);
            BirthDate.TabIndex = 10;
            BirthDate.Text = "0";
            // 
            // labelBirthDate
            // 
            labelBirthDate.AutoSize = true;
            labelBirthDate.Location = new System.Drawing.Point(15, 112);
            labelBirthDate.Name = "labelBirthDate";
            labelBirthDate.Size = new System.Drawing.Size(69, 13);
            labelBirthDate.TabIndex = 9;
            labelBirthDate.Text = "Date of Birth:";
            // 
            // FatherUUID
            // 
            FatherUUID.AutoSize = true;
            FatherUUID.Location = new System.Drawing.Point(90, 87);
            FatherUUID.Name = "FatherUUID";
            FatherUUID.Size = new System.Drawing.Size(211, 13);
            FatherUUID.TabIndex = 6;
            FatherUUID.Text = "00000000-0000-0000-0000-000000000000";
            // 
            // MotherUUID
            // 
            MotherUUID.AutoSize = true;
            MotherUUID.Location = new System.Drawing.Point(90, 62);
            MotherUUID.Name = "MotherUUID";
            MotherUUID.Size = new System.Drawing.Size(211, 13);
            MotherUUID.TabIndex = 5;
            MotherUUID.Text = "00000000-0000-0000-0000-000000000000";
            // 
            // SelfUUID
            // 
            SelfUUID.AutoSize = true;
            SelfUUID.Location = new System.Drawing.Point(90, 37);
            SelfUUID.Name = "SelfUUID";
            SelfUUID.Size = new System.Drawing.Size(211, 13);
            SelfUUID.TabIndex = 4;
            SelfUUID.Text = "00000000-0000-0000-0000-000000000000";
            // 
            // labelFatherUUID
            // 
            labelFatherUUID.AutoSize = true;
            labelFatherUUID.Location = new System.Drawing.Point(14, 87);
            labelFatherUUID.Name = "labelFatherUUID";
            labelFatherUUID.Size = new System.Drawing.Size(70, 13);
            labelFatherUUID.TabIndex = 2;
            labelFatherUUID.Text = "Father UUID:";
            // 
            // labelMotherUUID
            // 
            labelMotherUUID.AutoSize = true;
            labelMotherUUID.Location = new System.Drawing.Point(15, 62);
            labelMotherUUID.Name = "labelMotherUUID";
            labelMotherUUID.Size = new System.Drawing.Size(73, 13);
            labelMotherUUID.TabIndex = 1;
            labelMotherUUID.Text = "Mother UUID:";
            // 
            // labelSelfUUID
            // 
            labelSelfUUID.AutoSize = true;
            labelSelfUUID.Location = new System.Drawing.Point(15, 37);
            labelSelfUUID.Name = "labelSelfUUID";
            labelSelfUUID.Size = new System.Drawing.Size(61, 13);
            labelSelfUUID.TabIndex = 0;
            labelSelfUUID.Text = "Self  UUID:";
            // 
            // tabPhysiology
            // 
            tabPhysiology.Controls.Add(WaterReq);
            tabPhysiology.Controls.Add(labelWaterReq);
            tabPhysiology.Controls.Add(CaloricReq);
            tabPhysiology.Controls.Add(labelCaloricReq);
            tabPhysiology.Controls.Add(Nursing);
            tabPhysiology.Controls.Add(labelNursing);
            tabPhysiology.Controls.Add(Sex);
            tabPhysiology.Controls.Add(labelSex);
            tabPhysiology.Controls.Add(Weight);
            tabPhysiology.Controls.Add(labelWeight);
            tabPhysiology.Controls.Add(Pregnancy);
            tabPhysiology.Controls.Add(labelPregnancy);
            tabPhysiology.Location = new System.Drawing.Point(4, 22);
            tabPhysiology.Name = "tabPhysiology";
            tabPhysiology.Padding = new System.Windows.Forms.Padding(3);
            tabPhysiology.Size = new System.Drawing.Size(315, 283);
            tabPhysiology.TabIndex = 0;
            tabPhysiology.Text = "Physiology";
            tabPhysiology.UseVisualStyleBackColor = true;
            // 
            // WaterReq
            // 
            WaterReq.AutoSize = true;
            WaterReq.Location = new System.Drawing.Point(182, 210);
            WaterReq.Name = "WaterReq";
            WaterReq.Size = new System.Drawing.Size(13, 13);
            WaterReq.TabIndex = 26;
            WaterReq.Text = "0";
            // 
            // labelWaterReq
            // 
            labelWaterReq.AutoSize = true;
            labelWaterReq.Location = new System.Drawing.Point(87, 210);
            labelWaterReq.Name = "labelWaterReq";
            labelWaterReq.Size = new System.Drawing.Size(62, 13);
            labelWaterReq.TabIndex = 25;
            labelWaterReq.Text = "Water Req:";
            // 
            // CaloricReq
            // 
            CaloricReq.AutoSize = true;
            CaloricReq.Location = new System.Drawing.Point(182, 180);
            CaloricReq.Name = "CaloricReq";
            CaloricReq.Size = new System.Drawing.Size(13, 13);
            CaloricReq.TabIndex = 24;
            CaloricReq.Text = "0";
            CaloricReq.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // labelCaloricReq
            // 
            labelCaloricReq.AutoSize = true;
            labelCaloricReq.Location = new System.Drawing.Point(87, 180);
            labelCaloricReq.Name = "labelCaloricReq";
            labelCaloricReq.Size = new System.Drawing.Size(65, 13);
            labelCaloricReq.TabIndex = 23;
            labelCaloricReq.Text = "Caloric Req:";
            // 
            // Nursing
            // 
            Nursing.AutoSize = true;
            Nursing.Location = new System.Drawing.Point(182, 120);
            Nursing.Name = "Nursing";
            Nursing.Size = new System.Drawing.Size(33, 13);
            Nursing.TabIndex = 22;
            Nursing.Text = "Y / N";
            // 
            // labelNursing
            // 
            labelNursing.AutoSize = true;
            labelNursing.Location = new System.Drawing.Point(87, 120);
            labelNursing.Name = "labelNursing";
            labelNursing.Size = new System.Drawing.Size(46, 13);
            labelNursing.TabIndex = 21;
            labelNursing.Text = "Nursing:";
            // 
            // Sex
            // 
            Sex.AutoSize = true;
            Sex.Location = new System.Drawing.Point(182, 60);
            Sex.Name = "Sex";
            Sex.Size = new System.Drawing.Size(75, 13);
            Sex.TabIndex = 20;
            Sex.Text = "Male / Female";
            // 
            // labelSex
            // 
            labelSex.AutoSize = true;
            labelSex.Location = new System.Drawing.Point(87, 60);
            labelSex.Name = "labelSex";
            labelSex.Size = new System.Drawing.Size(28, 13);
            labelSex.TabIndex = 19;
            labelSex.Text = "Sex:";
            // 
            // Weight
            // 
            Weight.AutoSize = true;
            Weight.Location = new System.Drawing.Point(182, 150);
            Weight.Name = "Weight";
            Weight.Size = new System.Drawing.Size(13, 13);
            Weight.TabIndex = 18;
            Weight.Text = "0";
            // 
            // labelWeight
            // 
            labelWeight.AutoSize = true;
            labelWeight.Location = new System.Drawing.Point(87, 150);
            labelWeight.Name = "labelWeight";
            labelWeight.Size = new System.Drawing.Size(44, 13);
            labelWeight.TabIndex = 17;
            labelWeight.Text = "Weight:";
            // 
            // Pregnancy
            // 
            Pregnancy.AutoSize = true;
            Pregnancy.Location = new System.Drawing.Point(182, 90);
            Pregnancy.Name = "Pregnancy";
            Pregnancy.Size = new System.Drawing.Size(33, 13);
            Pregnancy.TabIndex = 16;
            Pregnancy.Text = "Y / N";
            // 
            // labelPregnancy
            // 
            labelPregnancy.AutoSize = true;
            labelPregnancy.Location = new System.Drawing.Point(87, 90);
            labelPregnancy.Name = "labelPregnancy";
            labelPregnancy.Size = new System.Drawing.Size(61, 13);
            labelPregnancy.TabIndex = 9;
            labelPregnancy.Text = "Pregnancy:";
            // 
            // tabLocations
            // 
            tabLocations.Controls.Add(DeathLocation);
            tabLocations.Controls.Add(labelDeathLocation);
            tabLocations.Controls.Add(BirthLocation);
            tabLocations.Controls.Add(labelBirthLocation);
            tabLocations.Controls.Add(labelCurrentRegion);
            tabLocations.Controls.Add(CurrentRegion);
            tabLocations.Location = new System.Drawing.Point(4, 22);
            tabLocations.Name = "tabLocations";
            tabLocations.Size = new System.Drawing.Size(315, 283);
            tabLocations.TabIndex = 3;
            tabLocations.Text = "Locations";
            tabLocations.UseVisualStyleBackColor = true;
            // 
            // DeathLocation
            // 
            DeathLocation.AutoSize = true;
            DeathLocation.Location = new System.Drawing.Point(135, 195);
            DeathLocation.Name = "DeathLocation";
            DeathLocation.Size = new System.Drawing.Size(33, 13);
            DeathLocation.TabIndex = 5;
            DeathLocation.Text = "N / A";
            // 
            // labelDeathLocation
            // 
            labelDeathLocation.AutoSize = true;
            labelDeathLocation.Location = new System.Drawing.Point(15, 195);
            labelDeathLocation.Name = "labelDeathLocation";
            labelDeathLocation.Size = new System.Drawing.Size(83, 13);
            labelDeathLocation.TabIndex = 4;
            labelDeathLocation.Text = "Death Location:";
            // 
            // BirthLocation
            // 
            BirthLocation.AutoSize = true;
            BirthLocation.Location = new System.Drawing.Point(135, 135);
            BirthLocation.Name = "BirthLocation";
            BirthLocation.Size = new System.Drawing.Size(164, 13);
            BirthLocation.TabIndex = 3;
            BirthLocation.Text = "region_X000-Y000/128/128/128";
            // 
            // labelBirthLocation
            // 
            labelBirthLocation.AutoSize = true;
            labelBirthLocation.Location = new System.Drawing.Point(15, 135);
            labelBirthLocation.Name = "labelBirthLocation";
            labelBirthLocation.Size = new System.Drawing.Size(75, 13);
            labelBirthLocation.TabIndex = 2;
            labelBirthLocation.Text = "Birth Location:";
            // 
            // labelCurrentRegion
            // 
            labelCurrentRegion.AutoSize = true;
            labelCurrentRegion.Location = new System.Drawing.Point(15, 75);
            labelCurrentRegion.Name = "labelCurrentRegion";
            labelCurrentRegion.Size = new System.Drawing.Size(84, 13);
            labelCurrentRegion.TabIndex = 1;
            labelCurrentRegion.Text = "Current Region: ";
            // 
            // CurrentRegion
            // 
            CurrentRegion.AutoSize = true;
            CurrentRegion.Location = new System.Drawing.Point(135, 75);
            CurrentRegion.Name = "CurrentRegion";
            CurrentRegion.Size = new System.Drawing.Size(164, 13);
            CurrentRegion.TabIndex = 0;
            CurrentRegion.Text = "region_X000-Y000/128/128/128";
            // 
            // tabTracking
            // 
            tabTracking.Controls.Add(buttonHourly);
            tabTracking.Controls.Add(buttonDaily);
            tabTracking.Controls.Add(labelTrckngProtocols);
            tabTracking.Location = new System.Drawing.Point(4, 22);
            tabTracking.Name = "tabTracking";
            tabTracking.Size = new System.Drawing.Size(315, 283);
            tabTracking.TabIndex = 2;
            tabTracking.Text = "Tracking";
            tabTracking.UseVisualStyleBackColor = true;
            // 
            // buttonHourly
            // 
            buttonHourly.Location = new System.Drawing.Point(181, 153);
            buttonHourly.Name = "buttonHourly";
            buttonHourly.Size = new System.Drawing.Size(102, 38);
            buttonHourly.TabIndex = 3;
            buttonHourly.Text = "Hourly";
            buttonHourly.UseVisualStyleBackColor = true;
            // 
            // buttonDaily
            // 
            buttonDaily.Location = new System.Drawing.Point(29, 153);
            buttonDaily.Name = "buttonDaily";
            buttonDaily.Size = new System.Drawing.Size(102, 38);
            buttonDaily.TabIndex = 2;
            buttonDaily.Text = "Daily (default)";
            buttonDaily.UseVisualStyleBackColor = true;
            // 
            // labelTrckngProtocols
            // 
            labelTrckngProtocols.AutoSize = true;
            labelTrckngProtocols.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            labelTrckngProtocols.Location = new System.Drawing.Point(59, 92);
            labelTrckngProtocols.Name = "labelTrckngProtocols";
            labelTrckngProtocols.Size = new System.Drawing.Size(202, 16);
            labelTrckngProtocols.TabIndex = 1;
            labelTrckngProtocols.Text = "Tracking Protocol Execution";
            // 
            // tabIntentions
            // 
            tabIntentions.Controls.Add(labelIntentions2);
            tabIntentions.Controls.Add(labelIntentions1);
            tabIntentions.Location = new System.Drawing.Point(4, 22);
            tabIntentions.Name = "tabIntentions";
            tabIntentions.Size = new System.Drawing.Size(315, 283);
            tabIntentions.TabIndex = 4;
            tabIntentions.Text = "Intentions";
            tabIntentions.UseVisualStyleBackColor = true;
            // 
            // labelIntentions2
            // 
            labelIntentions2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            labelIntentions2.Location = new System.Drawing.Point(12, 149);
            labelIntentions2.Name = "labelIntentions2";
            labelIntentions2.Size = new System.Drawing.Size(291, 119);
            labelIntentions2.TabIndex = 1;
            labelIntentions2.Text = "Intentions message window 2";
            // 
            // labelIntentions1
            // 
            labelIntentions1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            labelIntentions1.Location = new System.Drawing.Point(12, 13);
            labelIntentions1.Name = "labelIntentions1";
            labelIntentions1.Size = new System.Drawing.Size(291, 119);
            labelIntentions1.TabIndex = 0;
            labelIntentions1.Text = "Intentions message window 1";
            // 
            // buttonShowAgent
            // 
            buttonShowAgent.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonShowAgent.Location = new System.Drawing.Point(188, 330);
            buttonShowAgent.Name = "buttonShowAgent";
            buttonShowAgent.Size = new System.Drawing.Size(102, 30);
            buttonShowAgent.TabIndex = 18;
            buttonShowAgent.Text = "Show Agent";
            buttonShowAgent.UseVisualStyleBackColor = true;
            buttonShowAgent.Click += new System.EventHandler(buttonShowAgent_Click);
            // 
            // AgentUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = buttonTerminate;
            this.ClientSize = new System.Drawing.Size(329, 395);
            this.ControlBox = false;
            this.Controls.Add(buttonShowAgent);
            this.Controls.Add(tabTopLevel);
            this.Controls.Add(labelAgentActive);
            this.Controls.Add(labelLoopTime);
            this.Controls.Add(buttonTerminate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.HelpButton = true;
            this.Name = "AgentUI";
            this.Text = "Name Goes Here";
            this.Load += new System.EventHandler(AgentUI_Load);
            tabTopLevel.ResumeLayout(false);
            tabIndentification.ResumeLayout(false);
            tabIndentification.PerformLayout();
            panelChromosome.ResumeLayout(false);
            panelChromosome.PerformLayout();
            tabPhysiology.ResumeLayout(false);
            tabPhysiology.PerformLayout();
            tabLocations.ResumeLayout(false);
            tabLocations.PerformLayout();
            tabTracking.ResumeLayout(false);
            tabTracking.PerformLayout();
            tabIntentions.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion form designer
    }
    //====================================================

    internal static class AgentCode
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The whole constructor, including every login pass, runs before Application.Run
            // starts the message loop and shows the window.
            Application.Run(new AgentUI());
        }
    }
}
