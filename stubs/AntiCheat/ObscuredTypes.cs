// Small working replacement for CodeStage Anti-Cheat Toolkit's ObscuredTypes and ObscuredPrefs:
// each value is kept XOR-ed with a random key in memory, and ObscuredPrefs keeps its keys and
// values encoded in PlayerPrefs. Converts and compares as the plain types do. Written from the
// game's calls.
using System;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    internal static class ObscuredKeys
    {
        static readonly System.Random random = new System.Random();
        internal static long next() { lock (random) return random.NextInt64(1, long.MaxValue); }

        internal static string xor(string value, long key)
        {
            var chars = value.ToCharArray();
            for (int i = 0; i < chars.Length; i++) chars[i] = (char)(chars[i] ^ (char)(key >> (i % 4 * 16)));
            return new string(chars);
        }
    }

    /// <summary>
    /// Only ++ and -- are declared here, so a + b on two ObscuredInt values goes through the
    /// conversion to int and gives an int, where the toolkit's ObscuredInt declares its own
    /// arithmetic and returns ObscuredInt. No decoy copy is kept for ObscuredCheatingDetector
    /// either, so an edit of the value in memory is never reported.
    /// </summary>
    public struct ObscuredInt : IComparable<ObscuredInt>, IEquatable<ObscuredInt>
    {
        long key;
        long hidden;
        ObscuredInt(int value) { key = ObscuredKeys.next(); hidden = value ^ key; }
        int plain { get { return (int)(hidden ^ key); } }
        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.plain; }
        public static ObscuredInt operator ++(ObscuredInt v) { return v.plain + 1; }
        public static ObscuredInt operator --(ObscuredInt v) { return v.plain - 1; }
        public int CompareTo(ObscuredInt other) { return plain.CompareTo(other.plain); }
        public bool Equals(ObscuredInt other) { return plain == other.plain; }
        public override bool Equals(object obj) { return obj is ObscuredInt ? Equals((ObscuredInt)obj) : obj is int && plain == (int)obj; }
        public override int GetHashCode() { return plain.GetHashCode(); }
        public override string ToString() { return plain.ToString(); }
        public string ToString(string format) { return plain.ToString(format); }
    }

    public struct ObscuredFloat : IComparable<ObscuredFloat>, IEquatable<ObscuredFloat>
    {
        long key;
        long hidden;
        ObscuredFloat(float value) { key = ObscuredKeys.next(); hidden = BitConverter.SingleToInt32Bits(value) ^ key; }
        float plain { get { return BitConverter.Int32BitsToSingle((int)(hidden ^ key)); } }
        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.plain; }
        public static ObscuredFloat operator ++(ObscuredFloat v) { return v.plain + 1f; }
        public static ObscuredFloat operator --(ObscuredFloat v) { return v.plain - 1f; }
        public int CompareTo(ObscuredFloat other) { return plain.CompareTo(other.plain); }
        public bool Equals(ObscuredFloat other) { return plain.Equals(other.plain); }
        public override bool Equals(object obj) { return obj is ObscuredFloat && Equals((ObscuredFloat)obj); }
        public override int GetHashCode() { return plain.GetHashCode(); }
        public override string ToString() { return plain.ToString(); }
        public string ToString(string format) { return plain.ToString(format); }
    }

    public struct ObscuredDouble : IComparable<ObscuredDouble>, IEquatable<ObscuredDouble>
    {
        long key;
        long hidden;
        ObscuredDouble(double value) { key = ObscuredKeys.next(); hidden = BitConverter.DoubleToInt64Bits(value) ^ key; }
        double plain { get { return BitConverter.Int64BitsToDouble(hidden ^ key); } }
        public static implicit operator ObscuredDouble(double value) { return new ObscuredDouble(value); }
        public static implicit operator double(ObscuredDouble value) { return value.plain; }
        public int CompareTo(ObscuredDouble other) { return plain.CompareTo(other.plain); }
        public bool Equals(ObscuredDouble other) { return plain.Equals(other.plain); }
        public override bool Equals(object obj) { return obj is ObscuredDouble && Equals((ObscuredDouble)obj); }
        public override int GetHashCode() { return plain.GetHashCode(); }
        public override string ToString() { return plain.ToString(); }
    }

    public struct ObscuredBool : IEquatable<ObscuredBool>
    {
        long key;
        long hidden;
        ObscuredBool(bool value) { key = ObscuredKeys.next(); hidden = (value ? 1L : 0L) ^ key; }
        bool plain { get { return (hidden ^ key) == 1L; } }
        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool value) { return value.plain; }
        public bool Equals(ObscuredBool other) { return plain == other.plain; }
        public override bool Equals(object obj) { return obj is ObscuredBool && Equals((ObscuredBool)obj); }
        public override int GetHashCode() { return plain.GetHashCode(); }
        public override string ToString() { return plain.ToString(); }
    }

    public sealed class ObscuredString : IEquatable<ObscuredString>
    {
        readonly long key;
        readonly string hidden;
        ObscuredString(string value) { key = ObscuredKeys.next(); hidden = value == null ? null : ObscuredKeys.xor(value, key); }
        string plain { get { return hidden == null ? null : ObscuredKeys.xor(hidden, key); } }
        public static implicit operator ObscuredString(string value) { return value == null ? null : new ObscuredString(value); }
        public static implicit operator string(ObscuredString value) { return ReferenceEquals(value, null) ? null : value.plain; }
        public static bool operator ==(ObscuredString a, ObscuredString b) { return (string)a == (string)b; }
        public static bool operator !=(ObscuredString a, ObscuredString b) { return (string)a != (string)b; }
        public int Length { get { return plain.Length; } }
        public bool Equals(ObscuredString other) { return !ReferenceEquals(other, null) && plain == other.plain; }
        public override bool Equals(object obj) { return obj is ObscuredString ? Equals((ObscuredString)obj) : obj is string && plain == (string)obj; }
        public override int GetHashCode() { return plain.GetHashCode(); }
        public override string ToString() { return plain; }
    }

    /// <summary>PlayerPrefs with keys and values kept encoded.</summary>
    public static class ObscuredPrefs
    {
        const long prefsKey = 0x5f3a9c17d2e4b681L;

        /// <summary>
        /// Keys and values are only XOR-ed with one fixed key and Base64-encoded, with no device
        /// lock or alteration check as the toolkit's ObscuredPrefs offers, so prefs saved here are
        /// not readable by the real ObscuredPrefs and nothing reports edited or copied prefs.
        /// </summary>
        static string encode(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(ObscuredKeys.xor(s, prefsKey))); }
        static string decode(string s) { return ObscuredKeys.xor(Encoding.UTF8.GetString(Convert.FromBase64String(s)), prefsKey); }

        public static bool HasKey(string key) { return PlayerPrefs.HasKey(encode(key)); }
        public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(encode(key)); }
        public static void Save() { PlayerPrefs.Save(); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(encode(key), encode(value)); }
        public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? decode(PlayerPrefs.GetString(encode(key))) : defaultValue; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static int GetInt(string key, int defaultValue = 0) { int v; return int.TryParse(GetString(key, null), out v) ? v : defaultValue; }
        public static void SetFloat(string key, float value) { SetString(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key, float defaultValue = 0f) { float v; return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue; }
        public static void SetDouble(string key, double value) { SetString(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static double GetDouble(string key, double defaultValue = 0d) { double v; return double.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue; }
        public static void SetBool(string key, bool value) { SetString(key, value ? "1" : "0"); }
        public static bool GetBool(string key, bool defaultValue = false) { return HasKey(key) ? GetString(key) == "1" : defaultValue; }
    }
}
