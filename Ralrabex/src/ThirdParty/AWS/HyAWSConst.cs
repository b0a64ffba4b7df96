namespace Ralrabex.ThirdParty.AWS
{
    /// <summary>
    /// Constants for AWS class.
    /// Configuration file name.
    /// AWS Credentials.
    /// </summary>
    class HyAWSConst
    {
        /// <summary>
        /// Static fields rather than constants, read at run time wherever used.
        /// </summary>
        public static string ACCESS_KEY_ID     = @"YOUR_AWS_ACCESS_KEY_ID";
        public static string SECRET_ACCESS_KEY = @"YOUR_AWS_SECRET_ACCESS_KEY";
        public static string BUCKET            = @"ralrabex";
        public static string ENCRYPT_CONFIG    = "config_encrypt.json";
        public static string ARN               = "YOUR_KMS_KEY_ID";
    }
}
