/*
 * Holds a fixed table of animation identifiers as public static readonly UUID fields and turns it
 * into a lookup by reflection. ToDictionary walks every public static field of the class, casts
 * each value to UUID and maps it to the field's name. The field list is therefore the only
 * registry, so adding a field adds an entry with no other change. Each call builds a fresh
 * dictionary. The mapping holds only while every public static field is a UUID and no two fields
 * share a value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace OpenMetaverse
{
    /// <summary>
    /// Has no state apart from its readonly fields, which are set once when the type is initialized
    /// and never change afterwards, so ToDictionary returns the same contents however often and
    /// wherever it is called.
    /// </summary>
    public static class Ardi_Animations
    {
        /// <summary>
        /// Returns a map from each animation UUID to the name of the field that holds it; for
        /// example, standingStill's UUID maps to the string "standingStill", so a received UUID can
        /// be shown or logged by name.
        /// </summary>
        public static Dictionary<UUID, string> ToDictionary()
        {
            // A new dictionary is built on each call, so a caller that adds or removes entries
            // changes only its own copy and not the fields.
            Dictionary<UUID, string> result = new Dictionary<UUID, string>();
            // The Type object is used both to list the fields and as the instance argument to
            // GetValue below. For static fields reflection ignores that argument, so any object or
            // null would give the same result.
            Type animations = typeof(Ardi_Animations);

            // Public and Static together select only public static fields. ToDictionary is a
            // method, not a field, so it is not picked up, and a private or instance field added
            // later would not appear in the result.
            FieldInfo[] fields = animations.GetFields(BindingFlags.Static | BindingFlags.Public);
            // Add throws ArgumentException if two fields hold the same UUID, and the cast throws
            // InvalidCastException if a public static field of another type is added, so either
            // mistake breaks every call instead of being silently skipped. GetFields returns
            // fields in no guaranteed order, which does not matter for a dictionary.
            foreach (FieldInfo field in fields)
                result.Add((UUID)field.GetValue(animations), field.Name);

            return result;
        }

		/// <summary>
		/// Each field below becomes one dictionary entry keyed by its value, so values must stay
		/// unique across the whole list. Renaming a field changes the string ToDictionary returns
		/// for its UUID.
		/// </summary>
		public static readonly UUID walkingQuadraped = new UUID ("0FFFFFFF-FFFF-FF01-FF01-FFFFFFFFFFFF");
		public static readonly UUID debugWalkingBiped = new UUID ("6ed24bd8-91aa-4b12-ccc7-c97c857ab4e0");
		public static readonly UUID runningQuadraped = new UUID ("0FFFFFFF-FFFF-FF01-FF03-FFFFFFFFFFFF");
		public static readonly UUID runningBiped = new UUID ("0FFFFFFF-FFFF-FF01-FF04-FFFFFFFFFFFF");
		public static readonly UUID turningInPlaceLeft = new UUID ("0FFFFFFF-FFFF-FF01-FF05-FFFFFFFFFFFF");
		public static readonly UUID turningInPlaceRight = new UUID ("0FFFFFFF-FFFF-FF01-FF06-FFFFFFFFFFFF");
		public static readonly UUID turningWalkingLeft = new UUID ("0FFFFFFF-FFFF-FF01-FF07-FFFFFFFFFFFF");
		public static readonly UUID turningWalkingRight = new UUID ("0FFFFFFF-FFFF-FF01-FF08-FFFFFFFFFFFF");
		public static readonly UUID turningRunningLeft = new UUID ("0FFFFFFF-FFFF-FF01-FF09-FFFFFFFFFFFF");
		public static readonly UUID turningRunningRight = new UUID ("0FFFFFFF-FFFF-FF01-FF0A-FFFFFFFFFFFF");
		public static readonly UUID standingStill = new UUID ("2408fe9e-df1d-1d7d-f4ff-1384fa7b350f");
		public static readonly UUID standingShifting = new UUID ("0FFFFFFF-FFFF-FF02-FF02-FFFFFFFFFFFF");
		public static readonly UUID climbingUp = new UUID ("0FFFFFFF-FFFF-FF03-FF01-FFFFFFFFFFFF");
		public static readonly UUID climbingDown = new UUID ("0FFFFFFF-FFFF-FF03-FF02-FFFFFFFFFFFF");
		public static readonly UUID sittingOnObject = new UUID ("0FFFFFFF-FFFF-FF04-FF01-FFFFFFFFFFFF");
		public static readonly UUID sittingOnGround = new UUID ("0FFFFFFF-FFFF-FF04-FF02-FFFFFFFFFFFF");
		public static readonly UUID squattingLeftArmDown = new UUID ("0FFFFFFF-FFFF-FF04-FF03-FFFFFFFFFFFF");
		public static readonly UUID squattingRightArmDown = new UUID ("0FFFFFFF-FFFF-FF04-FF04-FFFFFFFFFFFF");
		public static readonly UUID squattingBothArmsDown = new UUID ("0FFFFFFF-FFFF-FF04-FF05-FFFFFFFFFFFF");
		public static readonly UUID crouching = new UUID ("201f3fdf-cb1f-dbec-201f-7333e328ae7c");
		public static readonly UUID bendingLookForward = new UUID ("0FFFFFFF-FFFF-FF04-FF07-FFFFFFFFFFFF");
		public static readonly UUID bendingLookDown = new UUID ("0FFFFFFF-FFFF-FF04-FF08-FFFFFFFFFFFF");
		public static readonly UUID lyingOnBack = new UUID ("0FFFFFFF-FFFF-FF05-FF01-FFFFFFFFFFFF");
		public static readonly UUID lyingLeftStretched = new UUID ("0FFFFFFF-FFFF-FF05-FF02-FFFFFFFFFFFF");
		public static readonly UUID lyingLeftFetal = new UUID ("0FFFFFFF-FFFF-FF05-FF03-FFFFFFFFFFFF");
		public static readonly UUID lyingRightStretched = new UUID ("0FFFFFFF-FFFF-FF05-FF04-FFFFFFFFFFFF");
		public static readonly UUID lyingRightFetal = new UUID ("0FFFFFFF-FFFF-FF05-FF05-FFFFFFFFFFFF");
		public static readonly UUID pickupFromGround = new UUID ("0FFFFFFF-FFFF-FF06-FF01-FFFFFFFFFFFF");
		public static readonly UUID pickupFromKneeHeight = new UUID ("0FFFFFFF-FFFF-FF06-FF02-FFFFFFFFFFFF");
		public static readonly UUID takingFromAboveHead = new UUID ("0FFFFFFF-FFFF-FF06-FF03-FFFFFFFFFFFF");
		public static readonly UUID takingFromHeadLevel = new UUID ("0FFFFFFF-FFFF-FF06-FF04-FFFFFFFFFFFF");
		public static readonly UUID takingFromWaistLevel = new UUID ("0FFFFFFF-FFFF-FF06-FF05-FFFFFFFFFFFF");
		public static readonly UUID carryingLeftHand = new UUID ("0FFFFFFF-FFFF-FF07-FF01-FFFFFFFFFFFF");
		public static readonly UUID carryingRightHand = new UUID ("0FFFFFFF-FFFF-FF07-FF02-FFFFFFFFFFFF");
		public static readonly UUID carryingBothHands = new UUID ("0FFFFFFF-FFFF-FF07-FF03-FFFFFFFFFFFF");
		public static readonly UUID babyTorsoCling = new UUID ("0FFFFFFF-FFFF-FF08-FF01-FFFFFFFFFFFF");
		public static readonly UUID babySuckling = new UUID ("0FFFFFFF-FFFF-FF08-FF02-FFFFFFFFFFFF");
		public static readonly UUID babyTorsoAscent = new UUID ("0FFFFFFF-FFFF-FF08-FF03-FFFFFFFFFFFF");
		public static readonly UUID babyTorsoDescent = new UUID ("0FFFFFFF-FFFF-FF08-FF04-FFFFFFFFFFFF");
		public static readonly UUID matingFemale = new UUID ("0FFFFFFF-FFFF-FF09-FF01-FFFFFFFFFFFF");
		public static readonly UUID matingMale = new UUID ("0FFFFFFF-FFFF-FF09-FF02-FFFFFFFFFFFF");
		public static readonly UUID eatingLeftHand = new UUID ("0FFFFFFF-FFFF-FF0A-FF01-FFFFFFFFFFFF");
		public static readonly UUID eatingRightHand = new UUID ("0FFFFFFF-FFFF-FF0A-FF02-FFFFFFFFFFFF");
		public static readonly UUID eatingBothHands = new UUID ("0FFFFFFF-FFFF-FF0A-FF03-FFFFFFFFFFFF");
		public static readonly UUID groomOther = new UUID ("0FFFFFFF-FFFF-FF0B-FF01-FFFFFFFFFFFF");
		public static readonly UUID groomSelf = new UUID ("0FFFFFFF-FFFF-FF0B-FF02-FFFFFFFFFFFF");
		public static readonly UUID aggressionHitOneHand = new UUID ("0FFFFFFF-FFFF-FF0C-FF01-FFFFFFFFFFFF");
		public static readonly UUID aggressionHitTwoHands = new UUID ("0FFFFFFF-FFFF-FF0C-FF02-FFFFFFFFFFFF");
		public static readonly UUID aggressionPushOneHand = new UUID ("0FFFFFFF-FFFF-FF0C-FF03-FFFFFFFFFFFF");
		public static readonly UUID aggressionPushTwoHands = new UUID ("0FFFFFFF-FFFF-FF0C-FF04-FFFFFFFFFFFF");
		public static readonly UUID aggressionThrowOneHand = new UUID ("0FFFFFFF-FFFF-FF0C-FF05-FFFFFFFFFFFF");
		public static readonly UUID aggressionThrowTwoHands = new UUID ("0FFFFFFF-FFFF-FF0C-FF06-FFFFFFFFFFFF");
		public static readonly UUID aggressionClubOneHand = new UUID ("0FFFFFFF-FFFF-FF0C-FF07-FFFFFFFFFFFF");
		public static readonly UUID aggressionClubTwoHands = new UUID ("0FFFFFFF-FFFF-FF0C-FF08-FFFFFFFFFFFF");
		public static readonly UUID gestureExcitedLeftHand = new UUID ("0FFFFFFF-FFFF-FF0D-FF01-FFFFFFFFFFFF");
		public static readonly UUID gestureExcitedRightHand = new UUID ("0FFFFFFF-FFFF-FF0D-FF02-FFFFFFFFFFFF");
		public static readonly UUID gestureExcitedBothHands = new UUID ("0FFFFFFF-FFFF-FF0D-FF03-FFFFFFFFFFFF");
		public static readonly UUID gestureBeggingLeftHand = new UUID ("0FFFFFFF-FFFF-FF0D-FF04-FFFFFFFFFFFF");
		public static readonly UUID gestureBeggingRightHand = new UUID ("0FFFFFFF-FFFF-FF0D-FF05-FFFFFFFFFFFF");
		public static readonly UUID gestureBeggingBothHands = new UUID ("0FFFFFFF-FFFF-FF0D-FF06-FFFFFFFFFFFF");
		public static readonly UUID gestureBothHandsAlarm = new UUID ("0FFFFFFF-FFFF-FF0D-FF07-FFFFFFFFFFFF");
		public static readonly UUID gesturePointingLeftHand = new UUID ("0FFFFFFF-FFFF-FF0D-FF08-FFFFFFFFFFFF");
		public static readonly UUID gesturePointingRightHand = new UUID ("0FFFFFFF-FFFF-FF0D-FF09-FFFFFFFFFFFF");
		public static readonly UUID gestureTerritoryDisplay = new UUID ("0FFFFFFF-FFFF-FF0D-FF0A-FFFFFFFFFFFF");
		public static readonly UUID toolStoneOnObject = new UUID ("0FFFFFFF-FFFF-FF0E-FF01-FFFFFFFFFFFF");
		public static readonly UUID toolStoneOnStone = new UUID ("0FFFFFFF-FFFF-FF0E-FF02-FFFFFFFFFFFF");
		public static readonly UUID toolWoodToPoint = new UUID ("0FFFFFFF-FFFF-FF0E-FF03-FFFFFFFFFFFF");
		public static readonly UUID toolWoodOnObject = new UUID ("0FFFFFFF-FFFF-FF0E-FF04-FFFFFFFFFFFF");
		public static readonly UUID downUpDrinking = new UUID ("0FFFFFFF-FFFF-FF0F-FF01-FFFFFFFFFFFF");
		public static readonly UUID glanceLeftDrink = new UUID ("0FFFFFFF-FFFF-FF0F-FF02-FFFFFFFFFFFF");
		public static readonly UUID glanceRightDrink = new UUID ("0FFFFFFF-FFFF-FF0F-FF03-FFFFFFFFFFFF");
		public static readonly UUID nestBuilding = new UUID ("0FFFFFFF-FFFF-FF10-FF01-FFFFFFFFFFFF");
		public static readonly UUID risingUpQuad = new UUID ("0FFFFFFF-FFFF-FF11-FF01-FFFFFFFFFFFF");
		/// <summary>
		/// This is the last entry. The class has no public static members other than these UUID
		/// fields and ToDictionary, which keeps the reflection cast above valid.
		/// </summary>
		public static readonly UUID risingUpBiped= new UUID ("0FFFFFFF-FFFF-FF11-FF02-FFFFFFFFFFFF");
    }
}
