namespace ZALRARIA
{
    /// <summary>
    /// Settings of a COM port. It is written into the device map with its device.
    /// </summary>
    public class IASerialCommCfg
    {
        private string m_Name = "";
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// 9600 is the rate the modules are set to, and the one a port is opened at unless set.
        /// </summary>
        private int m_Baud = 9600;
        public int Baud
        {
            get { return m_Baud; }
            set { m_Baud = value; }
        }
    }
}
