/*
 * Simulates one person's body from day to day: age, weight, water and calorie needs, a female
 * reproductive cycle, death, and a few drive flags. One constructor makes a founder with a random
 * age and a chromosome for a given sex. The other makes a newborn whose chromosome comes from both
 * parents through ArtificialGenetics. Physiology is the per-step entry point: on birthdays it ages
 * the person and refreshes their needs, then it hands off to UpdateBabies or UpdateAdults
 * depending on the status code. Each person draws every random value from one Random, so changing
 * the order of calls changes the outcomes.
 */
using System;
using OpenMetaverse;
using Nursery;

namespace Avatar.Agent
{
    namespace Physiology
    {
	
        public class Person
        {
            private const Person BIOLOGICAL_ADAM = null;
            private const Person BIOLOGICAL_EVE = null;

            /// <summary>
            /// Share of founders whose starting age is drawn from [15, 35); the rest are drawn from
            /// [5, 15).
            /// </summary>
            private const float AGE_SKEW = 0.795f;      //SKEWS ALL INDIVIDUAL TOWARD MIDDLE AGED
            /// <summary>
            /// Exponent in the aging-death curve 10 × age^-0.625 used by UpdateAdults.
            /// </summary>
            private const float AGE_PATHOLOGY = 0.625f; //SKEWS INDIVUALS TOWARD DEATH

            /// <summary>
            /// Base acceptance threshold for the mating roll; the fertility scent is subtracted
            /// from the roll, which raises this threshold in effect.
            /// </summary>
            private const float FEM_RECEPTIVITY = 0.875f;
            /// <summary>
            /// Number of epochs per year of age; Physiology adds one year each time epoch minus
            /// birth date is a multiple of this.
            /// </summary>
            private const int YEAR = 364;
            private const int MINIMUM_AGE = 5;
            private const int TYPICAL_MIN = 15;
            private const int MAXIMUM_AGE = 35;
            /// <summary>
            /// Age at which a breast-fed baby ("B") becomes a juvenile ("J").
            /// </summary>
            private const int JUVENILE_CHANGE = 3;
            private const int MALE_FERT_AGE = 13;
            private const int FEM_FERT_AGE = 15;

            /// <summary>
            /// The non-fertile and fertile days add up to a 28-day cycle; UpdateReproductiveStatus
            /// makes a woman fertile on day 23 and resets the cycle on day 28.
            /// </summary>
            private const int FEM_NF_CYC_DAYS = 23;
            private const int FEM_F_CYC_DAYS = 5;

            private const bool FEMALE_DISPERSAL = false;
            private const bool MALE_DISPERSAL = true;

            private const float M_HIGH_CAL_NEED = 2700f;
            private const float M_LOW_CAL_NEED = 1000f;
            private const float F_HIGH_CAL_NEED = 1500f;
            private const float F_LOW_CAL_NEED = 850f;
            /// <summary>
            /// Converts pounds to calories, both for body weight and for the food passed into
            /// UpdateAdults, so food amounts are in pounds.
            /// </summary>
            private const float FAT_AS_CALORIE = 3500f;

            private const float M_HIGH_WAT_NEED = 1.25f;
            private const float M_LOW_WAT_NEED = 0.45f;
            private const float F_HIGH_WAT_NEED = 1.01f;
            private const float F_LOW_WAT_NEED = 0.45f;
            private const int MIN_DAYS_NO_WATER = 5;

            /// <summary>
            /// Endpoints of the healthy-weight line; CalcWeightPreference spreads the gap over the
            /// 30 years between MINIMUM_AGE and MAXIMUM_AGE.
            /// </summary>
            private const float HEALTH_3YR_M_LBS = 35f;
            private const float HEALTH_35YR_M_LBS = 175f;
            private const float HEALTH_3YR_F_LBS = 35f;
            private const float HEALTH_35YR_F_LBS = 125f;

            private const float BABY_WEIGHT = 6f;

            /// <summary>
            /// Fraction of current weight at which SetFatalWeight places the starvation line.
            /// </summary>
            private const float DEATH_LBS_PERCENT = 0.75f;
            private const float BABY_CALORIE_LOAD = 375F;
            private const float BABY_WATER_LOAD   = 0.375F;
            /// <summary>
            /// Chance per UpdateBabies call that a baby dies.
            /// </summary>
            private const float INFANT_MORT_RATE = 0.000873f;
            /// <summary>
            /// Chance per UpdateAdults call of disease weight loss.
            /// </summary>
            private const float DISEASE_THRESHOLD = 0.0275f;
            private const float WEIGHT_LOSS_DUE_TO_DISEASE = 0.01f; //IF DISEASE IS DICEY LOSE 1% OF YOUR BODY WEIGHT.

            private const int LIFETIME_MAX_BIRTHS = 7;
            /// <summary>
            /// Both limits are counted in calls to UpdateReproductiveStatus, not in years.
            /// </summary>
            private const int GESTATION_END = 252;
            private const int NURSING_END = 1095;

            /// <summary>
            /// Cohort-size breakpoints used to pick the scent divisor and the preferred group size.
            /// </summary>
            private const int PREFERRED_GROUP_SIZE7  =  7;
            private const int PREFERRED_GROUP_SIZE21 = 21;
            private const int PREFERRED_GROUP_SIZE35 = 35;

            /// <summary>
            /// Gene indices passed to aGenes.getGeneValue along with the chromosome string.
            /// </summary>
            private const int DISCRETE_FACTORS_GENE       = 0;

            private const int DRAUGHT_TOLERANCE_GENE      = 1;
            private const int ROBUST_METABOLISM_GENE      = 2;
            private const int ROBUST_UPPER_BODY_GENE      = 3;
            private const int QUICK_TWITCH_MSCL_GENE      = 4;
            private const int LONG_DIST_RUNNING_GENE      = 5;
            private const int EMIT_FERTIL_SCENT_GENE      = 6;
            private const int GENDER_RELOCATION_GENE      = 7;
            private const int GEN_VISUAL_ACUITY_GENE      = 8;
            private const int PROTEIN_DIGST_TOL_GENE      = 9;
            private const int TEMPERTURE_SETPNT_GENE      = 10;

            /// <summary>
            /// Static, so every Person shares it; each seeded constructor overwrites it, and the
            /// coin initializer reads whatever value was stored last.
            /// </summary>
            private static int rngSeed;
            /// <summary>
            /// Replaced in both seeded constructors; only the parameterless constructor keeps this
            /// instance.
            /// </summary>
            private System.Random coin = new System.Random(rngSeed);
            private int age = 0; 
            private float weight = 0f;
            private float fatalWeight = 0f;
            private float waterRequirement      = 0f; 
            private float caloricRequirement    = 0f; 
            private float weightPreference      = 0f; 
            /// <summary>
            /// Set from the drought-tolerance gene by SetMaxDaysNoWater; compared against
            /// daysWithoutWater.
            /// </summary>
            private int maxDaysNoWater = 0;
            private int daysWithoutWater = 0; 

            private string chromosome = "";
            private Person mObject = null;
            private string gender = "N"; 
            /// <summary>
            /// Status codes used here: "A" adult, "J" juvenile, "B" breast-fed baby, "N" dead (also
            /// the default before a constructor sets a status).
            /// </summary>
            private string lifeStatus = "N"; 
            /// <summary>
            /// Cause codes set here: "W" dehydration, "F" starvation or the mother's death, "A"
            /// aging, "IM" infant mortality, "N/A" alive.
            /// </summary>
            private string causeOfDeath = "N"; 
            private bool isPregnant = false;
            private bool isNursing = false;
            private int personalMaxBirthLimit = 0; 
            private int lifetimeBirths = 0; 
            /// <summary>
            /// Day within the 28-day cycle; it is reset to 0 on every step of pregnancy or nursing,
            /// so the cycle pauses.
            /// </summary>
            private int dateInFCycle = 0; 
            private int gestationDay = 0; 
            private int nursingDay = 0; 
            /// <summary>
            /// Public flags read by the caller: a birth has happened, the woman accepts mating, and
            /// she is in the fertile window.
            /// </summary>
            public bool newBirth = false;
            public bool matingNotice = false;
            public bool fertile = false; 
            private OpenMetaverse.UUID agentsUUID = UUID.Zero;
            private OpenMetaverse.UUID fathersUUID = UUID.Zero;
            private OpenMetaverse.UUID mothersUUID = UUID.Zero;
            public Person mother;
            public Person father;
            public Person child;
            private int birthDate = 0;
            private string birthLoc; 
            

            private double alphaDrive = 0;
            private bool driveToMate  = false;
            private bool hungerDrive  = false;
            /// <summary>
            /// Stored at construction; OutsideSocialComfortZone recomputes the preference from the
            /// gene rather than reading this field.
            /// </summary>
            private int prefGrpSize   = 0;
            private bool socialDrive  = false;
            private bool tempDrive    = false;
            private bool thirstDrive  = false;

            /// <summary>
            /// Every gene-based method reads through this object, so it must be set before any of
            /// them are called.
            /// </summary>
            public ArtificialGenetics aGenes = null;

            /// <summary>
            /// Leaves aGenes null and chromosome empty, so the gene-reading methods need those
            /// assigned first.
            /// </summary>
            public Person()
            {
            }

            /// <summary>
            /// Builds a founder: a random age, a chromosome built for the requested sex, no parent
            /// objects, and needs sized for that age.
            /// </summary>
            public Person(int newSeed, int epoch, string regionXYZLoc, UUID uuid, string sex )
            {
                // Seeds both the person's Random and the gene generator from the same value, so
                // equal seeds give equal founders.
                rngSeed = newSeed;
                coin = new Random(rngSeed);
                aGenes = new ArtificialGenetics(newSeed); 
                SetBirthLoc(regionXYZLoc);
                SetAgentUUID(uuid);
                // Founders have no parent objects, so fixed UUIDs fill both parent IDs.
                SetFatherUUID(new UUID("00000000-0000-0000-0000-000000000001"));
                SetMotherUUID(new UUID("00000000-0000-0000-0000-000000000000"));
                SetBirthDate(epoch); 
                // Gender is read back from the generated chromosome rather than copied from sex,
                // so the chromosome decides it.
                SetChromosome(aGenes.makeChromosome(sex)); 
                SetFather(null);
                SetMother(null);
                SetChild(null);
                SetGender(aGenes.getGender(GetChromosome()));

                // This local hides the age field until SetAge stores it; for example, with the
                // second draw at 0.5 the age is 0.5 × 20 + 15 = 25.
                float age = 0f;
                if (coin.NextDouble() < AGE_SKEW)
                {
                    age = (float)(coin.NextDouble() * 20.0 + TYPICAL_MIN);
                }
                else
                {
                    age = (float)(coin.NextDouble() * 10 + MINIMUM_AGE);
                }             
                // The cast truncates, so founders are 5 to 34 years old.
                SetAge((int)age); 

                if( GetGender() == "F")  
                {
                    mObject = null;
                    SetNewBirthNotice(false);
                    SetGestationDay(0);
                    SetPregnancyStatus(false);
                    SetNursingStatus(false);
                    SetLifetimeBirths(0);
                    // Adult women start at a uniform day 0 to 27 so that founders are not all in
                    // the same cycle phase.
                    if (!(GetAge() < TYPICAL_MIN))
                        SetFCycleDate(coin.Next(FEM_NF_CYC_DAYS + FEM_F_CYC_DAYS)); //FEMALE RELIGATED TO THE UNIFORM DISTRIBUTION 
                    else
                        SetFCycleDate(0);                 //LITTLE GIRLS GET NO REPRODUCTIVE LIFE.
                    SetFertile(false); 
                    // Next(4) gives 0 to 3, so the limit is 4 to 7 births.
                    SetPersonalMaxBirthLimit( ( 4 + coin.Next(4)) ); //7 BIRTH MAX ?
                }

                // Order matters: current weight copies the preference, and SetFatalWeight then
                // takes 75% of that weight.
                SetWeightPreference(CalcWeightPreference(GetAge(), GetGender())); 
                SetCurrentWeight(GetWeightPreference()); 
                // At this point the status is still the default "N", so the baby branch in
                // SetFatalWeight does not apply.
                SetFatalWeight();  
                SetPersonLifeStatus("A"); 
                SetCauseOfDeath("N/A"); 
                SetCaloricRequirement(MomentaryCaloricReq(GetAge(), GetGender()));
                SetWaterRequirement(MomentaryWaterReq(GetAge(), GetGender()));
                SetDaysWithoutWater(0); 
                // Draws on the chromosome, so it has to follow SetChromosome.
                SetMaxDaysNoWater();
                SetIsThirsty(false);
                SetIsHungry(false);
                SetThermalDiscontent(false);
                SetSocialDiscontent(false); 
                SetDriveToMate(false);
                SetAlphaDrive(0.500);
                SetPreferredGroupSize(GetGroupSizePreference());
            }

            /// <summary>
            /// Builds a newborn of age 0; mother and father must be non-null because their UUIDs
            /// and chromosomes are read at once.
            /// </summary>
            public Person(int newSeed, Person mother, Person father, string regionXYZLoc, int epoch, UUID uuid)
            {
                rngSeed = newSeed;
                coin = new Random(rngSeed);
                aGenes = new ArtificialGenetics(newSeed);
                SetBirthLoc(regionXYZLoc);
                SetAgentUUID(uuid); 
                SetFatherUUID(father.agentsUUID); 
                SetMotherUUID(mother.agentsUUID);
                SetBirthDate(epoch); 
                // Gender is decided by the chromosome produced from both parents.
                SetChromosome(aGenes.reproduction(father.GetChromosome(), mother.GetChromosome())); 

                SetAge(0); 
                SetMother(mother); 
                SetFather(father); 
                SetChild(null);
                SetGender(aGenes.getGender(GetChromosome()));

                if (GetGender() == "F")
                {
                    mObject = null; 
                    SetNewBirthNotice(false);
                    SetGestationDay(0);
                    SetPregnancyStatus(false);
                    SetNursingStatus(false);
                    SetLifetimeBirths(0); 
                    SetFCycleDate(0); 
                    SetFertile(false); 
                    SetPersonalMaxBirthLimit((4 + coin.Next(4)));
                }

                // Every newborn starts at 6 lb, whatever its genes.
                SetWeightPreference(BABY_WEIGHT);
                SetCurrentWeight(BABY_WEIGHT);
                // Runs while the status is still "N", so the fatal weight is 6 × 0.75 = 4.5 lb,
                // less the metabolism headroom, rather than BABY_WEIGHT.
                SetFatalWeight();
                // Status "B" sends each Physiology step to UpdateBabies, so weight, water and
                // calories are not simulated until the person turns 3.
                SetPersonLifeStatus("B");  //Breast Feeding Baby
                SetCauseOfDeath("N/A");
                // Only calories are zeroed explicitly; the water requirement stays at its field
                // default of 0.
                SetCaloricRequirement(0.0f);
                SetDaysWithoutWater(0);
                SetMaxDaysNoWater();
                SetIsThirsty(false);
                SetIsHungry(false);
                SetThermalDiscontent(false);
                SetSocialDiscontent(false); 
                SetDriveToMate(false);
                SetAlphaDrive( 0.500);
                SetPreferredGroupSize(GetGroupSizePreference());
            }

            /// <summary>
            /// A linear healthy weight by age: women gain 90/30 = 3 lb a year from 35 lb, so age 25
            /// gives 110 lb; men gain 140/30 ≈ 4.67 lb, so age 30 gives 175 lb. Any other gender
            /// string returns 0.
            /// </summary>
            private float CalcWeightPreference(int age, string gender)
            {
                float calcWtPref = 0.0f;
                float rate = 0f; 
                if( gender.Equals("F") )
                {
                    rate = (HEALTH_35YR_F_LBS - HEALTH_3YR_F_LBS) / (MAXIMUM_AGE - MINIMUM_AGE);
                    calcWtPref = (rate * age) + HEALTH_3YR_F_LBS;
                }
                if (gender.Equals("M"))
                {
                    rate = (HEALTH_35YR_M_LBS - HEALTH_3YR_M_LBS) / (MAXIMUM_AGE - MINIMUM_AGE);
                    calcWtPref = (rate * age) + HEALTH_3YR_M_LBS; 
                }
                return calcWtPref;
            }

            /// <summary>
            /// Returns true for draws above 0.49, about 51% of the time, and it uses up one value
            /// from the person's Random.
            /// </summary>
            public bool CoinFlip()
            {
                return coin.NextDouble() > 0.49;  
            }

            /// <summary>
            /// Returns 0 when the gene value is 0; otherwise (gene + 1) divided by a size-based
            /// divisor. For example, gene 127 in a cohort of 10 gives 128 / 2048 = 0.0625, so the
            /// mating roll passes below 0.9375.
            /// </summary>
            public float EmitFertilityScent(int cohortSize)
            { 
                int emitGenStreght = 0;
                float scent = 0f;

                emitGenStreght = aGenes.getGeneValue(chromosome, EMIT_FERTIL_SCENT_GENE);
                if (emitGenStreght == 0) return 0f;
                else
                {
                    if (cohortSize <= PREFERRED_GROUP_SIZE7 ) scent = 1024f;
                    else if (cohortSize <= PREFERRED_GROUP_SIZE21) scent = 2048f;
                    else if (cohortSize <= PREFERRED_GROUP_SIZE35) scent = 4096f; 
                    else scent = 8192f; 

                    return (emitGenStreght + 1)/scent;
                }
            }
 
            /// <summary>
            /// Linear in age, plus 375 while pregnant or nursing: a woman of 20 needs 850 + 21.67 ×
            /// 20 ≈ 1283 calories, or ≈ 1658 while nursing; a man of 20 needs 1000 + 56.67 × 20 ≈
            /// 2133.
            /// </summary>
            public float MomentaryCaloricReq(int age, string gender)
            {
                float calcC = 0f;
                float rate = 0f; 

                if (gender.Equals("F"))
                {
                    rate = (F_HIGH_CAL_NEED - F_LOW_CAL_NEED) / (MAXIMUM_AGE - MINIMUM_AGE);
                    calcC = (rate * age) + F_LOW_CAL_NEED;
                } 

                if (gender.Equals("M"))
                {
                    rate = (M_HIGH_CAL_NEED - M_LOW_CAL_NEED) / (MAXIMUM_AGE - MINIMUM_AGE);
                    calcC = (rate * age) + M_LOW_CAL_NEED;
                }
                // Reads the live pregnancy and nursing flags, so the result changes as soon as
                // those flags change, even if the stored requirement hasn't been refreshed.
                if (gender.Equals("F") && ( this.GetPregnancyStatus() || this.GetNursingStatus()) ) calcC = calcC + BABY_CALORIE_LOAD;
                return calcC;
            }

            /// <summary>
            /// Same linear scheme: a man of 30 needs 0.45 + 0.0267 × 30 = 1.25; a pregnant woman of
            /// 20 needs 0.45 + 0.0187 × 20 + 0.375 ≈ 1.20.
            /// </summary>
            public float MomentaryWaterReq(int age, string gender)
            {
                float calcW = 0.0f;
                float rate = 0f; 

                if (gender.Equals("F"))
                {
                    rate = (F_HIGH_WAT_NEED - F_LOW_WAT_NEED) / (MAXIMUM_AGE - MINIMUM_AGE);
                    calcW = (rate * age) + F_LOW_WAT_NEED;
                }
                if (gender.Equals("M"))
                {
                    rate = (M_HIGH_WAT_NEED - M_LOW_WAT_NEED) / (MAXIMUM_AGE - MINIMUM_AGE); 
                    calcW = (rate * age) + M_LOW_WAT_NEED;
                }
                if (gender.Equals("F") && ( this.GetPregnancyStatus() || this.GetNursingStatus() ) ) calcW = calcW + BABY_WATER_LOAD;
                return calcW;
            }

            /// <summary>
            /// True only when the cohort is smaller than the gene-based preference: with a
            /// preference of 21, a cohort of 15 is outside and a cohort of 21 is not.
            /// </summary>
            public bool OutsideSocialComfortZone(int cohortSize)
            {
                if (!(GetGroupSizePreference() > cohortSize)) return false; else return true; 
            }

            public bool OutsideThermalComfortZone(float ambientTemp)
            {
                int temperGenStrength = 0;
                float temperPref = 0f;
                float temperHigh = 0f;
                float temperLow  = 0f;

                temperGenStrength = aGenes.getGeneValue(chromosome, TEMPERTURE_SETPNT_GENE);
                // For example, gene 45 gives 46 / 23 = 2.
                temperPref = (temperGenStrength + 1f) / 23f;  //WILL BE BETWEEN 0 AND 11 
                // The sign comes from a fresh CoinFlip on every call, so the setpoint can move
                // between calls: with an offset of 2 it is 53 or 57.
                temperPref = 55.0f + (temperPref * (this.CoinFlip() ? -1.0f : 1.0f)); //MAKES TEMPERATURE UP OR DOWN 1-11
                // The comfort band is the setpoint ±10 inclusive; with a setpoint of 53 it is [43,
                // 63], so an ambient 65 is outside, while with 57 the band [47, 67] contains it.
                temperHigh = temperPref + 10;  
                temperLow  = temperPref - 10; 
                if (ambientTemp >= temperLow && ambientTemp <= temperHigh)
                    return false;
                else
                    return true; 

            }

            /// <summary>
            /// Per-step entry point. The aging step runs first, so a status change on a birthday
            /// picks the update routine within the same call.
            /// </summary>
            public void Physiology(float food, float water, float ambientTemp, int epoch, int cohortSize) 
            {
                if (epoch != this.GetBirthDate() && !GetPersonLifeStatus().Equals("N"))  //DOES NOT AGE 'EM WHEN THEY ARE BORN
                {             
                    // With birth date 100, epochs 464 and 828 each add a year; 465 does not.
                    if ((epoch - this.GetBirthDate()) % YEAR == 0) 
                    {
                        SetAge(GetAge() + 1);
                        if (GetAge() == JUVENILE_CHANGE) SetPersonLifeStatus ("J"); 
                        // Checked on every birthday after the juvenile check, so a woman becomes
                        // "A" at 15 and a man at 13. Founders start as "A" at any age.
                        if ((GetGender().Equals("F") && GetAge() >= FEM_FERT_AGE) || (GetGender().Equals("M") && GetAge() >= MALE_FERT_AGE) ) SetPersonLifeStatus("A"); 
                        string classification = GetPersonLifeStatus(); 
                        //THESE HAVE SPECIAL ROUTINES
                        if (!classification.Equals("B") && !classification.Equals("D") && !classification.Equals("N"))
                        {
                            SetWeightPreference(CalcWeightPreference(GetAge(), GetGender())); 
                            SetWaterRequirement(MomentaryWaterReq(GetAge(), GetGender())); 
                            SetCaloricRequirement(MomentaryCaloricReq(GetAge(), GetGender()));  
                            SetFatalWeight(); 
                        } 

                    }
                }
        
                // Status is read again after aging, and dead persons ("N") get no update at all.
                if (GetPersonLifeStatus().Equals("B")) UpdateBabies(epoch); 
                if (GetPersonLifeStatus().Equals("A") || GetPersonLifeStatus().Equals("J")) UpdateAdults(food, water, cohortSize, ambientTemp);   

            }

            /// <summary>
            /// Only a gene value of 7 or less can give true, and then only for a male aged exactly
            /// 13 with no child. Values of 247 or more enter the outer branch but still return
            /// false.
            /// </summary>
            public bool SexBasedDispersalDrive()
            {
                bool relocate = false;
                int dispersalStrength = 0;

                dispersalStrength = aGenes.getGeneValue(chromosome, GENDER_RELOCATION_GENE);
                
                if ((dispersalStrength <= 7 || dispersalStrength >= 247))
                {
                    if ( !(dispersalStrength > 7) )
                    {  
                        //MALES
                        if ((GetGender().Equals("M") && GetAge() == MALE_FERT_AGE) && GetChild() == null)
                            relocate = true; 
                        else 
                            relocate = false;  
                    }
                }
                else
                {
                    relocate = false;
                }
                return relocate;
            }

            /// <summary>
            /// One adult or juvenile step: water, then weight from calories, disease, female
            /// reproduction and mating, the three death checks, and finally the drive flags.
            /// </summary>
            public void UpdateAdults(float availableFood, float availableWater, int cohortSize, float ambientTemp)
            {
                
                int age = GetAge();
                string gender = GetGender();
                // Recomputed on each call rather than read from the stored requirement, so
                // pregnancy and nursing changes count at once.
                float neededWater = MomentaryWaterReq(age, gender);
                if (availableWater >= neededWater) 
                { 
                    SetDaysWithoutWater(0);
                    SetIsThirsty(false); 
                }
                else
                {
                    // The counter only resets on a day with enough water, so it measures
                    // consecutive dry days.
                    IncrementDaysWithoutWater();
                    SetIsThirsty(true); 
                }

                //CALORIC CHANGE .. ON LOW CALS, USE FAT AND WATER RESERVES; OTHERWISE REFILL
                float currentBodyWeightInCalories = GetCurrentWeight() * FAT_AS_CALORIE;
                float postedFoodInCalories = availableFood * FAT_AS_CALORIE;
                float caloriesRequired = MomentaryCaloricReq(age, gender);
                // Net balance in calories: a 150 lb man of 20 needing ≈2133 and given 0.5 lb of
                // food ends at (525000 − 2133 + 1750) / 3500 ≈ 149.89 lb.
                currentBodyWeightInCalories += (-caloriesRequired) + postedFoodInCalories;
                SetCurrentWeight(currentBodyWeightInCalories / FAT_AS_CALORIE);  

                //FOOD REQUIREMENT CHANGE
                if (postedFoodInCalories >= caloriesRequired) SetIsHungry(false); else SetIsHungry(true); 

                float weight = 0f;
                // One draw per step; on a hit, 1% of the current weight is lost, which can push
                // the person toward the starvation line checked below.
                if ((float)coin.NextDouble() < DISEASE_THRESHOLD)
                {
                    weight = GetCurrentWeight(); 
                    weight = weight - (weight * WEIGHT_LOSS_DUE_TO_DISEASE ); 
                        SetCurrentWeight(weight);
                }
                
                // Runs before the mating check so that the fertile flag and the pregnancy and
                // nursing flags reflect today's cycle step.
                if (gender == "F")
                    UpdateReproductiveStatus(age);

                if (gender == "F" && GetFertile())
                {
                    if (!GetPregnancyStatus() && !GetNursingStatus() && age >= GetMinFemaleFertileAge())
                    {
                        // The scent value lowers the roll, which raises acceptance above 87.5%.
                        // With scent 0.125 every roll in [0, 1) passes. A failed roll clears the
                        // notice, while a passing roll at or over the birth limit leaves the notice as
                        // it was.
                        if ((float)coin.NextDouble() - this.EmitFertilityScent(cohortSize) < FEM_RECEPTIVITY)
                        {
                            // A passing roll raises the notice only while births are below the
                            // personal limit of 4 to 7.
                            if (!(GetLifetimeBirths() >= GetPersonalMaxBirthLimit())) SetMatingNotice(true);
                        }
                        else SetMatingNotice(false); /* THIS FEMALE IS HOLDING OUT FOR NEW TEST HER GENETIC FITNESS BY USING A DIFFERENT MALE */
                    }
                } 

                // With a limit of 7, death comes on the 8th consecutive dry step.
                bool lethalDehydration = GetDaysWithoutWater() > GetMaxDaysNoWater();
                if (lethalDehydration)
                { SetCauseOfDeath("W"); SetPersonLifeStatus("N"); } 
                // Compares against the fatal weight from its last SetFatalWeight call, which
                // happens on birthdays and when nursing ends, not on each step.
                if (GetCurrentWeight() <= GetFatalWeight() ) { SetCauseOfDeath("F"); SetPersonLifeStatus("N"); }

                //cruddy quick algorithm
                double pathalogicalAging = 10.0 * Math.Pow( GetAge(), AGE_PATHOLOGY * -1.0); 
                // The death checks run in order and each hit overwrites the cause, so a person who
                // both starves and fails this roll is recorded as "A".
                if (this.coin.NextDouble() > pathalogicalAging) { SetCauseOfDeath("A"); SetPersonLifeStatus("N"); }

                 // These flags are refreshed even on the step where the person died.
                 if (SexBasedDispersalDrive()) SetDriveToMate(true); else SetDriveToMate(false);
                if (OutsideThermalComfortZone(ambientTemp)) SetThermalDiscontent(true); else SetThermalDiscontent(false);
                if (OutsideSocialComfortZone(cohortSize)) SetSocialDiscontent(true); else SetSocialDiscontent(false); 
            }

            /// <summary>
            /// One baby step: a small chance of death, then the baby dies if its mother is dead.
            /// Nothing else changes until age 3.
            /// </summary>
            public void UpdateBabies(int epoch)
            {
                //IS THE NEONATE SURVIVING ITS DEBUT? ("ACROSS THE EVENT HORIZON")
                float randomRollPercentage = (float)coin.NextDouble(); 
                if ( randomRollPercentage < INFANT_MORT_RATE) {
                    SetCauseOfDeath("IM"); 
                    SetPersonLifeStatus("N");
                }

                //MOM DIED DURING THE BIRTH PROCESS : DEATH OF MOM = DEATH OF KID
                if( this.GetMother().GetPersonLifeStatus().Equals("N") )
                {
                    SetCauseOfDeath("F");  //GROUP : FAMILY
                    SetPersonLifeStatus("N");
                }
            }

            /// <summary>
            /// One step of a woman's cycle, nursing and pregnancy; nothing happens before age 15.
            /// </summary>
            public void UpdateReproductiveStatus(int age)
            {

                if (!(age < GetMinFemaleFertileAge()))
                {
                    SetFCycleDate(GetFCycleDate() + 1);

                    // The date is advanced before these checks: 22 → 23 sets fertile, days 24 to
                    // 27 stay fertile, and 28 clears fertile and resets the date to 0.
                    if (GetFCycleDate() % FEM_NF_CYC_DAYS == 0) SetFertile(true);
                    if (GetFCycleDate() % 28 == 0)              //TODAY IS THE FIRST DAY OF A NEW CYCLE
                    {
                        SetFertile(false);
                        SetFCycleDate(0); 
                    }
        
                    // Nursing and pregnancy pin the cycle date at 0, so the 23 and 28 checks never
                    // fire while they last.
                    if (GetNursingStatus())
                    {
                        SetFCycleDate(0);
                        IncrementNursingDay();

                        // A birth switches to nursing without setting a child, so unless SetChild
                        // is called before the next step, nursing ends right here.
                        if (GetChild() == null)
                        {
                            SetNursingDay(0);
                            SetNursingStatus(false);
                            // Nursing is cleared first so that the requirement calls drop the baby
                            // load.
                            SetWeightPreference(CalcWeightPreference(GetAge(), GetGender()));  /* TO ACCOUNT FOR LOST WEIGHT PREFERENCE */
                            SetCaloricRequirement(MomentaryCaloricReq(GetAge(), GetGender()));  
                            SetWaterRequirement(MomentaryWaterReq(GetAge(), GetGender()));
                            SetFatalWeight();
                        }
                        else
                        {
                        if ( GetChild().GetPersonLifeStatus().Equals("N") )
                            { 
                                SetNursingDay(0);
                                SetNursingStatus(false);
                                SetChild(null); 
                                SetWeightPreference(CalcWeightPreference(GetAge(), GetGender()));  /* TOADY ACCOUNT FOR LOST WEIGHT PREFERENCE */
                                SetCaloricRequirement(MomentaryCaloricReq(GetAge(), GetGender()));  
                                SetWaterRequirement(MomentaryWaterReq(GetAge(), GetGender()));
                                SetFatalWeight();
                            }
                        }
                        // Weaning after 1095 nursing steps; the child link is dropped as well.
                        if (GetNursingDay() >= NURSING_END)
                        { 
                            SetNursingDay(0);
                            SetNursingStatus(false);
                            SetChild(null); 
                            SetWeightPreference(CalcWeightPreference(GetAge(), GetGender()));  /* FOR ACCOUNT LOST WEIGHT PREF DURING NURSING */
                            SetCaloricRequirement(MomentaryCaloricReq(GetAge(), GetGender()));  
                            SetWaterRequirement(MomentaryWaterReq(GetAge(), GetGender()));
                            SetFatalWeight();
                        }
                    }

                    if (GetPregnancyStatus())
                    {
                        SetFCycleDate(0);
                        IncrementGestationDay();
                        // The check is strictly greater, so birth comes on the 253rd pregnant
                        // step.
                        if (GetGestationDay() > GESTATION_END)
                        {
                            // The birth only raises the public notice and starts nursing; the
                            // child object is linked separately through SetChild.
                            SetNewBirthNotice(true);
                            SetPregnancyStatus(false);
                            SetNursingStatus(true);
                            SetGestationDay(0);
                            SetNursingDay(0);
                        }
                    } 

                }
            }

            /* PUBLIC SET AND GET METHODS */
            public int GetAge() { return this.age; } 
            public void SetAge(int newAge) { this.age = newAge; } 

            public OpenMetaverse.UUID GetAgentUUID() { return this.agentsUUID; } 
            public void SetAgentUUID(OpenMetaverse.UUID newValue) { this.agentsUUID = newValue; } 

            public double GetAlphaDrive() { return this.alphaDrive; } 
            public void SetAlphaDrive(double newLevel) { this.alphaDrive = newLevel; } 

            public int GetBirthDate() { return this.birthDate; } 
            public void SetBirthDate(int newTotal) { this.birthDate = newTotal; } 

            public string GetBirthLoc() { return this.birthLoc; } 
            public void SetBirthLoc(string newLocation) { this.birthLoc = newLocation; } 

            public float GetCaloricRequirement() { return this.caloricRequirement; } 
            public void SetCaloricRequirement(float newCaloricRequirement) { this.caloricRequirement = newCaloricRequirement; } 

            public string GetCauseOfDeath() { return this.causeOfDeath; } 
            public void SetCauseOfDeath(string deathCause) { this.causeOfDeath = deathCause; } 

            public string GetChromosome() { return this.chromosome; } 
            public void SetChromosome(string newValue) { this.chromosome = newValue; } 

            public Person GetChild() { return this.child; } 
            public void SetChild(Person baby) { this.child = baby; } 

            public float GetCurrentWeight() { return this.weight; } 
            /// <summary>
            /// Private, so weight changes only through the constructors and UpdateAdults.
            /// </summary>
            private void SetCurrentWeight(float newWeight) { this.weight = newWeight; } 

            private int GetDaysWithoutWater() { return this.daysWithoutWater; }
            private void IncrementDaysWithoutWater() 
            { 
                SetDaysWithoutWater(GetDaysWithoutWater() + 1);
            } 
            private void SetDaysWithoutWater(int newDay) { this.daysWithoutWater = newDay; } 

            public bool GetDriveToMate() { return this.driveToMate; } 
            public void SetDriveToMate(bool seekAMate) { this.driveToMate = seekAMate; } 

            private float GetFatalWeight() { return this.fatalWeight; } 
            /// <summary>
            /// Takes 75% of current weight less gene/50 lb of headroom: at 110 lb with gene 100,
            /// 82.5 − 2 = 80.5 lb. The result depends on the current weight at call time, not on
            /// the preference.
            /// </summary>
            public void SetFatalWeight() 
            {
                float weight = this.GetCurrentWeight();
                float fw = weight * DEATH_LBS_PERCENT;
                int robustMetabolismGeneStrength = aGenes.getGeneValue(this.chromosome, ROBUST_METABOLISM_GENE); /* PROVIDE A LITTLE 'NUTRITIONAL HEADROOM FOR LIFE   - RANGES FROM 0 - 5 LBS FOR ALL  */
                if (robustMetabolismGeneStrength / 50f > 0f)
                    this.fatalWeight = fw - (robustMetabolismGeneStrength / 50f); 
                else
                    this.fatalWeight = fw;     

                // Applies only if the status is already "B" when this is called.
                if (this.GetPersonLifeStatus().Equals("B")) 
                    this.fatalWeight = BABY_WEIGHT;
            } 

            public Person GetFather() { return this.father; } 
            public void SetFather(Person dad) { this.father = dad; } 

            public OpenMetaverse.UUID GetFatherUUID() { return this.fathersUUID; } 
            public void SetFatherUUID(OpenMetaverse.UUID newValue) { this.fathersUUID = newValue; } 

            public bool GetFertile() { return this.fertile; } 
            public void SetFertile(bool newFertileState) { this.fertile = newFertileState; } 

            
            public int GetFCycleDate() { return this.dateInFCycle; } 
            public void SetFCycleDate(int newFCycleDate) { this.dateInFCycle = newFCycleDate; } 

            public string GetGender() { return this.gender; } 
            public void SetGender(string newValue) { this.gender = newValue; } 
            
            private int GetGestationDay() { return this.gestationDay; }
            private void IncrementGestationDay() 
            { 
                SetGestationDay(GetGestationDay() + 1);
            } 
            public void SetGestationDay(int newDay) { this.gestationDay = newDay; } 

            /// <summary>
            /// Reads the fertility-scent gene, not a separate social gene: 55 or less gives 7, 56
            /// to 95 gives 21, 96 to 115 gives 35, and above 115 gives 65.
            /// </summary>
            public int GetGroupSizePreference()
            {
                int groupSizePreference = 0;
                int socialGenStrength = 0; 
                socialGenStrength = aGenes.getGeneValue(this.chromosome, EMIT_FERTIL_SCENT_GENE);  
                if (!(socialGenStrength > 55)) groupSizePreference = PREFERRED_GROUP_SIZE7;
                else if (!(socialGenStrength > 95)) groupSizePreference = PREFERRED_GROUP_SIZE21;
                    else if (!(socialGenStrength > 115)) groupSizePreference = PREFERRED_GROUP_SIZE35;
                    else groupSizePreference = 65;
                return groupSizePreference;
            }

            public bool GetIsHungry() { return this.hungerDrive; } 
            public void SetIsHungry(bool newPLevel) { this.hungerDrive = newPLevel; } 

            /// <summary>
            /// Returns the same field as GetSocialDiscontent, so true means the cohort is smaller
            /// than preferred.
            /// </summary>
            public bool GetIsSociallyContent() { return this.socialDrive; } 

            public bool GetIsThirsty() { return this.thirstDrive; } 
            public void SetIsThirsty(bool newPLevel) { this.thirstDrive = newPLevel; } 

            public int GetLifetimeBirths() { return this.lifetimeBirths; } 
            public void SetLifetimeBirths(int newCount) { this.lifetimeBirths = newCount; } 
            
            public bool GetMatingNotice() { return this.matingNotice; } 
            public void SetMatingNotice(bool newMatingNotice) { this.matingNotice = newMatingNotice; } 
            
            public int GetMaxDaysNoWater() { return this.maxDaysNoWater; } 
            /// <summary>
            /// Drought-tolerance gene below 99 gives 6 days, below 199 gives 7, otherwise 8.
            /// </summary>
            public void SetMaxDaysNoWater() 
            {
                int thirstGenStrength = 0;
                thirstGenStrength = aGenes.getGeneValue(this.chromosome, DRAUGHT_TOLERANCE_GENE);
                int maxDayNoWater = 0;  
                if (thirstGenStrength < 99) maxDayNoWater = 6;
                    else if (thirstGenStrength < 199) maxDayNoWater = 7;
                    else maxDayNoWater = 8;
                this.maxDaysNoWater =  maxDayNoWater;
            } 

            /// <summary>
            /// Returns TYPICAL_MIN (15), which gates the cycle and the mating check.
            /// </summary>
            public int GetMinFemaleFertileAge() { return TYPICAL_MIN; } 
            public int GetMinMaleFertileAge() { return MALE_FERT_AGE; } 
            public Person GetMObject() { return this.mObject; } 
            public void SetMObject(Person newMObject) { this.mObject = newMObject; } 

            public Person GetMother() { return this.mother; } 
            public void SetMother(Person mom) { this.mother = mom; } 
            public void SetMotherUUID(OpenMetaverse.UUID newValue) { this.mothersUUID = newValue; } 
            public OpenMetaverse.UUID getMotherUUID() { return this.mothersUUID; }
            
            public bool GetNewBirthNotice() { return this.newBirth; } 
            public void SetNewBirthNotice(bool recordBirth) { this.newBirth = recordBirth; } 
            
            private void SetNursingDay(int newDay) { this.nursingDay = newDay; } 
            private void IncrementNursingDay() 
            { 
                SetNursingDay(GetNursingDay() + 1);
            } 
            private int GetNursingDay() { return this.nursingDay; } 

            public bool GetNursingStatus() { return this.isNursing; } 
            private void SetNursingStatus(bool newStatus) { this.isNursing = newStatus; } 

            public int GetPersonalMaxBirthLimit() { return this.personalMaxBirthLimit; } 
            public void SetPersonalMaxBirthLimit(int newLimit) { this.personalMaxBirthLimit = newLimit; } 

            public string GetPersonLifeStatus() { return this.lifeStatus; } 
            public void SetPersonLifeStatus(string newStatus) { this.lifeStatus = newStatus; } 

            public int GetPreferredGroupSize() { return this.prefGrpSize; } 
            public void SetPreferredGroupSize(int newGroupSizePreference) { this.prefGrpSize = newGroupSizePreference; } 

            /// <summary>
            /// Shares its name with the status setter but takes an int and writes the preferred
            /// group size; an int argument picks this overload.
            /// </summary>
            public void SetPersonLifeStatus(int newPreferredSize) { this.prefGrpSize = newPreferredSize; } 

            public bool GetPregnancyStatus() { return this.isPregnant; } 
            public void SetPregnancyStatus(bool thisPregnancy) { this.isPregnant = thisPregnancy; } 

            public bool GetThermalDiscontent() { return this.tempDrive; } 
            public void SetThermalDiscontent(bool newPLevel) { this.tempDrive = newPLevel; } 

            public bool GetSocialDiscontent() { return this.socialDrive; } 
            public void SetSocialDiscontent(bool newLevel) { this.socialDrive = newLevel; } 

            public float GetWaterRequirement() { return this.waterRequirement; } 
            public void SetWaterRequirement(float newWaterRequirement) {this.waterRequirement = newWaterRequirement;} 

            public float GetWeightPreference() { return this.weightPreference; } 
            private void SetWeightPreference(float newWeightPreference) { this.weightPreference = newWeightPreference; } 

            private void Template()
            {
            }
        }
    }
}
