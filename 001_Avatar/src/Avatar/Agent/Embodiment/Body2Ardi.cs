using Avatar.Agent.Cognition;
using OpenMetaverse;

namespace Avatar.Agent.Embodiment
{
    /// <summary>
    /// Plain record of what the body hands the physiology each heartbeat: the food and water
    /// within reach, the ambient temperature, the cohort's size and a mate within touch, if any.
    /// </summary>
    public class Body2Ardi
    {
        public float food;
        public float water;
        public float ambientTemp;
        public int cohortSize;
        public Members mate;
    }

    /// <summary>
    /// Plain record of the physiology's bodily reaction, an animation to play (UUID.Zero for
    /// none).
    /// </summary>
    public class Ardi2Body
    {
        public UUID reaction;
    }
}
