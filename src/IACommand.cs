/*
 * Holds one command of a mode: its name, description, format and expected response strings, plus a
 * 64-bit mask. With no XML attributes, XmlSerializer maps each property to a child element of the
 * same name.
 */
namespace ZALRARIA
{
    public class IACommand
    {
        private string m_Name;
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        
        private string m_Description;
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        
        private string m_Format;
        public string Format
        {
            get { return m_Format; }
            set { m_Format = value; }
        }

        private string m_Response;
        public string Response
        {
            get { return m_Response; }
            set { m_Response = value; }
        }

        private ulong m_Mask;
        public ulong Mask
        {
            get { return m_Mask; }
            set { m_Mask = value; }
        }
        
        /// <summary>
        /// Mask starts with all 64 bits set, while the four strings start null.
        /// </summary>
        public IACommand()
        {
            m_Mask = ulong.MaxValue;
        }
    }
}
