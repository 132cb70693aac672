// Part of the device simulator, the stand-in for the hardware I/O modules (see Simulator.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using ZALRARIA;

namespace DeviceSimulator
{
    /// <summary>
    /// One simulated module: a model of the device dictionary at a bus address, with its own
    /// inputs, outputs, analog values and registers. It answers the requests of its model in the
    /// reply layout of its dictionary entry, and register reads and writes; anything else, and
    /// any request for another address, gets no answer.
    /// </summary>
    public class SimulatedModule
    {
        private Device m_Model;
        private IAMode m_Mode;

        private string m_Place;
        /// <summary>
        /// "tcp" for the Ethernet unit, or the COM port name.
        /// </summary>
        public string Place
        {
            get { return m_Place; }
        }

        private int m_Address;
        public int Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        public string ModelName
        {
            get { return m_Model.Name; }
        }

        private ulong m_DigitalInputs;
        public ulong DigitalInputs
        {
            get { return m_DigitalInputs; }
            set { m_DigitalInputs = value; }
        }

        private ulong m_DigitalOutputs;
        public ulong DigitalOutputs
        {
            get { return m_DigitalOutputs; }
            set { m_DigitalOutputs = value; }
        }

        private int[] m_AnalogInputs;
        public int[] AnalogInputs
        {
            get { return m_AnalogInputs; }
        }

        private int[] m_AnalogOutputs;
        public int[] AnalogOutputs
        {
            get { return m_AnalogOutputs; }
        }

        /// <summary>
        /// Register values by register name. Register 7 is the bus address.
        /// </summary>
        private Dictionary<string, int> m_Registers = new Dictionary<string, int>();
        public Dictionary<string, int> Registers
        {
            get { return m_Registers; }
        }

        public SimulatedModule(string place, int address, Device model)
        {
            m_Place = place;
            m_Address = address;
            m_Model = model;
            m_Mode = model.IAModes[0];
            m_AnalogInputs = new int[m_Mode.AIChannelCount];
            m_AnalogOutputs = new int[m_Mode.AOChannelCount];
            // 9600 baud, half-duplex: the setting the library writes while it changes an address.
            m_Registers["5"] = 0x82;
        }

        /// <summary>
        /// Answers one request (without its CR), or returns null where the module stays silent.
        /// </summary>
        public string Answer(string request)
        {
            lock (this)
            {
                foreach (IACommand command in m_Mode.IACommands)
                {
                    Dictionary<char, string> fields = Match(command.Format, request);
                    if (fields != null)
                    {
                        try
                        {
                            Perform(command.Name, fields);
                            return Fill(command.Response, fields);
                        }
                        catch (IndexOutOfRangeException)
                        {
                            // A channel the module does not have: no answer.
                            return null;
                        }
                    }
                }
                return AnswerRegister(request);
            }
        }

        /// <summary>
        /// Matches a request against a command format, run by run: "aa" is this module's address,
        /// runs of d and b are hex fields, n is the channel number, and anything else is literal.
        /// Returns the fields by letter, or null when the request does not fit.
        /// </summary>
        private Dictionary<char, string> Match(string format, string request)
        {
            Dictionary<char, string> fields = new Dictionary<char, string>();
            int r = 0;
            int f = 0;
            while (f < format.Length)
            {
                char letter = format[f];
                int width = RunWidth(format, f);
                int taken = width;
                if (letter == 'n')
                {
                    // The channel takes what the fixed-width rest of the format leaves.
                    taken = request.Length - r - (format.Length - f - width);
                }
                if (taken < 1 || r + taken > request.Length)
                {
                    return null;
                }
                string part = request.Substring(r, taken);
                int number;
                if ((letter == 'a' || letter == 'A') && width == 2)
                {
                    if (!TryHex(part, out number) || number != m_Address)
                        return null;
                }
                else if (letter == 'd' || letter == 'b')
                {
                    if (!TryHex(part, out number))
                        return null;
                    fields[letter] = part;
                }
                else if (letter == 'n')
                {
                    if (!int.TryParse(part, NumberStyles.None, CultureInfo.InvariantCulture, out number))
                        return null;
                    fields[letter] = part;
                }
                else if (part != format.Substring(f, width))
                {
                    return null;
                }
                r += taken;
                f += width;
            }
            return r == request.Length ? fields : null;
        }

        /// <summary>
        /// Changes the module's state as the command asks.
        /// </summary>
        private void Perform(string commandName, Dictionary<char, string> fields)
        {
            switch (commandName)
            {
                case "DO":
                    m_DigitalOutputs = ulong.Parse(fields['d'], NumberStyles.HexNumber);
                    break;
                case "DS":
                    m_DigitalOutputs |= 1UL << int.Parse(fields['b'], NumberStyles.HexNumber);
                    break;
                case "DC":
                    m_DigitalOutputs &= ~(1UL << int.Parse(fields['b'], NumberStyles.HexNumber));
                    break;
                case "AO":
                    m_AnalogOutputs[Channel(fields)] = int.Parse(fields['d'], NumberStyles.HexNumber);
                    break;
            }
        }

        /// <summary>
        /// Fills a reply layout run by run: N the model number, v the version, d the inputs, r and
        /// o the outputs, V and W the analog input and output of the channel, n and b echoed from
        /// the request, anything else literal.
        /// </summary>
        private string Fill(string layout, Dictionary<char, string> fields)
        {
            string reply = "";
            int i = 0;
            while (i < layout.Length)
            {
                char letter = layout[i];
                int width = RunWidth(layout, i);
                switch (letter)
                {
                    case 'N':
                        reply += Fit(m_Model.Name.Substring(m_Model.Name.IndexOf('_') + 1), width);
                        break;
                    case 'v':
                        reply += Fit(m_Model.Version + m_Model.Firmware, width);
                        break;
                    case 'd':
                        reply += Hex(m_DigitalInputs, width);
                        break;
                    case 'r':
                    case 'o':
                        reply += Hex(m_DigitalOutputs, width);
                        break;
                    case 'V':
                        reply += Hex((ulong)m_AnalogInputs[Channel(fields)], width);
                        break;
                    case 'W':
                        reply += Hex((ulong)m_AnalogOutputs[Channel(fields)], width);
                        break;
                    case 'n':
                    case 'b':
                        reply += fields[letter];
                        break;
                    default:
                        reply += layout.Substring(i, width);
                        break;
                }
                i += width;
            }
            return reply;
        }

        /// <summary>
        /// Register requests: "?AAr" reads register r as "_gg"; "!AAr" followed by hex writes it
        /// and echoes the value. Writing register 7 moves the module to that bus address.
        /// </summary>
        private string AnswerRegister(string request)
        {
            int address;
            int value;
            if (request.Length < 4 || !TryHex(request.Substring(1, 2), out address) || address != m_Address)
            {
                return null;
            }
            string register = request.Substring(3, 1);
            string data = request.Substring(4);
            if (request[0] == '?' && data == "")
            {
                m_Registers.TryGetValue(register, out value);
                if (register == "7")
                    value = m_Address;
                return "_" + value.ToString("X2");
            }
            if (request[0] == '!' && TryHex(data, out value))
            {
                m_Registers[register] = value;
                if (register == "7")
                    m_Address = value;
                return "_" + data;
            }
            return null;
        }

        /// <summary>
        /// The channel number the request names.
        /// </summary>
        private static int Channel(Dictionary<char, string> fields)
        {
            return int.Parse(fields['n'], CultureInfo.InvariantCulture);
        }

        private static int RunWidth(string text, int start)
        {
            int width = 1;
            while (start + width < text.Length && text[start + width] == text[start])
                width++;
            return width;
        }

        private static bool TryHex(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// The value in hex, as many low-order digits as the field is wide.
        /// </summary>
        private static string Hex(ulong value, int width)
        {
            string hex = value.ToString("X" + width);
            return hex.Substring(hex.Length - width);
        }

        private static string Fit(string text, int width)
        {
            return text.PadRight(width).Substring(0, width);
        }
    }
}
