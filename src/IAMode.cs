/*
 * Describes one operating mode of a device for XML serialization. Its channel counts per kind,
 * analog bit widths, raw and real value ranges, name and Mod string are attributes, and its
 * IACommands are child elements. A Device holds a list of these. The parameterless constructor
 * creates the empty command list and sets the name and Mod, so input that omits them keeps default
 * and 00.
 */
using System.Collections.Generic;

namespace ZALRARIA
{
    public class IAMode
    {
        /// <summary>
        /// The channel counts and bit widths have no initializers, so each stays 0 until the input
        /// sets it.
        /// </summary>
        private int m_DIChannelCount;
        private int m_DOChannelCount;
        private int m_AIChannelCount;
        private int m_AOChannelCount;
        private int m_CNChannelCount;
        private int m_AIBits;
        private int m_AOBits;
        private float m_rawRangeMin;
        private float m_realRangeMin;

        /// <summary>
        /// Written as one IACommands element per command with no wrapper; the list already exists
        /// before deserialization adds items to it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("IACommands")]
        public List<IACommand> IACommands;

        private string m_Name = "default";
        [System.Xml.Serialization.XmlAttribute("Name")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Mod is kept as text, so a value such as 00 keeps its leading zero.
        /// </summary>
        private string m_Mod = "00";
        [System.Xml.Serialization.XmlAttribute("Mod")]
        public string Mod
        {
            get { return m_Mod; }
            set { m_Mod = value; }
        }

        [System.Xml.Serialization.XmlAttribute("DIChannelCount")]
        public int DIChannelCount
        {
            get { return m_DIChannelCount; }
            set { m_DIChannelCount = value; }
        }

        [System.Xml.Serialization.XmlAttribute("DOChannelCount")]
        public int DOChannelCount
        {
            get { return m_DOChannelCount; }
            set { m_DOChannelCount = value; }
        }

        [System.Xml.Serialization.XmlAttribute("AIChannelCount")]
        public int AIChannelCount
        {
            get { return m_AIChannelCount; }
            set { m_AIChannelCount = value; }
        }

        [System.Xml.Serialization.XmlAttribute("AOChannelCount")]
        public int AOChannelCount
        {
            get { return m_AOChannelCount; }
            set { m_AOChannelCount = value; }
        }

        [System.Xml.Serialization.XmlAttribute("CNChannelCount")]
        public int CNChannelCount
        {
            get { return m_CNChannelCount; }
            set { m_CNChannelCount = value; }
        }

        [System.Xml.Serialization.XmlAttribute("AIBits")]
        public int AIBits
        {
            get { return m_AIBits; }
            set { m_AIBits = value; }
        }

        [System.Xml.Serialization.XmlAttribute("AOBits")]
        public int AOBits
        {
            get { return m_AOBits; }
            set { m_AOBits = value; }
        }

        /// <summary>
        /// Only the maximums have initializers and the minimums are plain fields, so the raw range
        /// defaults to 0 through 255 and the real range to 0 through 5.0.
        /// </summary>
        private float m_rawRangeMax = 255.0f;
        [System.Xml.Serialization.XmlAttribute("RawRangeMin")]
        public float RawRangeMin
        {
            get { return m_rawRangeMin; }
            set { m_rawRangeMin = value; }
        }

        [System.Xml.Serialization.XmlAttribute("RawRangeMax")]
        public float RawRangeMax
        {
            get { return m_rawRangeMax; }
            set { m_rawRangeMax = value; }
        }

        private float m_realRangeMax = 5.0f;
        [System.Xml.Serialization.XmlAttribute("RealRangeMin")]
        public float RealRangeMin
        {
            get { return m_realRangeMin; }
            set { m_realRangeMin = value; }
        }

        [System.Xml.Serialization.XmlAttribute("RealRangeMax")]
        public float RealRangeMax
        {
            get { return m_realRangeMax; }
            set { m_realRangeMax = value; }
        }

        /// <summary>
        /// Repeats the Name and Mod initializers, then gives each instance its own empty command
        /// list.
        /// </summary>
        public IAMode()
        {
            IACommands = new List<IACommand>();

            Name = "default";
            Mod = "00";
        }
    }
}
