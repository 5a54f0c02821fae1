namespace Avatar.Agent
{
    /// <summary>
    /// The three sensing distances that AgentUI gives both the body and the controller: general
    /// awareness, attention and special movement.
    /// </summary>
    public class SensingLimits
    {
        #region Fields
        protected float genSensDistLim = 0f;
        protected float attentiveSensDistLim = 0f;
        protected float specMoveSensDistLim = 0f;
        #endregion

        #region Get/Set Methods
        public void SetGenSensDistLim(float newDistance)
        {
            genSensDistLim = newDistance;
        }

        public void SetAttentiveSensDistLim(float newDistance)
        {
            attentiveSensDistLim = newDistance;
        }

        public void SetSpecMoveSensDistLim(float newDistance)
        {
            specMoveSensDistLim = newDistance;
        }
        #endregion

    } // end-class SensingLimits

} // end-namespace
