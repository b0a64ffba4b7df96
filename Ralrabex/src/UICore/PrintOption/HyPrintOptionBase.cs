using System;

namespace Ralrabex.UICore.PrintOption
{
    /**
    * @ingroup   grp_UICore
    * @brief   Print Option
    *
    * @details Print Option
   */
    [Serializable]
    public abstract class HyPrintOptionBase
    {
        /// <summary>
        /// Set to the concrete subclass name by the constructor.
        /// </summary>
        protected string KEY = ""; // Class Name as a key automatically

        public HyPrintOptionBase()
        {
            KEY = GetType().Name;
        }

        public abstract bool CreateDefaultProfile();
        public abstract bool Save(string strFileName);
        public abstract bool Load(string strFileName);
    }
}
