namespace Ralrabex.ThirdParty.Util
{
    // Enumeration for Leap Second Indicator
    public enum _LeapIndicator
    {
        /// <summary>
        /// Implicit values 0 to 3 follow declaration order.
        /// </summary>
        NoWarning, LastMinute61, LastMinute59, Alarm
    }

    // Enumeration for Mode
    public enum _Mode
    {
        /// <summary>
        /// Implicit numbering starts at SymmetricActive = 0. Any numeric mapping depends on this
        /// order.
        /// </summary>
        SymmetricActive, SymmetricPassive, Client, Server, Broadcast, Unknown
    }

    // Enumeration for Stratum
    public enum _Stratum
    {
        /// <summary>
        /// Implicit values 0 to 3. Any mapping from a stratum number relies on this order.
        /// </summary>
        Unspecified, PrimaryReference, SecondaryReference, Reserved
    }
}
