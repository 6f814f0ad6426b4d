using System;
using System.Security.Cryptography;

namespace AppcGui_new_
{
    /// <summary>
    /// Hashes the administrator password and makes the 10-character salt stored after the hash in
    /// the Key value.
    /// </summary>
    internal class HashCalculate
    {
        public byte[] hash256(byte[] data)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(data);
            }
        }

        public string GenerateSalt()
        {
            byte[] salt = new byte[5];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            return BitConverter.ToString(salt).Replace("-", "").ToLower();
        }
    }
}
