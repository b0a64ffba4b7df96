using System;
using Newtonsoft.Json;

namespace Ralrabex.UICore.PrintOption
{
    /**
    * @ingroup   grp_UICore
    * @brief   Print Option - Speed
    *
    * @details Print Option - Speed
    * @par Usage
        * @code -->
        HySpeedOptionBase option = new HySpeedOption()
        option.CreateDefaultProfile();
        option.Save(strFileName);

        or 

        HySpeedOptionBase option = new HySpeedOption()
        option.Load(strFileName);
        option.Save(strFileName);
        <-- @endcode
   */
    [Serializable]
    public abstract class HySpeedOptionBase
    {
        /// <summary>
        /// Set to the concrete subclass name by the constructor, e.g. "HySpeedOption" for that
        /// subclass, so derived option types get distinct keys.
        /// </summary>
        protected string KEY = ""; // Class Name as a key automatically

        public HySpeedOptionBase()
        {
            KEY = GetType().Name;
        }

        public abstract bool CreateDefaultProfile();
        public abstract bool Save(string strFileName);
        public abstract bool Load(string strFileName);
    }
}
