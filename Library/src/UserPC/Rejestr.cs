/*
 * Reads, overwrites and extends string values in subkeys of HKEY_LOCAL_MACHINE. Append reads the
 * current value through Read and writes the joined text through Save, and each of those opens and
 * closes the key on its own.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace UserPC
{
    /// <summary>
    /// The private constructor leaves only the static members usable.
    /// </summary>
    class Rejestr
    {
        private Rejestr() { }

        /// <summary>
        /// c# windows registry editor
        /// </summary>
        /// <param name="path">Sciezka do zasobu</param>
        /// <param name="val">Nazwa zasobu</param>
        public static String Read(String path, String val)
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(path);
            if (rk == null)
            {
                throw new System.Collections.Generic.KeyNotFoundException(path);
            }
            
            // A missing value name returns null. A non-string value, such as a DWORD, makes the
            // cast throw InvalidCastException.
            String ret = (String)rk.GetValue(val);
            rk.Close();

            return ret;
        }

        public static void Save(String path, String key, String val)
        {
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(path, true);
            if (rk == null)
            {
                throw new System.Collections.Generic.KeyNotFoundException(path);
            }
            rk.SetValue(key, val);
            rk.Close();
        }

        public static void Append(String path, String key, String val)
        {
            // zmienna tymczasowa + łączenie wartości z tmp
            String tmp = Read(path, key);
            // A null from Read concatenates as empty, so a missing value simply becomes val. "a;"
            // plus "b" stores "a;b".
            String outp = tmp + val;
            // Zastąpienie starej wartości
            Save(path, key, outp);
        }
    }
}
