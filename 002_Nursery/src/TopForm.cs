/*
 * Runs a Windows Forms window that builds a list of agent templates from spin-box counts and then
 * starts each agent. The Create click runs the template list through a fixed chain of StartAgents
 * calls and mirrors each template as one list-box line. The static agentList and the list box stay
 * index-aligned, which is what lets Remove delete matching entries from both. The Activate click
 * walks agentList and, per agent, either opens a TCP exchange through MsgInterface or starts a
 * process. It then waits a fixed delay before the next agent, and disposes and closes the form at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nursery
{
    public partial class TopForm : Form
    {
        /// <summary>
        /// Selects the branch used for every agent in buttonStart_Click; a value other than "net"
        /// or "OS" starts nothing but still runs the wait loop.
        /// </summary>
        private const string AGENT_START_MODE = "net";  //   edit 'net' to 'OS'
        private const string AGENT_FILENAME = "Agent.exe";
        private const string AGENT_SUBDIRECTORY = "\\Offspring\\";
        private const int LOGIN_PAUSE = 100;
        private const int LOGIN_DELAY = 60;

        private static int rngSeed = DateTime.Today.Millisecond;          //   same for all computers
        /// <summary>
        /// Null until Create runs; after that it holds one template per list-box line, in the same
        /// order.
        /// </summary>
        public static List<AgentTemplate> agentList = null;

        //----------------------------
        public TopForm()
        {
            InitializeComponent();
            // The seed and file location are handed to StartAgents before any cohort is built.
            new StartAgents(AGENT_FILENAME, AGENT_SUBDIRECTORY, rngSeed);     
                
            // Activation and removal stay disabled until Create has produced a list.
            buttonActivate.Enabled = false;
            buttonRemoveAgents.Enabled = false;
            labelActiveAgentCount.Enabled = false;
        }

        //---------------------------------
        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // Clears the previous result and resets StartAgents' per-group male and female counts
            // so a new build starts from zero.
            agentList = null;
            listBoxActiveAgents.Items.Clear();
            StartAgents.SetMalesToStartPerGroup(0);
            StartAgents.SetFemalesToStartPerGroup(0);
            
            int cohort = (int)numericUpDownGroups.Value;
            int random = (int)numericUpDownRandomSexSelector.Value;
            int  males = (int)numericUpDownMaleSelector.Value;
            int females = (int)numericUpDownFemaleSelector.Value;

            // The cohort count has a minimum of 1 in the designer, so only the three member counts
            // can all be zero; in that case nothing is built and the controls stay editable.
            if ((random == 0) && (males == 0) && (females == 0)) return;

            // Each StartAgents step returns the list that the next step receives, so the order
            // matters; for example, 2 males, 1 female and 2 cohorts give a cohort of 3 that
            // DuplicateTheCohort turns into 6 entries.
            agentList = StartAgents.BuildOneCohort(males, females, random, cohort);
            agentList = StartAgents.SetAgentAges(agentList);
            agentList = StartAgents.DuplicateTheCohort(cohort, agentList);
            agentList = StartAgents.SetDisplayableLines(cohort, agentList);
            agentList = StartAgents.CreateGenerationZero(agentList);

            // Adds lines in list order, so list-box index n shows agentList[n].
            foreach (AgentTemplate agent in agentList)
            {
                UpdateAgentListBox(agent.GetDisplayLine());
            }
            UpdateAgentCounts();

            // Setup inputs are locked while a list exists; they are unlocked only when Remove
            // empties the list.
            numericUpDownGroups.Enabled = false;
            numericUpDownRandomSexSelector.Enabled = false;
            numericUpDownMaleSelector.Enabled = false;
            numericUpDownFemaleSelector.Enabled = false;
            buttonCreate.Enabled = false;
            buttonActivate.Enabled = true;
            buttonRemoveAgents.Enabled = true;
            labelActiveAgentCount.Enabled = true;
        }

        //---------------------------------------------
        private void buttonRemoveAgents_Click(object sender, EventArgs e)
        {
            if (listBoxActiveAgents.CausesValidation)
            {
                // Walks from the last index down so each RemoveAt leaves the indexes still to be
                // checked unchanged; removing at the same index from agentList keeps the two
                // collections aligned.
                for (int n = listBoxActiveAgents.Items.Count - 1; n >= 0; --n)
                {
                    if (listBoxActiveAgents.GetSelected(n))
                    {
                        agentList.RemoveAt(n);
                        listBoxActiveAgents.Items.RemoveAt(n);
                    }
                }
                // An emptied list returns the form to its setup state, with spin boxes reset to 1
                // cohort and 0 members.
                if (listBoxActiveAgents.Items.Count == 0)
                {
                    numericUpDownGroups.Enabled = true;
                    numericUpDownRandomSexSelector.Enabled = true;
                    numericUpDownMaleSelector.Enabled = true;
                    numericUpDownFemaleSelector.Enabled = true;
                    buttonCreate.Enabled = true;
                    buttonActivate.Enabled = false;
                    buttonRemoveAgents.Enabled = false;
                    labelActiveAgentCount.Enabled = false;
                    numericUpDownGroups.Value = 1;
                    numericUpDownMaleSelector.Value = 0;
                    numericUpDownFemaleSelector.Value = 0;
                    numericUpDownRandomSexSelector.Value = 0;
                }

                UpdateAgentCounts();
            }
        }
        //-----------------------------

        private void buttonExit_Click(object sender, EventArgs e)
        {
            if (ValidateUserEntry())
            {
                this.Dispose();
                this.Close();
                Application.Exit();
            }
        }

        //------------------------------
        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (RequestUserWait())
            {
                buttonActivate.Enabled = false;
                buttonRemoveAgents.Enabled = false;
                buttonQuit.Enabled = false;

                MsgInterface msgIfc = new MsgInterface();           //binds Agent to Nursery
                // 60 * (1000 / 100) = 600 pauses of 100 ms, about 60 seconds per agent.
                const int timeOut = LOGIN_DELAY * (1000 / LOGIN_PAUSE);  //  number of login pauses
                foreach (AgentTemplate agent in agentList)
                {
                    if (AGENT_START_MODE.Equals("net"))
                    {
                        // Each agent gets its own connection, opened here and closed by StopClient
                        // below.
                        msgIfc.StartClient();            // initializes msgIfc TCP connection              
                        bool sent = msgIfc.Send("instantiationRequest");      //first Send()
                        string response = msgIfc.Receive();
                        // The parameters go out only if the request was sent and the reply is
                        // exactly "understoodProceed"; a null reply or any other text leads to
                        // "abort".
                        if (sent && (response != null) && (response.Equals("understoodProceed")))
                        {
                            response = agent.GetSeedGroupCommands();
                            response = "parameter list#" + response;
                            sent = msgIfc.Send(response);                        //second Send()

                        }
                        else
                        {
                            response = "abort";
                            sent = msgIfc.Send(response);
                        }
                        msgIfc.StopClient();
                    }
                    else if (AGENT_START_MODE.Equals("OS"))  //   no socket
                    {
                        agent.GetProcess().Start();
                    }

                    // Sleeping in short steps with DoEvents lets the window keep processing
                    // messages during the wait.
                    for (int t = 0; t < timeOut; t++)
                    {
                        System.Threading.Thread.Sleep(LOGIN_PAUSE);
                        Application.DoEvents();
                    }
                }
                msgIfc = null;
                buttonActivate.Enabled = false;
                buttonRemoveAgents.Enabled = false;
                // After every agent has been handled, the form is disposed and closed.
                this.Dispose();
                this.Close();                
            }
        }
        //-------------------------------------
        private void numericUpDownFemaleSelector_ValueChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDownGroups_ValueChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDownMaleSelector_ValueChanged(object sender, EventArgs e)
        {

        }

        private void numericUpDownRandomSexSelector_ValueChanged(object sender, EventArgs e)
        {

        }

        //------------------------------------------------
        private static bool RequestUserWait()
        {
            string message = "OK to take " + LOGIN_DELAY + " seconds to start each Agent?";
            string caption = "Initial Virtual World Insertion";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(message, caption, buttons);
            if (result == DialogResult.Yes) return true; else return false;
        }

        //--------------------------------
        private void TopForm_Load(object sender, EventArgs e)
        {

        }

        //---------------------------------------
        private void UpdateAgentCounts()
        {
            int count = listBoxActiveAgents.Items.Count;

            // Shows how many lines the list box holds, which matches agentList after Create or
            // Remove.
            labelActiveAgentCount.Text = "Active agents:  " + count;
        }

        //------------------------------------------
        private void UpdateAgentListBox(string agentName)
        {
            listBoxActiveAgents.Items.Add(agentName);
        }

        //------------------------------------
        private static bool ValidateUserEntry()
        {
            string message = "Are sure you want to Exit?";
            string caption = "Confirm Exit Request";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(message, caption, buttons);
            if (result == DialogResult.Yes) return true; else return false;
        }

        //==================================================
        private void Template()
        {


        }
    }
    //====================================================

    internal static class TopCode
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles and text rendering must be set before the first form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Blocks until the TopForm window closes.
            Application.Run(new TopForm());
        }
    }
}
