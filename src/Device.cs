/*
 * Describes one device for XML serialization: its name, description, version and firmware become
 * attributes, while its IAMode entries and its image, manual and help references become child
 * elements. The parameterless constructor sets defaults first, so any attribute or element that is
 * missing from the input keeps its default after XmlSerializer fills the object.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Xml;
using System.Xml.XPath;

namespace ZALRARIA
{
    public class Device
    {
        private string m_Name = "";
        [System.Xml.Serialization.XmlAttribute("Name")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        
        private string m_Description = "";
        [System.Xml.Serialization.XmlAttribute("Description")]
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        
        private string m_Version = "";
        [System.Xml.Serialization.XmlAttribute("Version")]
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        private string m_Firmware = "";
        [System.Xml.Serialization.XmlAttribute("Firmware")]
        public string Firmware
        {
            get { return m_Firmware; }
            set { m_Firmware = value; }
        }

        /// <summary>
        /// With no XmlArray wrapper, XmlSerializer writes each IAMode as its own repeated IAModes
        /// element directly under the device element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("IAModes")]
        public List<IAMode> IAModes;

        private string m_ImageSrc = "";
        [System.Xml.Serialization.XmlElement("ImageSrc")]
        public string ImageSrc
        {
            get { return m_ImageSrc; }
            set { m_ImageSrc = value; }
        }
        
        private string m_ManualSrc = "";
        [System.Xml.Serialization.XmlElement("ManualSrc")]
        public string ManualSrc
        {
            get { return m_ManualSrc; }
            set { m_ManualSrc = value; }
        }
        
        private string m_HelpLink = "";
        [System.Xml.Serialization.XmlElement("HelpLink")]
        public string HelpLink
        {
            get { return m_HelpLink; }
            set { m_HelpLink = value; }
        }

        /// <summary>
        /// Sets Firmware to 1.1 and the image, manual and help references to None; Name,
        /// Description and Version stay empty strings from their initializers.
        /// </summary>
        public Device()
        {
            IAModes = new List<IAMode>();

            Firmware = "1.1";
            HelpLink = "None";
            ImageSrc = "None";
            ManualSrc = "None";
        }
    }
}
