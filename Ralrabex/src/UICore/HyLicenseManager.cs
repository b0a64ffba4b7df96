using System;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UICore
{
    /// <summary>
    /// Plain stand-in for the licence check that the splash and the start read. The maker's licence
    /// data (license.dat beside the program) can't be read or issued here, so the policy is always
    /// LT_NONE: the check stays in force and refuses, the build counts as expired, and no date,
    /// setting or file lets it pass.
    /// </summary>
    public class HyLicenseManager
    {
        private static HyLicenseManager m_Instance;

        private HyLicenseManager()
        {
        }

        public static HyLicenseManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyLicenseManager();
            }
            return m_Instance;
        }

        public HyLicensePolicyType Policy
        {
            get { return HyLicensePolicyType.LT_NONE; }
        }

        /// <summary>Every licence but an unlimited one runs out.</summary>
        public bool NeedToExpire
        {
            get { return Policy != HyLicensePolicyType.LT_UNLIMITED; }
        }

        /// <summary>The days left; none without a licence.</summary>
        public TimeSpan RemainDate
        {
            get { return TimeSpan.Zero; }
        }

        public bool IsExpired()
        {
            return NeedToExpire && RemainDate <= TimeSpan.Zero;
        }
    }
}
