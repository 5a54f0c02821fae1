using Avatar.Agent.Cognition;
using Avatar.Agent.Embodiment;
using OpenMetaverse;

namespace Avatar.Agent.Physiology
{
    /// <summary>
    /// Owns the agent's Person: keeps the day's intake from the body, runs one day of Physiology
    /// on each new date, handles conception and birth, and reports the states as AffectUC.
    /// </summary>
    public class Emulation
    {
        #region Fields
        public Person peep = null;

        private int rngSeed = 0;
        private int epoch = 0;
        private string birthLoc = "";
        // ***** The day's intake, as the body last reported it. *****
        private float food = 0f;
        private float water = 0f;
        private float ambientTemp = 0f;
        private int cohortSize = 1;
        private bool newBirth = false;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// The sex follows the Nursery's naming: first name "male" is "M", any other "F". The
        /// command-line age replaces the founder's random one.
        /// </summary>
        public Emulation(int newSeed, int date, string firstName, int age, string newBirthLoc, UUID selfID)
        {
            rngSeed = newSeed;
            epoch = date;
            birthLoc = newBirthLoc;
            peep = new Person(rngSeed, date, birthLoc, selfID, Vehicle.SexOf(firstName));
            peep.SetAge(age);

        } // end-Emulation(newSeed, date, firstName, age, newBirthLoc, selfID)
        #endregion

        #region Methods
        // ***** Body to physiology: keep the intake; a receptive female with a mate conceives. *****
        public Ardi2Body f(Body2Ardi body2Ardi)
        {
            food = body2Ardi.food;
            water = body2Ardi.water;
            ambientTemp = body2Ardi.ambientTemp;
            cohortSize = body2Ardi.cohortSize;

            if (peep.GetGender() == "F" && peep.GetMatingNotice() && !peep.GetPregnancyStatus() && body2Ardi.mate != null)
            {
                // ***** The father's genes, for the child's chromosome at birth. *****
                peep.SetMObject(new Person(rngSeed, epoch, birthLoc, body2Ardi.mate.GetUUID(), "M"));
                peep.SetPregnancyStatus(true);
                peep.SetMatingNotice(false);
            }

            Ardi2Body ardi2Body = new Ardi2Body();
            if (peep.GetPersonLifeStatus().Equals("N"))
                ardi2Body.reaction = Ardi_Animations.lyingOnBack;
            else if (peep.GetNursingStatus())
                ardi2Body.reaction = Ardi_Animations.carryingBothHands;
            else
                ardi2Body.reaction = UUID.Zero;
            return ardi2Body;

        } // end-method f(body2Ardi)

        // ***** Physiology to the Controller; a birth is reported once. *****
        public AffectUC g()
        {
            AffectUC affectUC = new AffectUC();
            affectUC.alive = !peep.GetPersonLifeStatus().Equals("N");
            affectUC.gender = peep.GetGender();
            affectUC.hungry = peep.GetIsHungry();
            affectUC.thirsty = peep.GetIsThirsty();
            affectUC.thermalDiscontent = peep.GetThermalDiscontent();
            affectUC.socialDiscontent = peep.GetSocialDiscontent();
            affectUC.driveToMate = peep.GetDriveToMate();
            affectUC.matingNotice = peep.GetMatingNotice();
            affectUC.pregnant = peep.GetPregnancyStatus();
            affectUC.nursing = peep.GetNursingStatus();
            affectUC.newBirth = newBirth;
            if (newBirth)
            {
                affectUC.childGender = peep.GetChild().GetGender();
                affectUC.childID = peep.GetChild().GetAgentUUID();
                newBirth = false;
            }
            return affectUC;

        } // end-method g()

        /// <summary>
        /// On a date other than the last one, runs one day of Physiology (the child's too), then
        /// delivers the child when the birth notice is set.
        /// </summary>
        public void SetEpoch(int date)
        {
            if (date == epoch) return;
            epoch = date;

            peep.Physiology(food, water, ambientTemp, epoch, cohortSize);
            if (peep.GetChild() != null)
                peep.GetChild().Physiology(food, water, ambientTemp, epoch, cohortSize);

            if (peep.GetNewBirthNotice())
            {
                peep.SetChild(new Person(rngSeed, peep, peep.GetMObject(), birthLoc, epoch, UUID.Random()));
                peep.SetLifetimeBirths(peep.GetLifetimeBirths() + 1);
                peep.SetNewBirthNotice(false);
                newBirth = true;
            }

        } // end-method SetEpoch(date)
        #endregion

    } // end-class Emulation

} // end-namespace
