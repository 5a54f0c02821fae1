/*
 * Tests for the "Grid" collection that share one running grid server and exercise the Nursery's
 * agent creation. The tests cover the StartAgents creation chain, the TopForm window, the
 * MsgInterface exchange with the server, the process start for OS mode and ArtificialGenetics.
 * Tests here rely on shared static state (StartAgents settings, TopForm.agentList and the current
 * directory), which the other file's assembly attribute keeps from being touched by two tests at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Avatar;
using Nursery;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The collection name binds this class to GridFixture, so xUnit starts the server once and
    /// passes the same fixture to every test's constructor.
    /// </summary>
    [Collection("Grid")]
    public class NurseryTests
    {
        /// <summary>
        /// Only the net-mode test uses the fixture, to read the server's log.
        /// </summary>
        private readonly GridFixture grid;

        public NurseryTests(GridFixture fixture) { grid = fixture; }

        // The chain of buttonCreate_Click, in its order.
        private static List<AgentTemplate> Create(int groups, int males, int females, int randoms)
        {
            StartAgents.SetMalesToStartPerGroup(0);
            StartAgents.SetFemalesToStartPerGroup(0);
            // With the per-group start counts at zero, one cohort of males + females + randoms is
            // built, and the later steps copy it for the other groups.
            List<AgentTemplate> agentList = StartAgents.BuildOneCohort(males, females, randoms, groups);
            agentList = StartAgents.SetAgentAges(agentList);
            agentList = StartAgents.DuplicateTheCohort(groups, agentList);
            agentList = StartAgents.SetDisplayableLines(groups, agentList);
            return StartAgents.CreateGenerationZero(agentList);
        }

        [Fact]
        public void CreateNamesEachGroupsCohortAndGivesItsLaunchLine()
        {
            // The instance is discarded, so only its construction matters before Create runs.
            new StartAgents("Agent.exe", "\\Offspring\\", 0);
            // Three groups of one male, one female and one random agent give 3 × 3 = 9 agents.
            List<AgentTemplate> agents = Create(3, 1, 1, 1);

            // Each group's expected region and start centre; the launch line's x and y must fall
            // within ±9 of these.
            string[][] centres = { new[] { "region_X003-Y011", "154", "227" }, new[] { "region_X005-Y009", "219", "187" },
                new[] { "region_X012-Y002", "214", "223" } };
            Assert.Equal(9, agents.Count);
            for (int i = 0; i < agents.Count; i++)
            {
                // Three agents per group: i = 0..2 gives group 1, i = 4 gives 4/3+1 = 2 and i = 8
                // gives 3.
                int group = i / 3 + 1;
                string name = agents[i].GetName();
                // The random agent takes either sex, so a sex can have a second member, for
                // example "female G102".
                Assert.Matches("^(male|female) G" + group + "0[12]$", name);
                // Copies keep group 1's order: for i = 5 (group 2), agents[2] named "female G102"
                // must reappear as "female G202".
                Assert.Equal(agents[i % 3].GetName().Replace("G1", "G" + group), name);
                Assert.Equal(name + "\tgroup nr. " + group, agents[i].GetDisplayLine());

                // The first three space-separated fields are the two-word name and the password.
                // The fourth is the start location "uri:region&x&y&22", the fifth is a number in
                // 15..35 and the sixth is the chromosome.
                string[] line = agents[i].GetSeedGroupCommands().Split(' ');
                Assert.Equal(name + " password", line[0] + " " + line[1] + " " + line[2]);
                string[] start = line[3].Split('&');
                Assert.Equal("uri:" + centres[group - 1][0], start[0]);
                Assert.InRange(int.Parse(start[1]), int.Parse(centres[group - 1][1]) - 9, int.Parse(centres[group - 1][1]) + 9);
                Assert.InRange(int.Parse(start[2]), int.Parse(centres[group - 1][2]) - 9, int.Parse(centres[group - 1][2]) + 9);
                Assert.Equal("22", start[3]);
                Assert.InRange(int.Parse(line[4]), 15, 35);
                Assert.Matches("^[01]{88}$", line[5]);
                // The chromosome's last bit is the sex gene: '1' for male and '0' for female.
                Assert.Equal(name.StartsWith("male") ? '1' : '0', line[5][87]);
            }
        }

        [Fact]
        public void TheWindowListsTheCreatedAgentsAndResetsWhenAllAreRemoved()
        {
            using (TopForm form = new TopForm())
            {
                form.Show();
                // The search includes nested controls and takes the first match, so a missing name
                // throws on the [0] index.
                Control Find(string name) { return form.Controls.Find(name, true)[0]; }
                Button create = (Button)Find("buttonCreate"), remove = (Button)Find("buttonRemoveAgents");
                ListBox list = (ListBox)Find("listBoxActiveAgents");
                NumericUpDown groups = (NumericUpDown)Find("numericUpDownGroups"), males = (NumericUpDown)Find("numericUpDownMaleSelector");

                // With the selectors at their starting values, a click creates no agents and
                // Create stays enabled.
                create.PerformClick();
                Assert.Empty(list.Items);
                Assert.True(create.Enabled);

                groups.Value = 2;
                males.Value = 1;
                ((NumericUpDown)Find("numericUpDownFemaleSelector")).Value = 1;
                ((NumericUpDown)Find("numericUpDownRandomSexSelector")).Value = 1;
                // Two groups × three agents give 6 entries, and Create is disabled once agents
                // exist.
                create.PerformClick();
                Assert.Equal(6, list.Items.Count);
                Assert.Equal("male G101\tgroup nr. 1", list.Items[0]);
                Assert.Equal("Active agents:  6", Find("labelActiveAgentCount").Text);
                Assert.False(create.Enabled);

                // Removing items 0 and 2 leaves the old items 1, 3, 4 and 5, so the old item 3
                // moves to index 1.
                string third = (string)list.Items[3];
                list.SetSelected(0, true);
                list.SetSelected(2, true);
                remove.PerformClick();
                Assert.Equal(4, list.Items.Count);
                Assert.Equal(third, list.Items[1]);
                // The static agent list must shrink in step with the list box.
                Assert.Equal(4, TopForm.agentList.Count);
                Assert.Equal("Active agents:  4", Find("labelActiveAgentCount").Text);

                // Removing every agent re-enables Create and resets the selectors to one group and
                // zero males.
                for (int n = 0; n < list.Items.Count; n++) list.SetSelected(n, true);
                remove.PerformClick();
                Assert.Empty(list.Items);
                Assert.True(create.Enabled);
                Assert.Equal(1, groups.Value);
                Assert.Equal(0, males.Value);
            }
        }

        [Fact]
        public void ActivateInNetModeHandsTheLaunchLineToTheRemoteComputer()
        {
            // The client connects to the address the fixture copied from tests/App.config.
            MsgInterface msgIfc = new MsgInterface();
            msgIfc.StartClient();
            // The handshake must answer "understoodProceed" before the parameter list is sent.
            Assert.True(msgIfc.Send("instantiationRequest"));
            Assert.Equal("understoodProceed", msgIfc.Receive());
            msgIfc.Send("parameter list#male G101 password uri:region_X003-Y011&150&220&22 20 0101");
            msgIfc.StopClient();

            // The server logs on its own thread, so WaitFor polls for up to ten seconds.
            Assert.True(GridFixture.WaitFor(() =>
                grid.Log.Contains("parameter list#male G101 password uri:region_X003-Y011&150&220&22 20 0101")));

            // The remote computer closes without a reply to anything but instantiationRequest:
            // Receive returns null, so the Nursery sends "abort", instead of waiting for ever.
            msgIfc.StartClient();
            Assert.True(msgIfc.Send("abort"));
            // Receive runs on a task so that a hang fails the 5-second wait instead of blocking
            // the test.
            System.Threading.Tasks.Task<string> reply = System.Threading.Tasks.Task.Run(() => msgIfc.Receive());
            Assert.True(reply.Wait(5000));
            Assert.Null(reply.Result);
            msgIfc.StopClient();
        }

        [Fact]
        public void ActivateInOSModeStartsAgentExeOfTheOffspringFolder()
        {
            // A unique temporary folder keeps this test's Offspring folder apart from any other.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(folder, "Offspring"));
            // Any existing assembly file will do, because only the file's presence at that path is
            // checked.
            File.Copy(typeof(AgentUI).Assembly.Location, Path.Combine(folder, "Offspring", "Agent.exe"));
            string current = Directory.GetCurrentDirectory();
            // The expected working directory is resolved from the current directory at
            // construction, which is restored in finally for the later tests.
            Directory.SetCurrentDirectory(folder);
            try { new StartAgents("Agent.exe", "\\Offspring\\", 0); }
            finally { Directory.SetCurrentDirectory(current); }

            AgentTemplate agent = Create(1, 1, 0, 0)[0];
            ProcessStartInfo start = agent.GetProcess().StartInfo;
            Assert.True(File.Exists(start.FileName));
            Assert.Equal(Path.Combine(folder, "Offspring"), start.WorkingDirectory);
            Assert.Equal(agent.GetSeedGroupCommands(), start.Arguments);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void GeneticsKeepTheSexGeneLastAndReadGenesFromTheRight()
        {
            ArtificialGenetics ga = new ArtificialGenetics(7);
            string male = ga.makeChromosome("M");
            string female = ga.makeChromosome("F");
            Assert.Equal("M", ga.getGender(male));
            Assert.Equal("F", ga.getGender(female));
            // Genes are read from the right, 8 bits each: gene 0 is the last byte, so the male
            // chromosome's sex bit makes it "00000001".
            Assert.Equal("00000001", ga.getGene(male, 0));
            // Gene 10 is the leftmost byte, and gene 1 starts at 88 − 16 = 72.
            Assert.Equal(male.Substring(0, 8), ga.getGene(male, 10));
            Assert.Equal(Convert.ToInt32(male.Substring(72, 8), 2), ga.getGeneValue(male, 1));
        }

        [Fact]
        public void CrossoverTakesEachBitFromOneParent()
        {
            ArtificialGenetics ga = new ArtificialGenetics(7);
            string zeros = new string('0', 88), ones = new string('1', 88);
            // Parents of all zeros and all ones make a child that has both digits only if each bit
            // is taken from one of the two parents.
            string child = ga.crossover(zeros, ones);
            Assert.Equal(88, child.Length);
            Assert.Contains('0', child);
            Assert.Contains('1', child);
            Assert.Equal(zeros, ga.crossover(zeros, zeros));
        }
    }
}
