/*
 * Holds one agent's mutable launch data behind get/set pairs: name, display line, age, argument
 * string and an unstarted Process. StartAgents creates these from generated names, then fills age,
 * display line, argument string and Process in separate passes over the list.
 */
using System.Diagnostics;

namespace Nursery
{
    public class AgentTemplate
    {
        #region Fields
        string name = "";
        string displayLine = "";
        int age = 0;
        /// <summary>
        /// Stays null until StartAgents assigns a Process it has configured but not started; copies
        /// made by DuplicateTheCohort hold the same Process reference.
        /// </summary>
        Process process = null;
        /// <summary>
        /// The argument line given to the agent's process: name, password, a region uri with x, y
        /// and height, age, then the chromosome bits.
        /// </summary>
        string seedGroupCommand = "";
        #endregion

        #region Constructor(s)
        public AgentTemplate() {}

        public AgentTemplate( string theirName )
        {
            this.name = theirName;
        }
        #endregion

        #region Methods
        #region Get/Set Methods
        public int GetAge()
        {
            return age;
        }

        public void SetAge(int newAge)
        {
            this.age = newAge;
        }

        public string GetDisplayLine()
        {
            return displayLine;
        }

        public void SetDisplayLine(string newDisplayLine)
        {
            this.displayLine = newDisplayLine;
        }

        public string GetName()
        {
            return name;
        }

        public void SetName(string newName)
        {
            this.name = newName;
        }

        public string GetSeedGroupCommands()
        {
            return seedGroupCommand;
        }

        public void SetSeedGroupCommands( string newCommandString )
        {
            this.seedGroupCommand = newCommandString;
        }

        public Process GetProcess()
        {
            return process;
        }

        public void SetProcess(Process newProcess)
        {
            this.process = newProcess;
        }
        #endregion

        private void Template()
        { } // end-method Template()
        #endregion

    } // end-class AgentTemplate

} // end-namespace
