using System.Collections.Generic;
using OpenMetaverse;

namespace Avatar.Agent.Cognition
{
    /// <summary>
    /// Plain record of the percepts: the members within the general awareness distance and the
    /// agent's own position.
    /// </summary>
    public class AffectC
    {
        public List<Members> cohort = new List<Members>();
        public Vector3 position;
    }

    /// <summary>
    /// Plain record of the physiology's states and drives. newBirth is set once, on the heartbeat
    /// after a child is born, with the child's gender and id.
    /// </summary>
    public class AffectUC
    {
        public bool alive;
        public string gender;
        public bool hungry;
        public bool thirsty;
        public bool thermalDiscontent;
        public bool socialDiscontent;
        public bool driveToMate;
        public bool matingNotice;
        public bool pregnant;
        public bool nursing;
        public bool newBirth;
        public string childGender;
        public UUID childID;
    }

    /// <summary>
    /// Plain record of the Controller's decision: the behaviour to play, where to move
    /// (Vector3.Zero to stay), and whether to create a child with the given first and last name.
    /// </summary>
    public class Effect
    {
        public UUID behavior;
        public Vector3 moveTo;
        public bool createChild;
        public string[] names;
    }
}
