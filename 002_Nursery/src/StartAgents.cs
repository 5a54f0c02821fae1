using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;

namespace Nursery
{
    /// <summary>
    /// Builds the starting agents: names, ages, per-group naming, home-region placement, and the
    /// launch command and Process for each agent.
    /// </summary>
    public class StartAgents
    {
        #region Fields
        private const int MIN_AGE = 15;
        private const int MAX_AGE = 35;

        private const string GROUP_1_REGION_NAME = "region_X003-Y011";
        private const int GROUP_1_REG_X_CNTR = 154;
        private const int GROUP_1_REG_Y_CNTR = 227;

        private const string GROUP_2_REGION_NAME = "region_X005-Y009";
        private const int GROUP_2_REG_X_CNTR = 219;
        private const int GROUP_2_REG_Y_CNTR = 187;

        private const string GROUP_3_REGION_NAME = "region_X012-Y002";
        private const int GROUP_3_REG_X_CNTR = 214;
        private const int GROUP_3_REG_Y_CNTR = 223;

        private const int SEA_LEVEL = 22;

        private const int LOC_DEVIATION_DIST = 10;

        private const int LAST_NAME_LENGTH = 4;

        /// <summary>
        /// This literal goes into every agent's launch arguments.
        /// </summary>
        private const string PASSWORD = "password";

        private static string seedGroupCommands = null;
        /// <summary>
        /// These are static and overwritten by every constructor call, so all instances share the
        /// last values given.
        /// </summary>
        private static string agentFileName = "";
        private static string agentSubDirectory = "";
        private static string nurseryDir = "";

        private static int malesToStartPerGroup = 0;
        private static int femalesToStartPerGroup = 0;

        private static Random coin = null;
        private static ArtificialGenetics ga = null;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Must run before the static methods, which use coin and ga. Both use the same seed, so a
        /// seed reproduces the whole cohort.
        /// </summary>
        public StartAgents(string newFileName, string newSubDir, int rng )
        {
            agentFileName = newFileName;
            agentSubDirectory = newSubDir;
            // The subdirectory's backslashes are trimmed and the folder joined portably, so the
            // same path works on Windows and under Mono.
            nurseryDir = Path.Combine(Directory.GetCurrentDirectory(), agentSubDirectory.Trim('\\'));

            coin = new Random(rng);
            ga = new ArtificialGenetics( rng );

        } // end-StartAgents(newFileName, newSubDir, rng)
        #endregion

        #region Methods
        // ***** This is the method containing the algorithm for building n many objects. *****
        // ***** These methods are static because the calling class is also given the frame seed so both have the same random numbers. *****
        public static List<AgentTemplate> BuildOneCohort(int males, int females, int randoms, int groups)
        {
            // ***** Initialise field. *****
            List<AgentTemplate> list = new List<AgentTemplate>( );
            // Random draws must happen before the totals are read, or the random agents are left
            // out of the names.
            GenerateRandomSexAssignments( randoms );
            SetMalesToStartPerGroup( males + GetMalesToStartPerGroup( ) );
            SetFemalesToStartPerGroup( females + GetFemalesToStartPerGroup( ) );

            // ***** Iterator for Agent names. *****
            string cnt = "";
            string newName = "";

            // ***** Loop to generate cohort names. *****
            for( int i = 1; i <= GetMalesToStartPerGroup(); i++ )
            {
                newName = "male ";
                cnt = ( i.ToString( ) );
                // Four-digit padding fixes the name layout that DuplicateTheCohort and
                // CreateGenerationZero cut by position.
                newName += ( cnt ).PadLeft( LAST_NAME_LENGTH, Convert.ToChar( "0" ) );
                list.Add( new AgentTemplate( newName ) );

            } // end-for

            // ***** Loop to generate the female names. *****
            for( int i = 1; i <= GetFemalesToStartPerGroup( ); i++ )
            {
                newName = "female ";
                cnt = ( i.ToString( ) );
                newName += ( cnt ).PadLeft( LAST_NAME_LENGTH, Convert.ToChar( "0" ) );
                list.Add( new AgentTemplate( newName ) );

            } // end-for

            return list;

        } // end-method BuildOneCohort()

        /// <summary>
        /// Expects names already rewritten by DuplicateTheCohort, e.g. "male G101", where the char
        /// after the G is the group number. Ages must be set first because they go into the
        /// command.
        /// </summary>
        public static List<AgentTemplate> CreateGenerationZero(List<AgentTemplate> agentList)
        {
            // ***** Initialse the locals. *****
            int x_deviation = 0;
            int y_deviation = 0;
            string agent_name = "";
            string last_name = "";
            string destinationRegionName = "";
            int regionXcntr = 0;
            int regionYcntr = 0;
            string sex = "";
            string name = "";

            // ***** Used for setting up initial genetics of the agent. *****
            foreach( AgentTemplate a in agentList )
            {
                // ***** Partition the string, a, into sections. *****
                name = a.GetName();

                // "female" must be tested before "male", since "female" contains "male".
                if( name.Contains( "female" ) ){
                    agent_name = name.Substring( 0, 6 ); // ***** 'female'.Length. *****
                    last_name = name.Substring( 7, LAST_NAME_LENGTH ); // ***** Position 7 holds the group part of the name. *****
                    sex = "F"; // ***** The sex label given to Artificial_Genetics(). *****

                } // ***** end-if-else 'female' *****
                else if( name.Contains( "male" ) ){
                    agent_name = name.Substring( 0, 4 ); // ***** 'male'.Length. *****
                    last_name = name.Substring( 5, LAST_NAME_LENGTH ); // ***** Position 5 holds the group part of the name. *****
                    sex = "M"; // ***** The sex label given to Artificial_Genetics(). *****

                } // ***** end-male *****
                else                
                    Console.WriteLine( "ERROR in CreateGeneration names" );

                // ***** This behaves like a switch. Which envelop are we filling? *****
                if( last_name.Substring( 1, 1 ).Equals( "1" ) ){
                    destinationRegionName = GROUP_1_REGION_NAME;
                    regionXcntr = GROUP_1_REG_X_CNTR;
                    regionYcntr = GROUP_1_REG_Y_CNTR;

                } // ***** end-group-1 *****
                else if( last_name.Substring( 1, 1 ).Equals( "2" ) ){
                    destinationRegionName = GROUP_2_REGION_NAME;
                    regionXcntr = GROUP_2_REG_X_CNTR;
                    regionYcntr = GROUP_2_REG_Y_CNTR;

                } // ***** end-group-2 *****
                else if( last_name.Substring( 1, 1 ).Equals( "3" ) ){
                    destinationRegionName = GROUP_3_REGION_NAME;
                    regionXcntr = GROUP_3_REG_X_CNTR;
                    regionYcntr = GROUP_3_REG_Y_CNTR;

                } // ***** end-group-3 *****
                else
                    Console.WriteLine( "ERROR in CreateGeneration groups" );

                // ***** Shift the location by 0 to 9 in either direction. *****
                x_deviation = coin.Next( LOC_DEVIATION_DIST );
                x_deviation *= ( coin.NextDouble( ) > 0.5 ) ? 1 : -1;
                regionXcntr += x_deviation;

                // Clamped to 0..255 so the position stays inside one region.
                if( regionXcntr < 0 )
                    regionXcntr = 0;
                if( regionXcntr > 255 )
                    regionXcntr = 255;

                y_deviation = coin.Next( LOC_DEVIATION_DIST );
                y_deviation *= ( coin.NextDouble( ) > 0.5 ) ? 1 : -1;
                regionYcntr += y_deviation;

                if( regionYcntr < 0 )
                    regionYcntr = 0;
                if( regionYcntr > 255 )
                    regionYcntr = 255;

                // Argument layout: first name, last name, password, region URI with x&y&z, age,
                // then an 88-bit chromosome whose sex matches the name.
                seedGroupCommands = agent_name + " " +
                         last_name + " " + PASSWORD + " uri:" +
                         destinationRegionName + "&" +
                         regionXcntr.ToString( ) + "&" +
                         regionYcntr.ToString( ) + "&" +
                         SEA_LEVEL.ToString( ) + " " +
                         a.GetAge( ).ToString( ) + " " +
                         ga.makeChromosome( sex );

                // ***** Create a Process object for "this" agent object, a. *****
                a.SetProcess( CreateNewAgentProcess( seedGroupCommands, nurseryDir, agentFileName ) );
                a.SetSeedGroupCommands( seedGroupCommands );

            } // ***** foreach [a] of the class AgentTemplate *****

            return agentList;

        } // end-CreateGenerationZero(list)

        /// <summary>
        /// Builds the Process but does not start it. The file name is given with its folder, since
        /// Mono's shell resolves a bare name against the current folder, not the working directory.
        /// </summary>
        private static Process CreateNewAgentProcess(
            string newbieDetails,
            string startupFolder,
            string startupFileName )
        {
            // ***** Create an instance of the Process class. *****
            Process clientWindow = new Process( );

            // ***** Specify input options. *****
            ProcessStartInfo args = new ProcessStartInfo( );

            // ***** Specify window action. *****
            args.CreateNoWindow = false;
            args.UseShellExecute = true;
            args.WindowStyle = ProcessWindowStyle.Normal;

            // ***** Add the arguments, arg, to the start-up info. *****
            args.Arguments = newbieDetails;

            // ***** Working folder that start-up executive is in. *****
            args.WorkingDirectory = startupFolder;

            // ***** The name of the start-up executive. *****
            args.FileName = Path.Combine(startupFolder, startupFileName);

            // ***** Attach the start-up info to the process object. *****
            clientWindow.StartInfo = args;

            // ***** The processApplication object.
            args = null;
            return clientWindow;

        } // end-CreateNewAgentProcess()

        // ***** Duplicate the list by using a constructor. *****
        public static List<AgentTemplate> DuplicateTheCohort(int groups, List<AgentTemplate> agentList)
        {
            // ***** An iterator to limit the number of loops. *****
            int list_size = agentList.Count;

            // ***** Create an empty cohort for the first group. *****
            List<AgentTemplate> localList = new List<AgentTemplate>( );

            // ***** This object is the container that makes each new agent. *****
            AgentTemplate person = null;

            // ***** For each group, create agents following the constructor method. *****
            for( int i = 0; i < groups; i++ )
            {
                foreach( AgentTemplate a in agentList )
                {
                    // ***** Make a generic person object. *****
                    person = new AgentTemplate( );

                    // ***** Give each agent the same attributes. *****
                    person.SetName( a.GetName( ) );
                    person.SetDisplayLine( a.GetDisplayLine( ) );
                    person.SetAge( a.GetAge( ) );
                    // Copies share the same Process object; names and other fields are per copy.
                    person.SetProcess( a.GetProcess( ) );

                    // ***** Add the agents 'n' times to build a cohort for each group. *****
                    localList.Add( person );

                } // ***** end-foreach *****

            } // ***** end-for *****

            string paddedBuildName = "";
            int offsetPad = 0;
            int listIndex = 0;

            // ***** ''n' groups = n*cohorts. *****
            for( int i = 1; i < ( groups + 1 ); i++ )
            {
                for( int j = 0; j < list_size; j++ )
                {
                    // listIndex walks localList in the order it was filled, so the i-th block of
                    // list_size agents becomes group i.
                    person = localList[listIndex];
                    paddedBuildName = person.GetName( );

                    // ***** Insert G at -4 position. *****
                    offsetPad = paddedBuildName.Length - LAST_NAME_LENGTH;
                    paddedBuildName = paddedBuildName.Insert( offsetPad, "G" );
                    // Insert then Remove replaces a char rather than lengthening the name.
                    paddedBuildName = paddedBuildName.Remove( ++offsetPad, 1 );

                    // ***** Insert 'i' at -3 position. *****
                    offsetPad = paddedBuildName.Length - 3;
                    paddedBuildName = paddedBuildName.Insert( offsetPad, i.ToString( ) );
                    paddedBuildName = paddedBuildName.Remove( ++offsetPad, 1 );

                    // ***** Re-assign name. *****
                    person.SetName( paddedBuildName );

                    // ***** Put the object back inside the same object (the index stays the same). *****
                    localList[listIndex] = person;
                    listIndex++;

                } // ***** end-for *****

            } // ***** end-outer *****

            agentList = localList;
            localList = null;

            return agentList;

        } // end-DuplicateTheCohort()

        // ***** Draw's a number from a set. *****
        public static void GenerateRandomSexAssignments(int limit)
        {
            for( int i = 0; i < limit; i++ )
                RandomSexAssignment( );

        } // end-GenerateRandomSexAssignments()

        // ***** Generate a random age for the n many Agents. *****
        private static int RandomAge( )
        {
            // ***** The upper limit of .Next() is exclusive, hence MAX_AGE + 1. *****
            return coin.Next( MIN_AGE, MAX_AGE + 1 );

        } // end-RandomAge()

        // ***** Draw's a number from a set. *****
        public static void RandomSexAssignment( )
        {
            int newQuantity = 0;

            if( coin.NextDouble( ) > 0.5 )
            {
                newQuantity = 1 + GetMalesToStartPerGroup( );
                SetMalesToStartPerGroup( newQuantity );

            } // ***** if *****
            else
            {
                newQuantity = 1 + GetFemalesToStartPerGroup( );
                SetFemalesToStartPerGroup( newQuantity );

            } // ***** else-if *****

        } // end-RandomSexAssignment()

        /// <summary>
        /// Integer division: a count not divisible by groups leaves the last agents without a
        /// display line. groups of 0 throws.
        /// </summary>
        public static List<AgentTemplate> SetDisplayableLines(int groups, List<AgentTemplate> agentList)
        {
            // ***** Assumes the cohort list is fully built before calling this method. *****
            int GROUP_SIZE = agentList.Count / groups;

            // ***** Initialise fields. *****
            AgentTemplate a = null;
            string newLine = "";

            // ***** Display. *****
            int packCounter = 0;
            for( int i = 0; i < groups; i++ )
            {
                for( int j = 0; j < GROUP_SIZE; j++ )
                {
                    a = agentList[packCounter];
                    newLine = a.GetName( ) + "\tgroup nr. " + ( i + 1 );
                    a.SetDisplayLine( newLine );
                    // AgentTemplate is a reference type, so this write-back only re-stores the
                    // same object.
                    agentList[packCounter] = a;
                    packCounter++;

                } // ***** end-for-j *****

            } // ***** end-for-i *****

            return agentList;

        } // end-SetDisplayableLines()

        public static List<AgentTemplate> SetAgentAges(List<AgentTemplate> agentList)
        {
            foreach( AgentTemplate a in agentList )
                a.SetAge( RandomAge( ) );

            return agentList;

        } // end-SetAgentAges()

        public static int GetFemalesToStartPerGroup( )
        {
            return femalesToStartPerGroup;

        } // ***** end-method getFemalesToStartPerGroup() *****

        public static void SetFemalesToStartPerGroup(int newCount)
        {
            femalesToStartPerGroup = newCount;

        } // ***** end-method setFemalesPerGroup() *****

        public static int GetMalesToStartPerGroup( )
        {
            return malesToStartPerGroup;

        } // ***** end-method getMalesPerGroup() *****

        public static void SetMalesToStartPerGroup(int newCount)
        {
            malesToStartPerGroup = newCount;

        } // ***** end-method setMalesPerGroup() *****

        private void Template( )
        { } // ***** end-method Template() *****
        #endregion

    } // end-class StartAgents

} // end-namespace
