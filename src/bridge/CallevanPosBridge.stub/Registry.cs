/*
 * Keeps named settings under one fixed subkey of the current user's registry hive, storing
 * booleans as text and parsing them back. Each call opens the key, creating it if absent, and
 * disposes it.
 */
using System;

namespace Callevan.Pos.Bridge.stub
{
    internal static class Registry
    {
        private const string KeyName = @"Software\Callevan\PosBridge\TerminalTestForm";

        public static string GetString(string name, string defaultValue)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KeyName))
            {
                return (string)key.GetValue(name, defaultValue);
            }
        }

        public static bool GetBool(string name, bool defaultValue)
        {
            // Boolean.Parse throws FormatException unless the stored text reads True or False in
            // any case.
            return Boolean.Parse(GetString(name, defaultValue.ToString()));
        }

        public static void SetString(string name, string value)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue(name, value);
            }
        }

        public static void SetBool(string name, bool value)
        {
            SetString(name, value.ToString());
        }
    }
}
