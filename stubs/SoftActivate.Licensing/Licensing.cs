// Stand-in for the third-party licensing SDK that no package registry serves: only the members
// this program calls. Keys are signed with HMAC-SHA256 over the key data and validation data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SoftActivate.Licensing
{
    public static class SDKRegistration
    {
        /// <summary>
        /// Registers the SDK itself; this stand-in has nothing to register, so nothing reads it.
        /// </summary>
        public static void SetLicenseKey(string licenseKey)
        {
        }
    }

    public class LicenseTemplate
    {
        internal string PrivateKey;

        public void SetPrivateKey(string privateKey)
        {
            PrivateKey = privateKey;
        }
    }

    public class KeyGenerator
    {
        private readonly LicenseTemplate template;
        private readonly SortedDictionary<string, int> keyData = new SortedDictionary<string, int>(StringComparer.Ordinal);
        private readonly SortedDictionary<string, string> validationData = new SortedDictionary<string, string>(StringComparer.Ordinal);

        public KeyGenerator(LicenseTemplate template)
        {
            this.template = template;
        }

        public void SetKeyData(string name, int value)
        {
            keyData[name] = value;
        }

        public void SetValidationData(string name, string value)
        {
            validationData[name] = value;
        }

        /// <summary>
        /// The key data, each value as four bytes in name order, followed by the first eight bytes
        /// of the signature, written as hex in dash-separated groups of five.
        /// </summary>
        public string GenerateKey()
        {
            byte[] data = keyData.Values.SelectMany(BitConverter.GetBytes).ToArray();
            string signed = string.Join("\n", keyData.Select(d => d.Key + "=" + d.Value)
                .Concat(validationData.Select(d => d.Key + "=" + d.Value)));
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(template.PrivateKey)))
            {
                byte[] signature = hmac.ComputeHash(Encoding.UTF8.GetBytes(signed));
                string hex = string.Concat(data.Concat(signature.Take(8)).Select(b => b.ToString("X2")));
                return string.Join("-", Enumerable.Range(0, (hex.Length + 4) / 5)
                    .Select(i => hex.Substring(i * 5, Math.Min(5, hex.Length - i * 5))));
            }
        }
    }
}
