// Small working replacement for ZPlayerPrefs, the encrypted-PlayerPrefs helper: values are kept in
// PlayerPrefs, with key and value encrypted (AES) under a key derived from the password and salt.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class ZPlayerPrefs
{
    private static byte[] key;
    private static byte[] iv;

    public static void Initialize(string password, string salt)
    {
        byte[] derived = Rfc2898DeriveBytes.Pbkdf2(password, Encoding.UTF8.GetBytes(salt), 10000, HashAlgorithmName.SHA256, 48);
        key = derived[..32];
        iv = derived[32..];
    }

    public static void SetInt(string name, int value) => PlayerPrefs.SetString(Encrypt(name), Encrypt(value.ToString()));

    // With isDecrypt the encrypted entry is read; otherwise the plain PlayerPrefs value.
    public static int GetInt(string name, int defaultValue, bool isDecrypt)
    {
        if (!isDecrypt) return PlayerPrefs.GetInt(name, defaultValue);
        string stored = PlayerPrefs.GetString(Encrypt(name), null);
        return stored == null ? defaultValue : int.Parse(Decrypt(stored));
    }

    private static Aes Cipher()
    {
        Aes aes = Aes.Create();
        aes.Key = key;
        return aes;
    }

    private static string Encrypt(string text)
    {
        using Aes aes = Cipher();
        return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv));
    }

    private static string Decrypt(string text)
    {
        using Aes aes = Cipher();
        return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), iv));
    }
}
