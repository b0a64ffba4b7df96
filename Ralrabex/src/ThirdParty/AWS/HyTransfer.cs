/*
 * Fetches objects from Amazon S3 in the Asia Pacific (Seoul) region, either saving them to disk or
 * returning their contents as a string or an in-memory stream. Creating an instance reads the
 * profile name and bucket from App.config into properties, but the static methods take bucket and
 * key as arguments and do not touch that instance state. Each static method builds its own client,
 * makes one request, and disposes the client before returning.
 */
using System;
using System.Collections.Generic;

using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.S3.Transfer;
using Amazon.S3.Encryption;
using Amazon.KeyManagementService;
using Amazon.KeyManagementService.Model;
using System.Configuration;
using System.Windows.Forms;
using System.IO;

namespace Ralrabex.ThirdParty.AWS
{
    class HyTransfer
    {
        string m_AWSProfileName;
        string m_Bucket;
        /// <summary>
        /// Created by InitConfig with the SDK's default client settings; it stays null when the
        /// profile setting is missing.
        /// </summary>
        TransferUtility m_TransferUtility;

        public HyTransfer()
        {
            InitConfig();
        }

        /// <summary>
        /// If AWSProfileName is empty, shows an error dialog and returns early, leaving
        /// m_TransferUtility, AWSProfileName and Bucket null. An empty Bucket setting is not
        /// checked.
        /// </summary>
        void InitConfig()
        {
            var appSettings = ConfigurationManager.AppSettings;

            if(string.IsNullOrEmpty(appSettings["AWSProfileName"]))
            {
                MessageBox.Show("AWSProfileName is not set in the App.Config", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_TransferUtility = new TransferUtility();

            AWSProfileName = appSettings["AWSProfileName"];
            Bucket = appSettings["Bucket"];
        }

        public string AWSProfileName
        {
            get { return m_AWSProfileName; }
            set { m_AWSProfileName = value; }
        }

        public string Bucket
        {
            get { return m_Bucket; }
            set { m_Bucket = value; }
        }

        /// <param name="bucketName"> 버킷 이름 </param>
        /// <param name="keyName"> key 값 </param>
        /// <param name="filePath"> 저장할 곳(+파일명) </param>
        public static void DownloadFile(string bucketName, string keyName, string filePath, EventHandler<WriteObjectProgressArgs> progress)
        {
            // The progress handler is attached to the request, so the transfer utility raises it
            // as bytes are written to filePath. Download blocks until it finishes, so the client
            // is disposed only after the transfer ends.
            var request = new TransferUtilityDownloadRequest()
            {
                BucketName = bucketName,
                Key = keyName,
                FilePath = filePath
            };
            request.WriteObjectProgressEvent += progress;

            using (var client = new AmazonS3Client(HyAWSConst.ACCESS_KEY_ID, HyAWSConst.SECRET_ACCESS_KEY, RegionEndpoint.APNortheast2))
            {
                TransferUtility transferUtility = new TransferUtility(client);
                transferUtility.Download(request);
            }
        }

        public static string DecryptStreamRead(string bucketName, string keyName)
        {
            string str = "";

            using (var client = new AmazonS3Client(HyAWSConst.ACCESS_KEY_ID, HyAWSConst.SECRET_ACCESS_KEY, RegionEndpoint.APNortheast2))
            {
                var request = new GetObjectRequest
                {
                    BucketName = bucketName,
                    Key = keyName
                };

                // HyKMSEncryption.Decrypt must consume ResponseStream inside this block, because
                // the stream closes when the response is disposed.
                using (var response = client.GetObject(request))
                {
                    str = HyKMSEncryption.Decrypt(response.ResponseStream);
                }
            }

            return str;
        }

        public static void ReadObjectData(string bucketName, string keyName)
        {
            using (var client = new AmazonS3Client(HyAWSConst.ACCESS_KEY_ID, HyAWSConst.SECRET_ACCESS_KEY, RegionEndpoint.APNortheast2))
            {
                var request = new GetObjectRequest
                {
                    BucketName = bucketName,
                    Key = keyName
                };

                using (var response = client.GetObject(request))
                {
                    // Saves to the current user's Desktop, with the object key used as the file
                    // name.
                    var filepath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), keyName);

                    // An existing file is left as it is rather than overwritten, although the
                    // object has already been requested.
                    if(!File.Exists(filepath))
                        response.WriteResponseStreamToFile(filepath);
                }
            }
        }

        public static string ReadDecryptObjectData(string bucketName, string keyName, string kmsKeyId)
        {
            string responseBody = "";

            var encryptionMaterial = new EncryptionMaterials(kmsKeyId);
            // ObjectMetadata mode means the encryption client reads the encryption envelope from
            // the object's metadata, using the KMS key id in encryptionMaterial. ReadToEnd then
            // receives plaintext.
            var config = new AmazonS3CryptoConfiguration()
            {
                StorageMode = CryptoStorageMode.ObjectMetadata,
                RegionEndpoint = RegionEndpoint.APNortheast2,
            };

            using (var client = new AmazonS3EncryptionClient(config, encryptionMaterial))
            {
                var request = new GetObjectRequest
                {
                    BucketName = bucketName,
                    Key = keyName
                };

                using (var response = client.GetObject(request))
                using (var responseStream = response.ResponseStream)
                using (var reader = new StreamReader(responseStream))
                {
                    responseBody = reader.ReadToEnd();
                }
            }

            return responseBody;
        }

        public static Stream ReadStreamObjectData(string bucketName, string keyName)
        {
            Stream retStream;
            // Unlike the other methods, this client uses the SDK's default credential lookup
            // rather than HyAWSConst keys.
            using (var client = new AmazonS3Client(RegionEndpoint.APNortheast2))
            {
                var request = new GetObjectRequest
                {
                    BucketName = bucketName,
                    Key = keyName
                };

                using (var response = client.GetObject(request))
                {
                    // The whole object is copied into memory because ResponseStream closes with
                    // the response. Position is reset to 0 so the caller reads from the start, and
                    // the caller must dispose the returned stream.
                    retStream = new MemoryStream();
                    response.ResponseStream.CopyTo(retStream);
                    retStream.Position = 0;
                }
            }
            return retStream;
        }
    }
}
