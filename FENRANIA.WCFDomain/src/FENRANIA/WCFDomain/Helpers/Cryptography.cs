/*
 * Creates random URL-safe Base64 tokens, hashes bytes with SHA-256 and turns URL-safe Base64 text
 * back into bytes.
 */
using System;
using System.Security.Cryptography;

namespace FENRANIA.WCFDomain.Helpers;

/// <summary>
///     Obs³uga szyfrowania
/// </summary>
public class Cryptography
{
    public static string GenerateBase64UrlToken(int numBytes = 32)
    {
        var bytes = new byte[numBytes];
        using (var rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(bytes);
        }

        return Convert.ToBase64String(bytes)
            .TrimEnd('=')
            .Replace('+', '-')
            .Replace('/', '_');
    }

    public static byte[] Sha256(byte[] data)
    {
        using (var sha = SHA256.Create())
        {
            return sha.ComputeHash(data);
        }
    }

    public static byte[] Base64UrlToBytes(string s)
    {
        s = s.Replace('-', '+').Replace('_', '/');
        // Padding is restored from the length: the default 43-character token has remainder 3 and
        // gets one '='; a remainder of 1 stays unpadded and FromBase64String throws
        // FormatException.
        switch (s.Length % 4)
        {
            case 2:
                s += "==";
                break;
            case 3:
                s += "=";
                break;
        }

        return Convert.FromBase64String(s);
    }
}
