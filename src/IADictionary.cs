/*
 * Loads the device dictionary XML from a folder plus a file path taken from settings. A file whose
 * stored version differs from the executing assembly's version is renamed aside, and a default
 * file stamped with the current version is written in its place. DeviceDictionary hands out the
 * object only after IADictionaryInit has finished one of these paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ZALRARIA
{
    /// <summary>
    /// Manages the device dictionary file
    /// </summary>
    internal static class IADictionary
    {
        /// <summary>
        /// Set only after a read with a matching version or after a default file has been created.
        /// </summary>
        internal static bool Initialized = false; //Holds flag to indicate device dictionary has been initialized
        
        private static IADeviceDictionary m_deviceDictionary;
        private static string version = "";
        private static XmlSerializerHelper<IADeviceDictionary> helper;

        /// <summary>
        /// Loads the dictionary file, creating a default one if it is missing or outdated
        /// </summary>
        /// <param name="strDictionaryLocation">Dictionary file path</param>
        public static void IADictionaryInit(string strDictionaryLocation)
        {
            version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            helper = new XmlSerializerHelper<IADeviceDictionary>();
            m_deviceDictionary = new IADeviceDictionary();

            // The folder and settings path are joined by plain concatenation, so the folder string
            // must already end with a directory separator.
            string strFullPath = strDictionaryLocation + Properties.Settings.Default.deviceDictionaryPath.ToString();
            try
            {
                m_deviceDictionary = helper.Read(strFullPath);
                // This is a string comparison of the full four-part version, so any difference,
                // older or newer, counts as outdated.
                if (m_deviceDictionary.IADictionaryVersion != version)
                {
                    // The old file is kept under a yyyyMMddHHmmss timestamp suffix, which frees
                    // the original path for the default file. The throw that follows leads into
                    // the default-creation branch below.
                    File.Move(strFullPath, strFullPath + "." + DateTime.Now.ToString("yyyyMMddHHmmss"));
                    throw new IAException(IAError.IA_ERROR_DEVICE_DICTIONARY_NOT_FOUND);
                }
                Initialized = true;
            }
            catch (IAException ex)
            {
                if (ex.Code == IAError.IA_ERROR_DEVICE_DICTIONARY_NOT_FOUND)
                {
                    try
                    {
                        // Stamping the current version lets the next initialisation accept the new
                        // file.
                        m_deviceDictionary.IADictionaryVersion = version;
                        m_deviceDictionary.CreateDefaultFile(strFullPath);
                    }
                    catch (Exception eCreate)
                    {
                        throw new IAException(IAError.IA_ERROR_FAILED_CREATE_DICTIONARY, eCreate);
                    }
                    Initialized = true;
                }
                else
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Get the dictionary object
        /// </summary>
        public static IADeviceDictionary DeviceDictionary
        {
            get 
            {
                // Returns null until initialisation succeeds.
                if (Initialized)
                    return m_deviceDictionary;
                else
                    return null;
            }
        }
    }
}
