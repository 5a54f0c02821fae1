using System.Collections.Generic;
using Avatar.Agent.Embodiment;
using OpenMetaverse;

namespace Avatar.Agent.Cognition
{
    /// <summary>
    /// Intentions and decision making: picks one behaviour from the percepts and the drives, asks
    /// for a child on a birth, and fills the two message windows of the Intentions tab.
    /// </summary>
    public class Controller : SensingLimits
    {
        #region Fields
        private static readonly Dictionary<UUID, string> INTENTIONS = Ardi_Animations.ToDictionary();

        public string messageWindow1Text = "";
        public string messageWindow2Text = "";

        private UUID defaultBehavior = UUID.Zero;
        #endregion

        #region Constructor(s)
        public Controller(Vehicle body, UUID newDefaultBehavior)
        {
            defaultBehavior = newDefaultBehavior;

        } // end-Controller(body, newDefaultBehavior)
        #endregion

        #region Methods
        /// <summary>
        /// The first that holds wins: dead, thirsty, hungry, a mating notice, a male near a
        /// receptive female, thermal discontent, else the default behaviour.
        /// </summary>
        public Effect f(AffectC affectC, AffectUC affectUC)
        {
            Effect effect = new Effect();
            Members female = null;

            if (!affectUC.alive)
                effect.behavior = UUID.Zero;
            else if (affectUC.thirsty)
                effect.behavior = Ardi_Animations.downUpDrinking;
            else if (affectUC.hungry)
                effect.behavior = Ardi_Animations.eatingBothHands;
            else if (affectUC.matingNotice)
                effect.behavior = Ardi_Animations.matingFemale;
            else if (affectUC.gender == "M" && (female = ReceptiveFemale(affectC)) != null)
            {
                effect.behavior = Ardi_Animations.matingMale;
                effect.moveTo = female.GetXYZLoc();
            }
            else if (affectUC.thermalDiscontent)
                effect.behavior = Ardi_Animations.crouching;
            else
                effect.behavior = defaultBehavior;

            // ***** A child is named by its sex and the first eight hex digits of its id. *****
            if (affectUC.newBirth)
            {
                effect.createChild = true;
                effect.names = new string[] { (affectUC.childGender == "M") ? "male" : "female",
                    affectUC.childID.ToString().Substring(0, 8) };
            }

            string intention;
            if (!INTENTIONS.TryGetValue(effect.behavior, out intention))
                intention = "none";
            messageWindow1Text = "Intention: " + intention;
            messageWindow2Text = "Hungry: " + affectUC.hungry + "\nThirsty: " + affectUC.thirsty +
                "\nThermal discontent: " + affectUC.thermalDiscontent + "\nSocial discontent: " + affectUC.socialDiscontent +
                "\nDrive to mate: " + affectUC.driveToMate + "\nMating notice: " + affectUC.matingNotice +
                "\nCohort size: " + (affectC.cohort.Count + 1);
            return effect;

        } // end-method f(affectC, affectUC)

        // ***** A female within the attentive distance whose behaviour is mating, if any. *****
        private Members ReceptiveFemale(AffectC affectC)
        {
            foreach (Members m in affectC.cohort)
                if (m.GetSex() == "F" && m.GetBehavior() == Ardi_Animations.matingFemale &&
                    Vector3.Distance(m.GetXYZLoc(), affectC.position) <= attentiveSensDistLim)
                    return m;
            return null;

        } // end-method ReceptiveFemale(affectC)
        #endregion

    } // end-class Controller

} // end-namespace
