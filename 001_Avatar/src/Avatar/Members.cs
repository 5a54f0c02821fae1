/*
 * Holds one group member's identity, sex code, position and a behavior UUID, all as public fields
 * with matching get/set pairs. The position is kept as three floats and is converted to and from
 * an OpenMetaverse Vector3 on request.
 */
using OpenMetaverse;
using System.Windows.Forms;

namespace Avatar
{
    namespace Agent
    {
        namespace Cognition
        {
            public class Members
            {
                public string firstName;
                public string lastName;
                public UUID uuid;
                public string sex;
                public float xLoc;
                public float yLoc;
                public float zLoc;
                /// <summary>
                /// A UUID stored under the name behavior; SetBehavior writes it from a parameter
                /// named newAnimation.
                /// </summary>
                public UUID behavior;

                /// <summary>
                /// Copies each argument into its field unchanged, with no checks.
                /// </summary>
                public Members(string newFName, string newLName, UUID newUUID, string newSX, float newXLoc, float newYLoc, float newZLoc, UUID newBeh)
                {
                    this.firstName = newFName;
                    this.lastName = newLName;
                    this.uuid = newUUID;
                    this.sex = newSX;
                    this.xLoc = newXLoc;
                    this.yLoc = newYLoc;
                    this.zLoc = newZLoc;
                    this.behavior = newBeh;
                }

                /// <summary>
                /// Leaves the strings null, the UUIDs at their default value and the coordinates at
                /// 0 until the setters are used.
                /// </summary>
                public Members()
                {
                }

                public UUID GetBehavior()
                {
                    return this.behavior;
                }

                public void SetBehavior(UUID newAnimation)
                {
                    this.behavior = newAnimation;
                }

                public string GetFirstName()
                {
                    return this.firstName;
                }

                public void SetFirstName(string newName)
                {
                    this.firstName = newName;
                }

                public void SetLastName(string newName)
                {
                    this.lastName = newName;
                }

                public string GetLastName()
                {
                    return this.lastName;
                }

                public string GetSex()
                {
                    return this.sex;
                }

                public void SetSex(string newSex)
                {
                    this.sex = newSex;
                }

                public float GetXLoc()
                {
                    return this.xLoc;
                }

                public void SetXLoc(float newXLoc)
                {
                    this.xLoc = newXLoc;
                }

                public float GetYLoc()
                {
                    return this.yLoc;
                }

                public void SetYLoc(float newYLoc)
                {
                    this.yLoc = newYLoc;
                }

                public float GetZLoc()
                {
                    return this.zLoc;
                }

                public void SetZLoc(float newZLoc)
                {
                    this.zLoc = newZLoc;
                }

                /// <summary>
                /// Builds a new Vector3 from the three stored floats on each call, so changing the
                /// returned vector leaves this member unchanged.
                /// </summary>
                public Vector3 GetXYZLoc()
                {
                    return new Vector3(this.xLoc, this.yLoc, this.zLoc);
                }

                /// <summary>
                /// Splits the vector into the three float fields; only a call to this method moves
                /// the stored position.
                /// </summary>
                public void SetXYZLoc(Vector3 newXYZLoc)
                {
                    this.xLoc = newXYZLoc.X;
                    this.yLoc = newXYZLoc.Y;
                    this.zLoc = newXYZLoc.Z;
                }

                public UUID GetUUID()
                {
                    return this.uuid;
                }

                public void SetUUID(UUID newUUID)
                {
                    this.uuid = newUUID;
                }

                private void Template()
                {
                }
            }
        }
    }
}
