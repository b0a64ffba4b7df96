using System;

namespace Ralrabex.UICore.PrintOption
{
    /**
    * @ingroup   grp_UIHw
    * @brief   Print Option - Temperature
    *
    * @details Print Option - Temperature
   */
    [Serializable]
    public abstract class HyTemperatureOptionBase
    {
        /// <summary>
        /// Set to the concrete subclass name by the constructor.
        /// </summary>
        protected string KEY = ""; // Class Name as a key automatically

        public HyTemperatureOptionBase()
        {
            KEY = GetType().Name;
        }

        public abstract bool CreateDefaultProfile();
        public abstract bool Save(string strFileName);
        public abstract bool Load(string strFileName);
    }
}
