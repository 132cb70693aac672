/*
 * Builds and saves a catalogue of device definitions. IADeviceDictionary holds a version string
 * and a flat list of Device entries. Each entry built here carries one IAMode with five channel
 * counts and an ordered list of IACommand request and reply templates. A new instance starts with
 * an empty list, ready to be filled by deserialisation or by CreateDefaultFile. CreateDefaultFile
 * calls InitDefaultDevices to rebuild the 43-entry built-in table, assigns it over the instance's
 * current list and passes the whole object to XmlSerializerHelper to write to the given path.
 * IADictionaryVersion is not assigned in this class, so the saved file carries whatever value the
 * caller stored.
 */
using System;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using System.Management;

namespace ZALRARIA
{
    /// <summary>
    /// Root object of the dictionary file, holding only the two serialised fields. Nothing here
    /// checks names, versions or channel counts against the command templates. Whatever the device
    /// list holds, including entries that share a Name, is written out as it stands.
    /// </summary>
    public class IADeviceDictionary
    {
        /// <summary>
        /// Maps to an IADictionaryVersion element. Neither the constructor nor CreateDefaultFile
        /// assigns it, so it stays null unless a caller sets it first. Under XmlSerializer a null
        /// string with a plain XmlElement attribute is left out of the output instead of being
        /// written as an empty element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("IADictionaryVersion")]
        public string IADictionaryVersion;

        /// <summary>
        /// The XmlElement attribute sits directly on a List and no XmlArray is used. XmlSerializer
        /// therefore writes each Device as its own IADevice element straight under the root, with
        /// no wrapping element. On reading, it collects every IADevice element back into this list
        /// in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElement("IADevice")]
        public List<Device> IADictionaryDevices;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild this type from a file.
        /// Creating the list here lets callers add devices at once without a null check. When
        /// deserialising into a non-null List field, XmlSerializer adds the IADevice items to this
        /// existing instance.
        /// </summary>
        public IADeviceDictionary()
        {
            IADictionaryDevices = new List<Device>();
        }

        /// <summary>
        /// Builds the built-in table from newly created objects on each call, so two results never
        /// share a Device, IAMode or IACommand. Every block follows the same order: create the
        /// Device and set Name, Description and Version; create one IAMode and set its five channel
        /// counts; create the IACommand entries and add them in sequence; attach the mode; append
        /// the device. No sorting, filtering or de-duplication happens afterwards.
        /// </summary>
        private List<Device> InitDefaultDevices()
        {
            // Entries are only appended, never reordered or removed. A device's index in the
            // result is its position among the blocks below: IA_3116 is at 0 and the second
            // IA_2112 entry is at 42.
            List<Device> list = new List<Device>();

            // Initial Definition of IA_3116
            Device device1 = new Device();
            // Name, Description and Version are plain strings passed through to the file
            // unchanged. This entry's Version is E, while most entries use U. The only other
            // values in the table are 2 (IA_3134, IA_3123) and P (IA_2216). IA_2112 occurs twice,
            // once with U and once with E.
            device1.Name = "IA_3116";
            device1.Description = "TCP/IP Relay Controller and Remote Digital Status monitor";
            device1.Version = "E";

            // Each device in this table gets exactly one IAMode, attached to Device.IAModes after
            // its commands are filled in. The code calls Add on mode1.IACommands and
            // device1.IAModes right after construction. The IAMode and Device constructors must
            // therefore create those lists; a null list would throw NullReferenceException on the
            // first Add.
            IAMode mode1 = new IAMode();
            // The channel counts track the width of the data fields in the templates below.
            // Throughout the table a field is two characters wide for eight or fewer channels and
            // one character per four channels above that. Here 16 / 4 = 4 gives dddd in the DO
            // request and dddd plus rrrr in the DIO reply. Elsewhere 24 channels give six
            // characters, 32 give eight, 48 give twelve and 64 give sixteen.
            mode1.DIChannelCount = 16;
            mode1.DOChannelCount = 16;
            mode1.AIChannelCount = 0;
            mode1.AOChannelCount = 0;
            // AI, AO and CN are set to 0 explicitly, so every block states all five counts instead
            // of relying on IAMode's initial values. Only IA_3340, IA_2540 and IA_3741 have a
            // nonzero AI count, only IA_2142 has a nonzero AO count, and no entry sets CN above 0.
            mode1.CNChannelCount = 0;

            // Each IACommand pairs a short Name with a Format template for the request and a
            // Response template for the reply. In every entry of this table, Formats starting with
            // ? belong to read commands and Formats starting with ! belong to write, set and clear
            // commands. The letters aa always follow that first character.
            IACommand cmd1_0 = new IACommand();
            cmd1_0.Name = "NM";
            cmd1_0.Description = "Read device name";
            // The NM and VER entries (?aa0 with reply _NNNN, ?aa1 with reply _vvvv) are identical
            // in all 43 devices. They always occupy the first two positions of the command list,
            // ahead of any channel-dependent command.
            cmd1_0.Format = "?aa0";
            cmd1_0.Response = "_NNNN";
            mode1.IACommands.Add(cmd1_0);

            IACommand cmd1_1 = new IACommand();
            cmd1_1.Name = "VER";
            cmd1_1.Description = "Read device version";
            cmd1_1.Format = "?aa1";
            cmd1_1.Response = "_vvvv";
            mode1.IACommands.Add(cmd1_1);

            IACommand cmd1_2 = new IACommand();
            // DIO and the DI entry after it use the same ?aa2 request and the same reply template,
            // so two names describe one exchange. Boards with inputs keep this DIO/DI pairing,
            // while output-only boards pair DIO with RDO instead. Only the Name and Description
            // separate the two entries.
            cmd1_2.Name = "DIO";
            cmd1_2.Description = "Read device digital inputs";
            cmd1_2.Format = "?aa2";
            // The reply holds a four-character d field and then a four-character r field, one per
            // group of 16 channels. IA_3116 and IA_1622 use r for the second half. Most other
            // boards with both inputs and outputs use o there.
            cmd1_2.Response = "_ddddrrrr";
            mode1.IACommands.Add(cmd1_2);

            IACommand cmd1_3 = new IACommand();
            cmd1_3.Name = "DI";
            cmd1_3.Description = "Read device digital inputs";
            cmd1_3.Format = "?aa2";
            cmd1_3.Response = "_ddddrrrr";
            mode1.IACommands.Add(cmd1_3);

            IACommand cmd1_4 = new IACommand();
            cmd1_4.Name = "DO";
            cmd1_4.Description = "Write device digital outputs/Set relays state";
            // The DO request appends one data field after !aa2, sized by the output count (four
            // characters for 16 outputs). The expected reply repeats a field of the same width.
            // The digit 2 is the same one used by the ?aa2 read, with the leading ! marking the
            // write.
            cmd1_4.Format = "!aa2dddd";
            cmd1_4.Response = "_oooo";
            mode1.IACommands.Add(cmd1_4);

            IACommand cmd1_5 = new IACommand();
            cmd1_5.Name = "DS";
            cmd1_5.Description = "Set device digital bit(channel)";
            // DS and DC differ only in the digit after aa (3 or 4) and the letter in the reply (S
            // or C). Both take a two-character bb field whatever the channel count, so unlike DO
            // their templates never change between devices. Their replies start with | rather than
            // the _ used by the read and DO replies.
            cmd1_5.Format = "!aa3bb";
            cmd1_5.Response = "|Sbb";
            mode1.IACommands.Add(cmd1_5);

            IACommand cmd1_6 = new IACommand();
            cmd1_6.Name = "DC";
            cmd1_6.Description = "Clear device digital bit(channel)";
            cmd1_6.Format = "!aa4bb";
            cmd1_6.Response = "|Cbb";
            mode1.IACommands.Add(cmd1_6);

            // The mode is attached only after all seven commands are in place, so each block is
            // complete before it joins the device. Every device's command list here ends with DS
            // followed by DC.
            device1.IAModes.Add(mode1);

            // Every later block repeats this shape. Only the counts, the command mix and the field
            // widths change, so a block with the same channel layout is the closest template for a
            // further device.
            list.Add(device1);

            // Initial Definition of IA_1622
            Device device2 = new Device();
            // A two-input, two-relay board. Its Description and channel counts are identical to
            // IA_3721 further down. IA_3721 uses o where this entry's DIO and DI replies use r.
            device2.Name = "IA_1622";
            device2.Description = "2 Relays, 2 Digital Inputs, USB Handy Enclosed Controlled Module";
            device2.Version = "U";

            IAMode mode2 = new IAMode();
            // Two channels fall below the eight-channel threshold, so the fields stay at the
            // two-character minimum instead of shrinking to one. The DO request is !aa2dd and its
            // reply _oo, the same as for the eight-channel boards.
            mode2.DIChannelCount = 2;
            mode2.DOChannelCount = 2;
            mode2.AIChannelCount = 0;
            mode2.AOChannelCount = 0;
            mode2.CNChannelCount = 0;

            IACommand cmd2_0 = new IACommand();
            cmd2_0.Name = "NM";
            cmd2_0.Description = "Read device name";
            cmd2_0.Format = "?aa0";
            cmd2_0.Response = "_NNNN";
            mode2.IACommands.Add(cmd2_0);

            IACommand cmd2_1 = new IACommand();
            cmd2_1.Name = "VER";
            cmd2_1.Description = "Read device version";
            cmd2_1.Format = "?aa1";
            cmd2_1.Response = "_vvvv";
            mode2.IACommands.Add(cmd2_1);

            IACommand cmd2_2 = new IACommand();
            cmd2_2.Name = "DIO";
            cmd2_2.Description = "Read device digital inputs";
            cmd2_2.Format = "?aa2";
            cmd2_2.Response = "_ddrr";
            mode2.IACommands.Add(cmd2_2);

            IACommand cmd2_3 = new IACommand();
            cmd2_3.Name = "DI";
            cmd2_3.Description = "Read device digital inputs";
            cmd2_3.Format = "?aa2";
            cmd2_3.Response = "_ddrr";
            mode2.IACommands.Add(cmd2_3);

            IACommand cmd2_4 = new IACommand();
            cmd2_4.Name = "DO";
            cmd2_4.Description = "Write device digital outputs/Set relays state";
            cmd2_4.Format = "!aa2dd";
            cmd2_4.Response = "_oo";
            mode2.IACommands.Add(cmd2_4);

            IACommand cmd2_5 = new IACommand();
            cmd2_5.Name = "DS";
            cmd2_5.Description = "Set device digital bit(channel)";
            cmd2_5.Format = "!aa3bb";
            cmd2_5.Response = "|Sbb";
            mode2.IACommands.Add(cmd2_5);

            IACommand cmd2_6 = new IACommand();
            cmd2_6.Name = "DC";
            cmd2_6.Description = "Clear device digital bit(channel)";
            cmd2_6.Format = "!aa4bb";
            cmd2_6.Response = "|Cbb";
            mode2.IACommands.Add(cmd2_6);

            device2.IAModes.Add(mode2);

            list.Add(device2);

            // Initial Definition of IA_2122
            Device device3 = new Device();
            // Same two-in, two-out layout as IA_1622. The DIO and DI replies here are _ddoo rather
            // than _ddrr, and the DO template !aa2dd with reply _oo is unchanged.
            device3.Name = "IA_2122";
            device3.Description = "2-ch Power Relay, 2-ch Isolated Digital Input, USB Relay Controller Board";
            device3.Version = "U";

            IAMode mode3 = new IAMode();
            mode3.DIChannelCount = 2;
            mode3.DOChannelCount = 2;
            mode3.AIChannelCount = 0;
            mode3.AOChannelCount = 0;
            mode3.CNChannelCount = 0;

            IACommand cmd3_0 = new IACommand();
            cmd3_0.Name = "NM";
            cmd3_0.Description = "Read device name";
            cmd3_0.Format = "?aa0";
            cmd3_0.Response = "_NNNN";
            mode3.IACommands.Add(cmd3_0);

            IACommand cmd3_1 = new IACommand();
            cmd3_1.Name = "VER";
            cmd3_1.Description = "Read device version";
            cmd3_1.Format = "?aa1";
            cmd3_1.Response = "_vvvv";
            mode3.IACommands.Add(cmd3_1);

            IACommand cmd3_2 = new IACommand();
            cmd3_2.Name = "DIO";
            cmd3_2.Description = "Read device digital inputs";
            cmd3_2.Format = "?aa2";
            cmd3_2.Response = "_ddoo";
            mode3.IACommands.Add(cmd3_2);

            IACommand cmd3_3 = new IACommand();
            cmd3_3.Name = "DI";
            cmd3_3.Description = "Read device digital inputs";
            cmd3_3.Format = "?aa2";
            cmd3_3.Response = "_ddoo";
            mode3.IACommands.Add(cmd3_3);

            IACommand cmd3_4 = new IACommand();
            cmd3_4.Name = "DO";
            cmd3_4.Description = "Write device digital outputs/Set relays state";
            cmd3_4.Format = "!aa2dd";
            cmd3_4.Response = "_oo";
            mode3.IACommands.Add(cmd3_4);

            IACommand cmd3_5 = new IACommand();
            cmd3_5.Name = "DS";
            cmd3_5.Description = "Set device digital bit(channel)";
            cmd3_5.Format = "!aa3bb";
            cmd3_5.Response = "|Sbb";
            mode3.IACommands.Add(cmd3_5);

            IACommand cmd3_6 = new IACommand();
            cmd3_6.Name = "DC";
            cmd3_6.Description = "Clear device digital bit(channel)";
            cmd3_6.Format = "!aa4bb";
            cmd3_6.Response = "|Cbb";
            mode3.IACommands.Add(cmd3_6);

            device3.IAModes.Add(mode3);

            list.Add(device3);

            // Initial Definition of IA_3302
            Device device4 = new Device();
            // Four inputs and two outputs both fall within the eight-channel limit. Both halves of
            // the _ddoo reply stay two characters wide even though the counts differ, and DO stays
            // at !aa2dd.
            device4.Name = "IA_3302";
            device4.Description = "2-ch Relay, 4-ch Digital Input, RS-232";
            device4.Version = "U";

            IAMode mode4 = new IAMode();
            mode4.DIChannelCount = 4;
            mode4.DOChannelCount = 2;
            mode4.AIChannelCount = 0;
            mode4.AOChannelCount = 0;
            mode4.CNChannelCount = 0;

            IACommand cmd4_0 = new IACommand();
            cmd4_0.Name = "NM";
            cmd4_0.Description = "Read device name";
            cmd4_0.Format = "?aa0";
            cmd4_0.Response = "_NNNN";
            mode4.IACommands.Add(cmd4_0);

            IACommand cmd4_1 = new IACommand();
            cmd4_1.Name = "VER";
            cmd4_1.Description = "Read device version";
            cmd4_1.Format = "?aa1";
            cmd4_1.Response = "_vvvv";
            mode4.IACommands.Add(cmd4_1);

            IACommand cmd4_2 = new IACommand();
            cmd4_2.Name = "DIO";
            cmd4_2.Description = "Read device digital inputs";
            cmd4_2.Format = "?aa2";
            cmd4_2.Response = "_ddoo";
            mode4.IACommands.Add(cmd4_2);

            IACommand cmd4_3 = new IACommand();
            cmd4_3.Name = "DI";
            cmd4_3.Description = "Read device digital inputs";
            cmd4_3.Format = "?aa2";
            cmd4_3.Response = "_ddoo";
            mode4.IACommands.Add(cmd4_3);

            IACommand cmd4_4 = new IACommand();
            cmd4_4.Name = "DO";
            cmd4_4.Description = "Write device digital outputs/Set relays state";
            cmd4_4.Format = "!aa2dd";
            cmd4_4.Response = "_oo";
            mode4.IACommands.Add(cmd4_4);

            IACommand cmd4_5 = new IACommand();
            cmd4_5.Name = "DS";
            cmd4_5.Description = "Set device digital bit(channel)";
            cmd4_5.Format = "!aa3bb";
            cmd4_5.Response = "|Sbb";
            mode4.IACommands.Add(cmd4_5);

            IACommand cmd4_6 = new IACommand();
            cmd4_6.Name = "DC";
            cmd4_6.Description = "Clear device digital bit(channel)";
            cmd4_6.Format = "!aa4bb";
            cmd4_6.Response = "|Cbb";
            mode4.IACommands.Add(cmd4_6);

            device4.IAModes.Add(mode4);

            list.Add(device4);

            // Initial Definition of IA_3304
            Device device5 = new Device();
            // Four in and four out give the same two-character templates as the smaller boards.
            // The DIO Description here says inputs and outputs, while earlier entries with the
            // same template say inputs only. Description is only carried to the file and does not
            // affect any logic in this class.
            device5.Name = "IA_3304";
            device5.Description = "4-ch Relay, 4-ch Opto-Isolated Digital Inputs, Industrial USB Relay Module";
            device5.Version = "U";

            IAMode mode5 = new IAMode();
            mode5.DIChannelCount = 4;
            mode5.DOChannelCount = 4;
            mode5.AIChannelCount = 0;
            mode5.AOChannelCount = 0;
            mode5.CNChannelCount = 0;

            IACommand cmd5_0 = new IACommand();
            cmd5_0.Name = "NM";
            cmd5_0.Description = "Read device name";
            cmd5_0.Format = "?aa0";
            cmd5_0.Response = "_NNNN";
            mode5.IACommands.Add(cmd5_0);

            IACommand cmd5_1 = new IACommand();
            cmd5_1.Name = "VER";
            cmd5_1.Description = "Read device version";
            cmd5_1.Format = "?aa1";
            cmd5_1.Response = "_vvvv";
            mode5.IACommands.Add(cmd5_1);

            IACommand cmd5_2 = new IACommand();
            cmd5_2.Name = "DIO";
            cmd5_2.Description = "Read device digital inputs and outputs";
            cmd5_2.Format = "?aa2";
            cmd5_2.Response = "_ddoo";
            mode5.IACommands.Add(cmd5_2);

            IACommand cmd5_3 = new IACommand();
            cmd5_3.Name = "DI";
            cmd5_3.Description = "Read device digital inputs";
            cmd5_3.Format = "?aa2";
            cmd5_3.Response = "_ddoo";
            mode5.IACommands.Add(cmd5_3);

            IACommand cmd5_4 = new IACommand();
            cmd5_4.Name = "DO";
            cmd5_4.Description = "Write device digital outputs/Set relays state";
            cmd5_4.Format = "!aa2dd";
            cmd5_4.Response = "_oo";
            mode5.IACommands.Add(cmd5_4);

            IACommand cmd5_5 = new IACommand();
            cmd5_5.Name = "DS";
            cmd5_5.Description = "Set device digital bit(channel)";
            cmd5_5.Format = "!aa3bb";
            cmd5_5.Response = "|Sbb";
            mode5.IACommands.Add(cmd5_5);

            IACommand cmd5_6 = new IACommand();
            cmd5_6.Name = "DC";
            cmd5_6.Description = "Clear device digital bit(channel)";
            cmd5_6.Format = "!aa4bb";
            cmd5_6.Response = "|Cbb";
            mode5.IACommands.Add(cmd5_6);

            device5.IAModes.Add(mode5);

            list.Add(device5);

            // Initial Definition of IA_2114
            Device device6 = new Device();
            // Eight channels per direction is the largest count still written with two-character
            // fields: 8 / 4 = 2. The _ddoo reply and the !aa2dd request are therefore the same as
            // for the two-channel boards.
            device6.Name = "IA_2114";
            device6.Description = "8-ch Independent SPDT / SPST Relays, 8-ch Isolated Digital Input, COM";
            device6.Version = "U";

            IAMode mode6 = new IAMode();
            mode6.DIChannelCount = 8;
            mode6.DOChannelCount = 8;
            mode6.AIChannelCount = 0;
            mode6.AOChannelCount = 0;
            mode6.CNChannelCount = 0;

            IACommand cmd6_0 = new IACommand();
            cmd6_0.Name = "NM";
            cmd6_0.Description = "Read device name";
            cmd6_0.Format = "?aa0";
            cmd6_0.Response = "_NNNN";
            mode6.IACommands.Add(cmd6_0);

            IACommand cmd6_1 = new IACommand();
            cmd6_1.Name = "VER";
            cmd6_1.Description = "Read device version";
            cmd6_1.Format = "?aa1";
            cmd6_1.Response = "_vvvv";
            mode6.IACommands.Add(cmd6_1);

            IACommand cmd6_2 = new IACommand();
            cmd6_2.Name = "DIO";
            cmd6_2.Description = "Read device digital inputs and outputs";
            cmd6_2.Format = "?aa2";
            cmd6_2.Response = "_ddoo";
            mode6.IACommands.Add(cmd6_2);

            IACommand cmd6_3 = new IACommand();
            cmd6_3.Name = "DI";
            cmd6_3.Description = "Read device digital inputs";
            cmd6_3.Format = "?aa2";
            cmd6_3.Response = "_ddoo";
            mode6.IACommands.Add(cmd6_3);

            IACommand cmd6_4 = new IACommand();
            cmd6_4.Name = "DO";
            cmd6_4.Description = "Write device digital outputs/Set relays state";
            cmd6_4.Format = "!aa2dd";
            cmd6_4.Response = "_oo";
            mode6.IACommands.Add(cmd6_4);

            IACommand cmd6_5 = new IACommand();
            cmd6_5.Name = "DS";
            cmd6_5.Description = "Set device digital bit(channel)";
            cmd6_5.Format = "!aa3bb";
            cmd6_5.Response = "|Sbb";
            mode6.IACommands.Add(cmd6_5);

            IACommand cmd6_6 = new IACommand();
            cmd6_6.Name = "DC";
            cmd6_6.Description = "Clear device digital bit(channel)";
            cmd6_6.Format = "!aa4bb";
            cmd6_6.Response = "|Cbb";
            mode6.IACommands.Add(cmd6_6);

            device6.IAModes.Add(mode6);

            list.Add(device6);

            // Initial Definition of IA_2115
            Device device7 = new Device();
            // Same eight-in, eight-out layout and templates as IA_2114. Only Name and Description
            // differ between the two.
            device7.Name = "IA_2115";
            device7.Description = "8-ch Isolated Input, 8-ch 30VDC, 2Amp SPDT Bussed Relay, USB Powered and controlled";
            device7.Version = "U";

            IAMode mode7 = new IAMode();
            mode7.DIChannelCount = 8;
            mode7.DOChannelCount = 8;
            mode7.AIChannelCount = 0;
            mode7.AOChannelCount = 0;
            mode7.CNChannelCount = 0;

            IACommand cmd7_0 = new IACommand();
            cmd7_0.Name = "NM";
            cmd7_0.Description = "Read device name";
            cmd7_0.Format = "?aa0";
            cmd7_0.Response = "_NNNN";
            mode7.IACommands.Add(cmd7_0);

            IACommand cmd7_1 = new IACommand();
            cmd7_1.Name = "VER";
            cmd7_1.Description = "Read device version";
            cmd7_1.Format = "?aa1";
            cmd7_1.Response = "_vvvv";
            mode7.IACommands.Add(cmd7_1);

            IACommand cmd7_2 = new IACommand();
            cmd7_2.Name = "DIO";
            cmd7_2.Description = "Read device digital inputs and outputs";
            cmd7_2.Format = "?aa2";
            cmd7_2.Response = "_ddoo";
            mode7.IACommands.Add(cmd7_2);

            IACommand cmd7_3 = new IACommand();
            cmd7_3.Name = "DI";
            cmd7_3.Description = "Read device digital inputs";
            cmd7_3.Format = "?aa2";
            cmd7_3.Response = "_ddoo";
            mode7.IACommands.Add(cmd7_3);

            IACommand cmd7_4 = new IACommand();
            cmd7_4.Name = "DO";
            cmd7_4.Description = "Write device digital outputs/Set relays state";
            cmd7_4.Format = "!aa2dd";
            cmd7_4.Response = "_oo";
            mode7.IACommands.Add(cmd7_4);

            IACommand cmd7_5 = new IACommand();
            cmd7_5.Name = "DS";
            cmd7_5.Description = "Set device digital bit(channel)";
            cmd7_5.Format = "!aa3bb";
            cmd7_5.Response = "|Sbb";
            mode7.IACommands.Add(cmd7_5);

            IACommand cmd7_6 = new IACommand();
            cmd7_6.Name = "DC";
            cmd7_6.Description = "Clear device digital bit(channel)";
            cmd7_6.Format = "!aa4bb";
            cmd7_6.Response = "|Cbb";
            mode7.IACommands.Add(cmd7_6);

            device7.IAModes.Add(mode7);

            list.Add(device7);

            // Initial Definition of IA_3088
            Device device8 = new Device();
            // The later IA_3135 entry carries the identical Description, channel counts and
            // command list. Only the Name differs, so the two produce the same templates.
            device8.Name = "IA_3088";
            device8.Description = "8-ch Power Relay, 8-ch Digital Input w.Panel, RS-232 / 485";
            device8.Version = "U";

            IAMode mode8 = new IAMode();
            mode8.DIChannelCount = 8;
            mode8.DOChannelCount = 8;
            mode8.AIChannelCount = 0;
            mode8.AOChannelCount = 0;
            mode8.CNChannelCount = 0;

            IACommand cmd8_0 = new IACommand();
            cmd8_0.Name = "NM";
            cmd8_0.Description = "Read device name";
            cmd8_0.Format = "?aa0";
            cmd8_0.Response = "_NNNN";
            mode8.IACommands.Add(cmd8_0);

            IACommand cmd8_1 = new IACommand();
            cmd8_1.Name = "VER";
            cmd8_1.Description = "Read device version";
            cmd8_1.Format = "?aa1";
            cmd8_1.Response = "_vvvv";
            mode8.IACommands.Add(cmd8_1);

            IACommand cmd8_2 = new IACommand();
            cmd8_2.Name = "DIO";
            cmd8_2.Description = "Read device digital inputs and outputs";
            cmd8_2.Format = "?aa2";
            cmd8_2.Response = "_ddoo";
            mode8.IACommands.Add(cmd8_2);

            IACommand cmd8_3 = new IACommand();
            cmd8_3.Name = "DI";
            cmd8_3.Description = "Read device digital inputs";
            cmd8_3.Format = "?aa2";
            cmd8_3.Response = "_ddoo";
            mode8.IACommands.Add(cmd8_3);

            IACommand cmd8_4 = new IACommand();
            cmd8_4.Name = "DO";
            cmd8_4.Description = "Write device digital outputs/Set relays state";
            cmd8_4.Format = "!aa2dd";
            cmd8_4.Response = "_oo";
            mode8.IACommands.Add(cmd8_4);

            IACommand cmd8_5 = new IACommand();
            cmd8_5.Name = "DS";
            cmd8_5.Description = "Set device digital bit(channel)";
            cmd8_5.Format = "!aa3bb";
            cmd8_5.Response = "|Sbb";
            mode8.IACommands.Add(cmd8_5);

            IACommand cmd8_6 = new IACommand();
            cmd8_6.Name = "DC";
            cmd8_6.Description = "Clear device digital bit(channel)";
            cmd8_6.Format = "!aa4bb";
            cmd8_6.Response = "|Cbb";
            mode8.IACommands.Add(cmd8_6);

            device8.IAModes.Add(mode8);

            list.Add(device8);

            // Initial Definition of IA_3118
            Device device9 = new Device();
            // Sixteen channels each way give four characters per field: 16 / 4 = 4. That yields
            // _ddddoooo for DIO and DI, and !aa2dddd with reply _oooo for DO.
            device9.Name = "IA_3118";
            device9.Description = "16-ch Power Relay, 16-ch Digital Inputs, USB or RS-232 Controlled, IA Daisy-Chain series";
            device9.Version = "U";

            IAMode mode9 = new IAMode();
            mode9.DIChannelCount = 16;
            mode9.DOChannelCount = 16;
            mode9.AIChannelCount = 0;
            mode9.AOChannelCount = 0;
            mode9.CNChannelCount = 0;

            IACommand cmd9_0 = new IACommand();
            cmd9_0.Name = "NM";
            cmd9_0.Description = "Read device name";
            cmd9_0.Format = "?aa0";
            cmd9_0.Response = "_NNNN";
            mode9.IACommands.Add(cmd9_0);

            IACommand cmd9_1 = new IACommand();
            cmd9_1.Name = "VER";
            cmd9_1.Description = "Read device version";
            cmd9_1.Format = "?aa1";
            cmd9_1.Response = "_vvvv";
            mode9.IACommands.Add(cmd9_1);

            IACommand cmd9_2 = new IACommand();
            cmd9_2.Name = "DIO";
            cmd9_2.Description = "Read device digital inputs and outputs";
            cmd9_2.Format = "?aa2";
            cmd9_2.Response = "_ddddoooo";
            mode9.IACommands.Add(cmd9_2);

            IACommand cmd9_3 = new IACommand();
            cmd9_3.Name = "DI";
            cmd9_3.Description = "Read device digital inputs";
            cmd9_3.Format = "?aa2";
            cmd9_3.Response = "_ddddoooo";
            mode9.IACommands.Add(cmd9_3);

            IACommand cmd9_4 = new IACommand();
            cmd9_4.Name = "DO";
            cmd9_4.Description = "Write device digital outputs/Set relays state";
            cmd9_4.Format = "!aa2dddd";
            cmd9_4.Response = "_oooo";
            mode9.IACommands.Add(cmd9_4);

            IACommand cmd9_5 = new IACommand();
            cmd9_5.Name = "DS";
            cmd9_5.Description = "Set device digital bit(channel)";
            cmd9_5.Format = "!aa3bb";
            cmd9_5.Response = "|Sbb";
            mode9.IACommands.Add(cmd9_5);

            IACommand cmd9_6 = new IACommand();
            cmd9_6.Name = "DC";
            cmd9_6.Description = "Clear device digital bit(channel)";
            cmd9_6.Format = "!aa4bb";
            cmd9_6.Response = "|Cbb";
            mode9.IACommands.Add(cmd9_6);

            device9.IAModes.Add(mode9);

            list.Add(device9);

            // Initial Definition of IA_3126
            Device device10 = new Device();
            // Same 16-in, 16-out layout and templates as IA_3118. Only Name and Description
            // differ.
            device10.Name = "IA_3126";
            device10.Description = "16-ch Relay, 16-ch Digital Input, RS-232";
            device10.Version = "U";

            IAMode mode10 = new IAMode();
            mode10.DIChannelCount = 16;
            mode10.DOChannelCount = 16;
            mode10.AIChannelCount = 0;
            mode10.AOChannelCount = 0;
            mode10.CNChannelCount = 0;

            IACommand cmd10_0 = new IACommand();
            cmd10_0.Name = "NM";
            cmd10_0.Description = "Read device name";
            cmd10_0.Format = "?aa0";
            cmd10_0.Response = "_NNNN";
            mode10.IACommands.Add(cmd10_0);

            IACommand cmd10_1 = new IACommand();
            cmd10_1.Name = "VER";
            cmd10_1.Description = "Read device version";
            cmd10_1.Format = "?aa1";
            cmd10_1.Response = "_vvvv";
            mode10.IACommands.Add(cmd10_1);

            IACommand cmd10_2 = new IACommand();
            cmd10_2.Name = "DIO";
            cmd10_2.Description = "Read device digital inputs and outputs";
            cmd10_2.Format = "?aa2";
            cmd10_2.Response = "_ddddoooo";
            mode10.IACommands.Add(cmd10_2);

            IACommand cmd10_3 = new IACommand();
            cmd10_3.Name = "DI";
            cmd10_3.Description = "Read device digital inputs";
            cmd10_3.Format = "?aa2";
            cmd10_3.Response = "_ddddoooo";
            mode10.IACommands.Add(cmd10_3);

            IACommand cmd10_4 = new IACommand();
            cmd10_4.Name = "DO";
            cmd10_4.Description = "Write device digital outputs/Set relays state";
            cmd10_4.Format = "!aa2dddd";
            cmd10_4.Response = "_oooo";
            mode10.IACommands.Add(cmd10_4);

            IACommand cmd10_5 = new IACommand();
            cmd10_5.Name = "DS";
            cmd10_5.Description = "Set device digital bit(channel)";
            cmd10_5.Format = "!aa3bb";
            cmd10_5.Response = "|Sbb";
            mode10.IACommands.Add(cmd10_5);

            IACommand cmd10_6 = new IACommand();
            cmd10_6.Name = "DC";
            cmd10_6.Description = "Clear device digital bit(channel)";
            cmd10_6.Format = "!aa4bb";
            cmd10_6.Response = "|Cbb";
            mode10.IACommands.Add(cmd10_6);

            device10.IAModes.Add(mode10);

            list.Add(device10);

            // Initial Definition of IA_3117
            Device device11 = new Device();
            device11.Name = "IA_3117";
            device11.Description = "16-ch input, 16-ch Digital output";
            device11.Version = "U";

            IAMode mode11 = new IAMode();
            // Counts of 24 give six-character fields: 24 / 4 = 6. This shows in the _ddddddoooooo
            // read reply and in !aa2dddddd with reply _oooooo for DO.
            mode11.DIChannelCount = 24;
            mode11.DOChannelCount = 24;
            mode11.AIChannelCount = 0;
            mode11.AOChannelCount = 0;
            mode11.CNChannelCount = 0;

            IACommand cmd11_0 = new IACommand();
            cmd11_0.Name = "NM";
            cmd11_0.Description = "Read device name";
            cmd11_0.Format = "?aa0";
            cmd11_0.Response = "_NNNN";
            mode11.IACommands.Add(cmd11_0);

            IACommand cmd11_1 = new IACommand();
            cmd11_1.Name = "VER";
            cmd11_1.Description = "Read device version";
            cmd11_1.Format = "?aa1";
            cmd11_1.Response = "_vvvv";
            mode11.IACommands.Add(cmd11_1);

            IACommand cmd11_2 = new IACommand();
            cmd11_2.Name = "DIO";
            cmd11_2.Description = "Read device digital inputs and outputs";
            cmd11_2.Format = "?aa2";
            cmd11_2.Response = "_ddddddoooooo";
            mode11.IACommands.Add(cmd11_2);

            IACommand cmd11_3 = new IACommand();
            cmd11_3.Name = "DI";
            cmd11_3.Description = "Read device digital inputs";
            cmd11_3.Format = "?aa2";
            cmd11_3.Response = "_ddddddoooooo";
            mode11.IACommands.Add(cmd11_3);

            IACommand cmd11_4 = new IACommand();
            cmd11_4.Name = "DO";
            cmd11_4.Description = "Write device digital outputs/Set relays state";
            cmd11_4.Format = "!aa2dddddd";
            cmd11_4.Response = "_oooooo";
            mode11.IACommands.Add(cmd11_4);

            IACommand cmd11_5 = new IACommand();
            cmd11_5.Name = "DS";
            cmd11_5.Description = "Set device digital bit(channel)";
            cmd11_5.Format = "!aa3bb";
            cmd11_5.Response = "|Sbb";
            mode11.IACommands.Add(cmd11_5);

            IACommand cmd11_6 = new IACommand();
            cmd11_6.Name = "DC";
            cmd11_6.Description = "Clear device digital bit(channel)";
            cmd11_6.Format = "!aa4bb";
            cmd11_6.Response = "|Cbb";
            mode11.IACommands.Add(cmd11_6);

            device11.IAModes.Add(mode11);

            list.Add(device11);
            // Initial Definition of IA_3127
            Device device12 = new Device();
            // Twenty-four channels each way with six-character fields. The later IA_3124 entry has
            // the same Description, counts and templates.
            device12.Name = "IA_3127";
            device12.Description = "24-ch, 2 Amp Relay, 24-ch Digital Input, USB Relay Controller";
            device12.Version = "U";

            IAMode mode12 = new IAMode();
            mode12.DIChannelCount = 24;
            mode12.DOChannelCount = 24;
            mode12.AIChannelCount = 0;
            mode12.AOChannelCount = 0;
            mode12.CNChannelCount = 0;

            IACommand cmd12_0 = new IACommand();
            cmd12_0.Name = "NM";
            cmd12_0.Description = "Read device name";
            cmd12_0.Format = "?aa0";
            cmd12_0.Response = "_NNNN";
            mode12.IACommands.Add(cmd12_0);

            IACommand cmd12_1 = new IACommand();
            cmd12_1.Name = "VER";
            cmd12_1.Description = "Read device version";
            cmd12_1.Format = "?aa1";
            cmd12_1.Response = "_vvvv";
            mode12.IACommands.Add(cmd12_1);

            IACommand cmd12_2 = new IACommand();
            cmd12_2.Name = "DIO";
            cmd12_2.Description = "Read device digital inputs and outputs";
            cmd12_2.Format = "?aa2";
            cmd12_2.Response = "_ddddddoooooo";
            mode12.IACommands.Add(cmd12_2);

            IACommand cmd12_3 = new IACommand();
            cmd12_3.Name = "DI";
            cmd12_3.Description = "Read device digital inputs";
            cmd12_3.Format = "?aa2";
            cmd12_3.Response = "_ddddddoooooo";
            mode12.IACommands.Add(cmd12_3);

            IACommand cmd12_4 = new IACommand();
            cmd12_4.Name = "DO";
            cmd12_4.Description = "Write device digital outputs/Set relays state";
            cmd12_4.Format = "!aa2dddddd";
            cmd12_4.Response = "_oooooo";
            mode12.IACommands.Add(cmd12_4);

            IACommand cmd12_5 = new IACommand();
            cmd12_5.Name = "DS";
            cmd12_5.Description = "Set device digital bit(channel)";
            cmd12_5.Format = "!aa3bb";
            cmd12_5.Response = "|Sbb";
            mode12.IACommands.Add(cmd12_5);

            IACommand cmd12_6 = new IACommand();
            cmd12_6.Name = "DC";
            cmd12_6.Description = "Clear device digital bit(channel)";
            cmd12_6.Format = "!aa4bb";
            cmd12_6.Response = "|Cbb";
            mode12.IACommands.Add(cmd12_6);

            device12.IAModes.Add(mode12);
            list.Add(device12);

            // Initial Definition of IA_3128
            Device device13 = new Device();
            // Another 24-in, 24-out board with the same six-character templates as IA_3117 and
            // IA_3127.
            device13.Name = "IA_3128";
            device13.Description = "24-ch Relay, 24-ch Isolated Digital Input USB or RS-232 Relay Controller";
            device13.Version = "U";

            IAMode mode13 = new IAMode();
            mode13.DIChannelCount = 24;
            mode13.DOChannelCount = 24;
            mode13.AIChannelCount = 0;
            mode13.AOChannelCount = 0;
            mode13.CNChannelCount = 0;

            IACommand cmd13_0 = new IACommand();
            cmd13_0.Name = "NM";
            cmd13_0.Description = "Read device name";
            cmd13_0.Format = "?aa0";
            cmd13_0.Response = "_NNNN";
            mode13.IACommands.Add(cmd13_0);

            IACommand cmd13_1 = new IACommand();
            cmd13_1.Name = "VER";
            cmd13_1.Description = "Read device version";
            cmd13_1.Format = "?aa1";
            cmd13_1.Response = "_vvvv";
            mode13.IACommands.Add(cmd13_1);

            IACommand cmd13_2 = new IACommand();
            cmd13_2.Name = "DIO";
            cmd13_2.Description = "Read device digital inputs and outputs";
            cmd13_2.Format = "?aa2";
            cmd13_2.Response = "_ddddddoooooo";
            mode13.IACommands.Add(cmd13_2);

            IACommand cmd13_3 = new IACommand();
            cmd13_3.Name = "DI";
            cmd13_3.Description = "Read device digital inputs";
            cmd13_3.Format = "?aa2";
            cmd13_3.Response = "_ddddddoooooo";
            mode13.IACommands.Add(cmd13_3);

            IACommand cmd13_4 = new IACommand();
            cmd13_4.Name = "DO";
            cmd13_4.Description = "Write device digital outputs/Set relays state";
            cmd13_4.Format = "!aa2dddddd";
            cmd13_4.Response = "_oooooo";
            mode13.IACommands.Add(cmd13_4);

            IACommand cmd13_5 = new IACommand();
            cmd13_5.Name = "DS";
            cmd13_5.Description = "Set device digital bit(channel)";
            cmd13_5.Format = "!aa3bb";
            cmd13_5.Response = "|Sbb";
            mode13.IACommands.Add(cmd13_5);

            IACommand cmd13_6 = new IACommand();
            cmd13_6.Name = "DC";
            cmd13_6.Description = "Clear device digital bit(channel)";
            cmd13_6.Format = "!aa4bb";
            cmd13_6.Response = "|Cbb";
            mode13.IACommands.Add(cmd13_6);

            device13.IAModes.Add(mode13);

            list.Add(device13);

            // Initial Definition of IA_2104
            Device device14 = new Device();
            // First output-only board: DIChannelCount is 0, so no template carries a d field for
            // inputs. DIO replies with just the output field (_oo), and the fourth command is RDO
            // rather than DI. Four outputs still get two characters.
            device14.Name = "IA_2104";
            device14.Description = "4-ch, 240VAC, 8Amp, SPDT Relay, USB Relay Controller Board";
            device14.Version = "U";

            IAMode mode14 = new IAMode();
            mode14.DIChannelCount = 0;
            mode14.DOChannelCount = 4;
            mode14.AIChannelCount = 0;
            mode14.AOChannelCount = 0;
            mode14.CNChannelCount = 0;

            IACommand cmd14_0 = new IACommand();
            cmd14_0.Name = "NM";
            cmd14_0.Description = "Read device name";
            cmd14_0.Format = "?aa0";
            cmd14_0.Response = "_NNNN";
            mode14.IACommands.Add(cmd14_0);

            IACommand cmd14_1 = new IACommand();
            cmd14_1.Name = "VER";
            cmd14_1.Description = "Read device version";
            cmd14_1.Format = "?aa1";
            cmd14_1.Response = "_vvvv";
            mode14.IACommands.Add(cmd14_1);

            IACommand cmd14_2 = new IACommand();
            cmd14_2.Name = "DIO";
            cmd14_2.Description = "Read device digital inputs and outputs";
            cmd14_2.Format = "?aa2";
            cmd14_2.Response = "_oo";
            mode14.IACommands.Add(cmd14_2);

            IACommand cmd14_3 = new IACommand();
            // RDO takes the position that DI holds on boards with inputs. It sends the same ?aa2
            // request as DIO but its reply template uses r instead of o for the same width.
            cmd14_3.Name = "RDO";
            cmd14_3.Description = "Read device digital output";
            cmd14_3.Format = "?aa2";
            cmd14_3.Response = "_rr";
            mode14.IACommands.Add(cmd14_3);

            IACommand cmd14_4 = new IACommand();
            cmd14_4.Name = "DO";
            cmd14_4.Description = "Write device digital outputs/Set relays state";
            cmd14_4.Format = "!aa2dd";
            cmd14_4.Response = "_oo";
            mode14.IACommands.Add(cmd14_4);

            IACommand cmd14_5 = new IACommand();
            cmd14_5.Name = "DS";
            cmd14_5.Description = "Set device digital bit(channel)";
            cmd14_5.Format = "!aa3bb";
            cmd14_5.Response = "|Sbb";
            mode14.IACommands.Add(cmd14_5);

            IACommand cmd14_6 = new IACommand();
            cmd14_6.Name = "DC";
            cmd14_6.Description = "Clear device digital bit(channel)";
            cmd14_6.Format = "!aa4bb";
            cmd14_6.Response = "|Cbb";
            mode14.IACommands.Add(cmd14_6);

            device14.IAModes.Add(mode14);

            list.Add(device14);

            // Initial Definition of IA_3308
            Device device15 = new Device();
            // Eight outputs and no inputs. The fields stay two characters wide (_oo, _rr, !aa2dd),
            // exactly as for the four-output IA_2104.
            device15.Name = "IA_3308";
            device15.Description = "8-ch 2Amp@30VDC Relay, USB Relay Controller Module";
            device15.Version = "U";

            IAMode mode15 = new IAMode();
            mode15.DIChannelCount = 0;
            mode15.DOChannelCount = 8;
            mode15.AIChannelCount = 0;
            mode15.AOChannelCount = 0;
            mode15.CNChannelCount = 0;

            IACommand cmd15_0 = new IACommand();
            cmd15_0.Name = "NM";
            cmd15_0.Description = "Read device name";
            cmd15_0.Format = "?aa0";
            cmd15_0.Response = "_NNNN";
            mode15.IACommands.Add(cmd15_0);

            IACommand cmd15_1 = new IACommand();
            cmd15_1.Name = "VER";
            cmd15_1.Description = "Read device version";
            cmd15_1.Format = "?aa1";
            cmd15_1.Response = "_vvvv";
            mode15.IACommands.Add(cmd15_1);

            IACommand cmd15_2 = new IACommand();
            cmd15_2.Name = "DIO";
            cmd15_2.Description = "Read device digital inputs and outputs";
            cmd15_2.Format = "?aa2";
            cmd15_2.Response = "_oo";
            mode15.IACommands.Add(cmd15_2);

            IACommand cmd15_3 = new IACommand();
            cmd15_3.Name = "RDO";
            cmd15_3.Description = "Read device digital output";
            cmd15_3.Format = "?aa2";
            cmd15_3.Response = "_rr";
            mode15.IACommands.Add(cmd15_3);

            IACommand cmd15_4 = new IACommand();
            cmd15_4.Name = "DO";
            cmd15_4.Description = "Write device digital outputs/Set relays state";
            cmd15_4.Format = "!aa2dd";
            cmd15_4.Response = "_oo";
            mode15.IACommands.Add(cmd15_4);

            IACommand cmd15_5 = new IACommand();
            cmd15_5.Name = "DS";
            cmd15_5.Description = "Set device digital bit(channel)";
            cmd15_5.Format = "!aa3bb";
            cmd15_5.Response = "|Sbb";
            mode15.IACommands.Add(cmd15_5);

            IACommand cmd15_6 = new IACommand();
            cmd15_6.Name = "DC";
            cmd15_6.Description = "Clear device digital bit(channel)";
            cmd15_6.Format = "!aa4bb";
            cmd15_6.Response = "|Cbb";
            mode15.IACommands.Add(cmd15_6);

            device15.IAModes.Add(mode15);

            list.Add(device15);

            // Initial Definition of IA_2116
            Device device16 = new Device();
            // Sixteen outputs give four-character fields: DIO replies _oooo, RDO replies _rrrr,
            // and DO sends !aa2dddd with reply _oooo.
            device16.Name = "IA_2116";
            device16.Description = "16-ch 2Amp @ 30VDC Common Shared SPDT, USB Relay Controller Board";
            device16.Version = "U";

            IAMode mode16 = new IAMode();
            mode16.DIChannelCount = 0;
            mode16.DOChannelCount = 16;
            mode16.AIChannelCount = 0;
            mode16.AOChannelCount = 0;
            mode16.CNChannelCount = 0;

            IACommand cmd16_0 = new IACommand();
            cmd16_0.Name = "NM";
            cmd16_0.Description = "Read device name";
            cmd16_0.Format = "?aa0";
            cmd16_0.Response = "_NNNN";
            mode16.IACommands.Add(cmd16_0);

            IACommand cmd16_1 = new IACommand();
            cmd16_1.Name = "VER";
            cmd16_1.Description = "Read device version";
            cmd16_1.Format = "?aa1";
            cmd16_1.Response = "_vvvv";
            mode16.IACommands.Add(cmd16_1);

            IACommand cmd16_2 = new IACommand();
            cmd16_2.Name = "DIO";
            cmd16_2.Description = "Read device digital inputs and outputs";
            cmd16_2.Format = "?aa2";
            cmd16_2.Response = "_oooo";
            mode16.IACommands.Add(cmd16_2);

            IACommand cmd16_3 = new IACommand();
            cmd16_3.Name = "RDO";
            cmd16_3.Description = "Read device digital output";
            cmd16_3.Format = "?aa2";
            cmd16_3.Response = "_rrrr";
            mode16.IACommands.Add(cmd16_3);

            IACommand cmd16_4 = new IACommand();
            cmd16_4.Name = "DO";
            cmd16_4.Description = "Write device digital outputs/Set relays state";
            cmd16_4.Format = "!aa2dddd";
            cmd16_4.Response = "_oooo";
            mode16.IACommands.Add(cmd16_4);

            IACommand cmd16_5 = new IACommand();
            cmd16_5.Name = "DS";
            cmd16_5.Description = "Set device digital bit(channel)";
            cmd16_5.Format = "!aa3bb";
            cmd16_5.Response = "|Sbb";
            mode16.IACommands.Add(cmd16_5);

            IACommand cmd16_6 = new IACommand();
            cmd16_6.Name = "DC";
            cmd16_6.Description = "Clear device digital bit(channel)";
            cmd16_6.Format = "!aa4bb";
            cmd16_6.Response = "|Cbb";
            mode16.IACommands.Add(cmd16_6);

            device16.IAModes.Add(mode16);

            list.Add(device16);

            // Initial Definition of IA_3134
            Device device17 = new Device();
            // Version is 2 here, one of only two entries with that value. The channel layout and
            // all templates match IA_2116.
            device17.Name = "IA_3134";
            device17.Description = "16-ch Relay, RS-232";
            device17.Version = "2";

            IAMode mode17 = new IAMode();
            mode17.DIChannelCount = 0;
            mode17.DOChannelCount = 16;
            mode17.AIChannelCount = 0;
            mode17.AOChannelCount = 0;
            mode17.CNChannelCount = 0;

            IACommand cmd17_0 = new IACommand();
            cmd17_0.Name = "NM";
            cmd17_0.Description = "Read device name";
            cmd17_0.Format = "?aa0";
            cmd17_0.Response = "_NNNN";
            mode17.IACommands.Add(cmd17_0);

            IACommand cmd17_1 = new IACommand();
            cmd17_1.Name = "VER";
            cmd17_1.Description = "Read device version";
            cmd17_1.Format = "?aa1";
            cmd17_1.Response = "_vvvv";
            mode17.IACommands.Add(cmd17_1);

            IACommand cmd17_2 = new IACommand();
            cmd17_2.Name = "DIO";
            cmd17_2.Description = "Read device digital inputs and outputs";
            cmd17_2.Format = "?aa2";
            cmd17_2.Response = "_oooo";
            mode17.IACommands.Add(cmd17_2);

            IACommand cmd17_3 = new IACommand();
            cmd17_3.Name = "RDO";
            cmd17_3.Description = "Read device digital output";
            cmd17_3.Format = "?aa2";
            cmd17_3.Response = "_rrrr";
            mode17.IACommands.Add(cmd17_3);

            IACommand cmd17_4 = new IACommand();
            cmd17_4.Name = "DO";
            cmd17_4.Description = "Write device digital outputs/Set relays state";
            cmd17_4.Format = "!aa2dddd";
            cmd17_4.Response = "_oooo";
            mode17.IACommands.Add(cmd17_4);

            IACommand cmd17_5 = new IACommand();
            cmd17_5.Name = "DS";
            cmd17_5.Description = "Set device digital bit(channel)";
            cmd17_5.Format = "!aa3bb";
            cmd17_5.Response = "|Sbb";
            mode17.IACommands.Add(cmd17_5);

            IACommand cmd17_6 = new IACommand();
            cmd17_6.Name = "DC";
            cmd17_6.Description = "Clear device digital bit(channel)";
            cmd17_6.Format = "!aa4bb";
            cmd17_6.Response = "|Cbb";
            mode17.IACommands.Add(cmd17_6);

            device17.IAModes.Add(mode17);

            list.Add(device17);

            // Initial Definition of IA_3137
            Device device18 = new Device();
            // Sixteen outputs and DIChannelCount 0, so the templates are the output-only
            // four-character set used by IA_2116 and IA_3134.
            device18.Name = "IA_3137";
            device18.Description = "16-ch Power Relay, Dual ch Isolated Input, RS-232 Controlled, Quad Grouped Relays";
            device18.Version = "U";

            IAMode mode18 = new IAMode();
            mode18.DIChannelCount = 0;
            mode18.DOChannelCount = 16;
            mode18.AIChannelCount = 0;
            mode18.AOChannelCount = 0;
            mode18.CNChannelCount = 0;

            IACommand cmd18_0 = new IACommand();
            cmd18_0.Name = "NM";
            cmd18_0.Description = "Read device name";
            cmd18_0.Format = "?aa0";
            cmd18_0.Response = "_NNNN";
            mode18.IACommands.Add(cmd18_0);

            IACommand cmd18_1 = new IACommand();
            cmd18_1.Name = "VER";
            cmd18_1.Description = "Read device version";
            cmd18_1.Format = "?aa1";
            cmd18_1.Response = "_vvvv";
            mode18.IACommands.Add(cmd18_1);

            IACommand cmd18_2 = new IACommand();
            cmd18_2.Name = "DIO";
            cmd18_2.Description = "Read device digital inputs and outputs";
            cmd18_2.Format = "?aa2";
            cmd18_2.Response = "_oooo";
            mode18.IACommands.Add(cmd18_2);

            IACommand cmd18_3 = new IACommand();
            cmd18_3.Name = "RDO";
            cmd18_3.Description = "Read device digital output";
            cmd18_3.Format = "?aa2";
            cmd18_3.Response = "_rrrr";
            mode18.IACommands.Add(cmd18_3);

            IACommand cmd18_4 = new IACommand();
            cmd18_4.Name = "DO";
            cmd18_4.Description = "Write device digital outputs/Set relays state";
            cmd18_4.Format = "!aa2dddd";
            cmd18_4.Response = "_oooo";
            mode18.IACommands.Add(cmd18_4);

            IACommand cmd18_5 = new IACommand();
            cmd18_5.Name = "DS";
            cmd18_5.Description = "Set device digital bit(channel)";
            cmd18_5.Format = "!aa3bb";
            cmd18_5.Response = "|Sbb";
            mode18.IACommands.Add(cmd18_5);

            IACommand cmd18_6 = new IACommand();
            cmd18_6.Name = "DC";
            cmd18_6.Description = "Clear device digital bit(channel)";
            cmd18_6.Format = "!aa4bb";
            cmd18_6.Response = "|Cbb";
            mode18.IACommands.Add(cmd18_6);

            device18.IAModes.Add(mode18);

            list.Add(device18);

            // Initial Definition of IA_3138
            Device device19 = new Device();
            // Same 16-output template set as the preceding output-only boards.
            device19.Name = "IA_3138";
            device19.Description = "16-ch SPDT Power Relay Controller";
            device19.Version = "U";

            IAMode mode19 = new IAMode();
            mode19.DIChannelCount = 0;
            mode19.DOChannelCount = 16;
            mode19.AIChannelCount = 0;
            mode19.AOChannelCount = 0;
            mode19.CNChannelCount = 0;

            IACommand cmd19_0 = new IACommand();
            cmd19_0.Name = "NM";
            cmd19_0.Description = "Read device name";
            cmd19_0.Format = "?aa0";
            cmd19_0.Response = "_NNNN";
            mode19.IACommands.Add(cmd19_0);

            IACommand cmd19_1 = new IACommand();
            cmd19_1.Name = "VER";
            cmd19_1.Description = "Read device version";
            cmd19_1.Format = "?aa1";
            cmd19_1.Response = "_vvvv";
            mode19.IACommands.Add(cmd19_1);

            IACommand cmd19_2 = new IACommand();
            cmd19_2.Name = "DIO";
            cmd19_2.Description = "Read device digital inputs and outputs";
            cmd19_2.Format = "?aa2";
            cmd19_2.Response = "_oooo";
            mode19.IACommands.Add(cmd19_2);

            IACommand cmd19_3 = new IACommand();
            cmd19_3.Name = "RDO";
            cmd19_3.Description = "Read device digital output";
            cmd19_3.Format = "?aa2";
            cmd19_3.Response = "_rrrr";
            mode19.IACommands.Add(cmd19_3);

            IACommand cmd19_4 = new IACommand();
            cmd19_4.Name = "DO";
            cmd19_4.Description = "Write device digital outputs/Set relays state";
            cmd19_4.Format = "!aa2dddd";
            cmd19_4.Response = "_oooo";
            mode19.IACommands.Add(cmd19_4);

            IACommand cmd19_5 = new IACommand();
            cmd19_5.Name = "DS";
            cmd19_5.Description = "Set device digital bit(channel)";
            cmd19_5.Format = "!aa3bb";
            cmd19_5.Response = "|Sbb";
            mode19.IACommands.Add(cmd19_5);

            IACommand cmd19_6 = new IACommand();
            cmd19_6.Name = "DC";
            cmd19_6.Description = "Clear device digital bit(channel)";
            cmd19_6.Format = "!aa4bb";
            cmd19_6.Response = "|Cbb";
            mode19.IACommands.Add(cmd19_6);

            device19.IAModes.Add(mode19);

            list.Add(device19);

            // Initial Definition of IA_3154
            Device device20 = new Device();
            // Twenty-four outputs give six-character fields: _oooooo for DIO, _rrrrrr for RDO and
            // !aa2dddddd for DO.
            device20.Name = "IA_3154";
            device20.Description = "24-ch DPDT Relay, Normal or Mux Modes";
            device20.Version = "U";

            IAMode mode20 = new IAMode();
            mode20.DIChannelCount = 0;
            mode20.DOChannelCount = 24;
            mode20.AIChannelCount = 0;
            mode20.AOChannelCount = 0;
            mode20.CNChannelCount = 0;

            IACommand cmd20_0 = new IACommand();
            cmd20_0.Name = "NM";
            cmd20_0.Description = "Read device name";
            cmd20_0.Format = "?aa0";
            cmd20_0.Response = "_NNNN";
            mode20.IACommands.Add(cmd20_0);

            IACommand cmd20_1 = new IACommand();
            cmd20_1.Name = "VER";
            cmd20_1.Description = "Read device version";
            cmd20_1.Format = "?aa1";
            cmd20_1.Response = "_vvvv";
            mode20.IACommands.Add(cmd20_1);

            IACommand cmd20_2 = new IACommand();
            cmd20_2.Name = "DIO";
            cmd20_2.Description = "Read device digital inputs and outputs";
            cmd20_2.Format = "?aa2";
            cmd20_2.Response = "_oooooo";
            mode20.IACommands.Add(cmd20_2);

            IACommand cmd20_3 = new IACommand();
            cmd20_3.Name = "RDO";
            cmd20_3.Description = "Read device digital output";
            cmd20_3.Format = "?aa2";
            cmd20_3.Response = "_rrrrrr";
            mode20.IACommands.Add(cmd20_3);

            IACommand cmd20_4 = new IACommand();
            cmd20_4.Name = "DO";
            cmd20_4.Description = "Write device digital outputs/Set relays state";
            cmd20_4.Format = "!aa2dddddd";
            cmd20_4.Response = "_oooooo";
            mode20.IACommands.Add(cmd20_4);

            IACommand cmd20_5 = new IACommand();
            cmd20_5.Name = "DS";
            cmd20_5.Description = "Set device digital bit(channel)";
            cmd20_5.Format = "!aa3bb";
            cmd20_5.Response = "|Sbb";
            mode20.IACommands.Add(cmd20_5);

            IACommand cmd20_6 = new IACommand();
            cmd20_6.Name = "DC";
            cmd20_6.Description = "Clear device digital bit(channel)";
            cmd20_6.Format = "!aa4bb";
            cmd20_6.Response = "|Cbb";
            mode20.IACommands.Add(cmd20_6);

            device20.IAModes.Add(mode20);

            list.Add(device20);

            // Initial Definition of IA_3157
            Device device21 = new Device();
            // Same 24-output, six-character template set as IA_3154.
            device21.Name = "IA_3157";
            device21.Description = "24-ch 16 Amp Relay, 1 Isollated Input, IA Daisy-Chain Series";
            device21.Version = "U";

            IAMode mode21 = new IAMode();
            mode21.DIChannelCount = 0;
            mode21.DOChannelCount = 24;
            mode21.AIChannelCount = 0;
            mode21.AOChannelCount = 0;
            mode21.CNChannelCount = 0;

            IACommand cmd21_0 = new IACommand();
            cmd21_0.Name = "NM";
            cmd21_0.Description = "Read device name";
            cmd21_0.Format = "?aa0";
            cmd21_0.Response = "_NNNN";
            mode21.IACommands.Add(cmd21_0);

            IACommand cmd21_1 = new IACommand();
            cmd21_1.Name = "VER";
            cmd21_1.Description = "Read device version";
            cmd21_1.Format = "?aa1";
            cmd21_1.Response = "_vvvv";
            mode21.IACommands.Add(cmd21_1);

            IACommand cmd21_2 = new IACommand();
            cmd21_2.Name = "DIO";
            cmd21_2.Description = "Read device digital inputs and outputs";
            cmd21_2.Format = "?aa2";
            cmd21_2.Response = "_oooooo";
            mode21.IACommands.Add(cmd21_2);

            IACommand cmd21_3 = new IACommand();
            cmd21_3.Name = "RDO";
            cmd21_3.Description = "Read device digital output";
            cmd21_3.Format = "?aa2";
            cmd21_3.Response = "_rrrrrr";
            mode21.IACommands.Add(cmd21_3);

            IACommand cmd21_4 = new IACommand();
            cmd21_4.Name = "DO";
            cmd21_4.Description = "Write device digital outputs/Set relays state";
            cmd21_4.Format = "!aa2dddddd";
            cmd21_4.Response = "_oooooo";
            mode21.IACommands.Add(cmd21_4);

            IACommand cmd21_5 = new IACommand();
            cmd21_5.Name = "DS";
            cmd21_5.Description = "Set device digital bit(channel)";
            cmd21_5.Format = "!aa3bb";
            cmd21_5.Response = "|Sbb";
            mode21.IACommands.Add(cmd21_5);

            IACommand cmd21_6 = new IACommand();
            cmd21_6.Name = "DC";
            cmd21_6.Description = "Clear device digital bit(channel)";
            cmd21_6.Format = "!aa4bb";
            cmd21_6.Response = "|Cbb";
            mode21.IACommands.Add(cmd21_6);

            device21.IAModes.Add(mode21);

            list.Add(device21);

            // Initial Definition of IA_3158
            Device device22 = new Device();
            // Same 24-output template set as IA_3154 and IA_3157.
            device22.Name = "IA_3158";
            device22.Description = "24-ch Relays, USB Control, Multi-Drop Series";
            device22.Version = "U";

            IAMode mode22 = new IAMode();
            mode22.DIChannelCount = 0;
            mode22.DOChannelCount = 24;
            mode22.AIChannelCount = 0;
            mode22.AOChannelCount = 0;
            mode22.CNChannelCount = 0;

            IACommand cmd22_0 = new IACommand();
            cmd22_0.Name = "NM";
            cmd22_0.Description = "Read device name";
            cmd22_0.Format = "?aa0";
            cmd22_0.Response = "_NNNN";
            mode22.IACommands.Add(cmd22_0);

            IACommand cmd22_1 = new IACommand();
            cmd22_1.Name = "VER";
            cmd22_1.Description = "Read device version";
            cmd22_1.Format = "?aa1";
            cmd22_1.Response = "_vvvv";
            mode22.IACommands.Add(cmd22_1);

            IACommand cmd22_2 = new IACommand();
            cmd22_2.Name = "DIO";
            cmd22_2.Description = "Read device digital inputs and outputs";
            cmd22_2.Format = "?aa2";
            cmd22_2.Response = "_oooooo";
            mode22.IACommands.Add(cmd22_2);

            IACommand cmd22_3 = new IACommand();
            cmd22_3.Name = "RDO";
            cmd22_3.Description = "Read device digital output";
            cmd22_3.Format = "?aa2";
            cmd22_3.Response = "_rrrrrr";
            mode22.IACommands.Add(cmd22_3);

            IACommand cmd22_4 = new IACommand();
            cmd22_4.Name = "DO";
            cmd22_4.Description = "Write device digital outputs/Set relays state";
            cmd22_4.Format = "!aa2dddddd";
            cmd22_4.Response = "_oooooo";
            mode22.IACommands.Add(cmd22_4);

            IACommand cmd22_5 = new IACommand();
            cmd22_5.Name = "DS";
            cmd22_5.Description = "Set device digital bit(channel)";
            cmd22_5.Format = "!aa3bb";
            cmd22_5.Response = "|Sbb";
            mode22.IACommands.Add(cmd22_5);

            IACommand cmd22_6 = new IACommand();
            cmd22_6.Name = "DC";
            cmd22_6.Description = "Clear device digital bit(channel)";
            cmd22_6.Format = "!aa4bb";
            cmd22_6.Response = "|Cbb";
            mode22.IACommands.Add(cmd22_6);

            device22.IAModes.Add(mode22);

            list.Add(device22);

            // Initial Definition of IA_3131
            Device device23 = new Device();
            // Thirty-two outputs give eight-character fields: 32 / 4 = 8. This yields _oooooooo
            // for DIO, _rrrrrrrr for RDO and !aa2dddddddd for DO. IA_3121 later has the same
            // Description and templates.
            device23.Name = "IA_3131";
            device23.Description = "32-ch Relay";
            device23.Version = "U";

            IAMode mode23 = new IAMode();
            mode23.DIChannelCount = 0;
            mode23.DOChannelCount = 32;
            mode23.AIChannelCount = 0;
            mode23.AOChannelCount = 0;
            mode23.CNChannelCount = 0;

            IACommand cmd23_0 = new IACommand();
            cmd23_0.Name = "NM";
            cmd23_0.Description = "Read device name";
            cmd23_0.Format = "?aa0";
            cmd23_0.Response = "_NNNN";
            mode23.IACommands.Add(cmd23_0);

            IACommand cmd23_1 = new IACommand();
            cmd23_1.Name = "VER";
            cmd23_1.Description = "Read device version";
            cmd23_1.Format = "?aa1";
            cmd23_1.Response = "_vvvv";
            mode23.IACommands.Add(cmd23_1);

            IACommand cmd23_2 = new IACommand();
            cmd23_2.Name = "DIO";
            cmd23_2.Description = "Read device digital inputs and outputs";
            cmd23_2.Format = "?aa2";
            cmd23_2.Response = "_oooooooo";
            mode23.IACommands.Add(cmd23_2);

            IACommand cmd23_3 = new IACommand();
            cmd23_3.Name = "RDO";
            cmd23_3.Description = "Read device digital output";
            cmd23_3.Format = "?aa2";
            cmd23_3.Response = "_rrrrrrrr";
            mode23.IACommands.Add(cmd23_3);

            IACommand cmd23_4 = new IACommand();
            cmd23_4.Name = "DO";
            cmd23_4.Description = "Write device digital outputs/Set relays state";
            cmd23_4.Format = "!aa2dddddddd";
            cmd23_4.Response = "_oooooooo";
            mode23.IACommands.Add(cmd23_4);

            IACommand cmd23_5 = new IACommand();
            cmd23_5.Name = "DS";
            cmd23_5.Description = "Set device digital bit(channel)";
            cmd23_5.Format = "!aa3bb";
            cmd23_5.Response = "|Sbb";
            mode23.IACommands.Add(cmd23_5);

            IACommand cmd23_6 = new IACommand();
            cmd23_6.Name = "DC";
            cmd23_6.Description = "Clear device digital bit(channel)";
            cmd23_6.Format = "!aa4bb";
            cmd23_6.Response = "|Cbb";
            mode23.IACommands.Add(cmd23_6);

            device23.IAModes.Add(mode23);

            list.Add(device23);

            // Initial Definition of IA_3133
            Device device24 = new Device();
            // Same 32-output, eight-character template set as IA_3131.
            device24.Name = "IA_3133";
            device24.Description = "Dual / Quad Pole, 32-ch Multiplexer";
            device24.Version = "U";

            IAMode mode24 = new IAMode();
            mode24.DIChannelCount = 0;
            mode24.DOChannelCount = 32;
            mode24.AIChannelCount = 0;
            mode24.AOChannelCount = 0;
            mode24.CNChannelCount = 0;

            IACommand cmd24_0 = new IACommand();
            cmd24_0.Name = "NM";
            cmd24_0.Description = "Read device name";
            cmd24_0.Format = "?aa0";
            cmd24_0.Response = "_NNNN";
            mode24.IACommands.Add(cmd24_0);

            IACommand cmd24_1 = new IACommand();
            cmd24_1.Name = "VER";
            cmd24_1.Description = "Read device version";
            cmd24_1.Format = "?aa1";
            cmd24_1.Response = "_vvvv";
            mode24.IACommands.Add(cmd24_1);

            IACommand cmd24_2 = new IACommand();
            cmd24_2.Name = "DIO";
            cmd24_2.Description = "Read device digital inputs and outputs";
            cmd24_2.Format = "?aa2";
            cmd24_2.Response = "_oooooooo";
            mode24.IACommands.Add(cmd24_2);

            IACommand cmd24_3 = new IACommand();
            cmd24_3.Name = "RDO";
            cmd24_3.Description = "Read device digital output";
            cmd24_3.Format = "?aa2";
            cmd24_3.Response = "_rrrrrrrr";
            mode24.IACommands.Add(cmd24_3);

            IACommand cmd24_4 = new IACommand();
            cmd24_4.Name = "DO";
            cmd24_4.Description = "Write device digital outputs/Set relays state";
            cmd24_4.Format = "!aa2dddddddd";
            cmd24_4.Response = "_oooooooo";
            mode24.IACommands.Add(cmd24_4);

            IACommand cmd24_5 = new IACommand();
            cmd24_5.Name = "DS";
            cmd24_5.Description = "Set device digital bit(channel)";
            cmd24_5.Format = "!aa3bb";
            cmd24_5.Response = "|Sbb";
            mode24.IACommands.Add(cmd24_5);

            IACommand cmd24_6 = new IACommand();
            cmd24_6.Name = "DC";
            cmd24_6.Description = "Clear device digital bit(channel)";
            cmd24_6.Format = "!aa4bb";
            cmd24_6.Response = "|Cbb";
            mode24.IACommands.Add(cmd24_6);

            device24.IAModes.Add(mode24);

            list.Add(device24);

            // Initial Definition of IA_3174
            Device device25 = new Device();
            // Same 32-output template set as IA_3131 and IA_3133.
            device25.Name = "IA_3174";
            device25.Description = "32-ch DPDT Relay, Random & Mux Modes";
            device25.Version = "U";

            IAMode mode25 = new IAMode();
            mode25.DIChannelCount = 0;
            mode25.DOChannelCount = 32;
            mode25.AIChannelCount = 0;
            mode25.AOChannelCount = 0;
            mode25.CNChannelCount = 0;

            IACommand cmd25_0 = new IACommand();
            cmd25_0.Name = "NM";
            cmd25_0.Description = "Read device name";
            cmd25_0.Format = "?aa0";
            cmd25_0.Response = "_NNNN";
            mode25.IACommands.Add(cmd25_0);

            IACommand cmd25_1 = new IACommand();
            cmd25_1.Name = "VER";
            cmd25_1.Description = "Read device version";
            cmd25_1.Format = "?aa1";
            cmd25_1.Response = "_vvvv";
            mode25.IACommands.Add(cmd25_1);

            IACommand cmd25_2 = new IACommand();
            cmd25_2.Name = "DIO";
            cmd25_2.Description = "Read device digital inputs and outputs";
            cmd25_2.Format = "?aa2";
            cmd25_2.Response = "_oooooooo";
            mode25.IACommands.Add(cmd25_2);

            IACommand cmd25_3 = new IACommand();
            cmd25_3.Name = "RDO";
            cmd25_3.Description = "Read device digital output";
            cmd25_3.Format = "?aa2";
            cmd25_3.Response = "_rrrrrrrr";
            mode25.IACommands.Add(cmd25_3);

            IACommand cmd25_4 = new IACommand();
            cmd25_4.Name = "DO";
            cmd25_4.Description = "Write device digital outputs/Set relays state";
            cmd25_4.Format = "!aa2dddddddd";
            cmd25_4.Response = "_oooooooo";
            mode25.IACommands.Add(cmd25_4);

            IACommand cmd25_5 = new IACommand();
            cmd25_5.Name = "DS";
            cmd25_5.Description = "Set device digital bit(channel)";
            cmd25_5.Format = "!aa3bb";
            cmd25_5.Response = "|Sbb";
            mode25.IACommands.Add(cmd25_5);

            IACommand cmd25_6 = new IACommand();
            cmd25_6.Name = "DC";
            cmd25_6.Description = "Clear device digital bit(channel)";
            cmd25_6.Format = "!aa4bb";
            cmd25_6.Response = "|Cbb";
            mode25.IACommands.Add(cmd25_6);

            device25.IAModes.Add(mode25);
            list.Add(device25);
            // Initial Definition of IA_3178
            Device device26 = new Device();
            // Same 32-output template set as the other 32-channel relay boards.
            device26.Name = "IA_3178";
            device26.Description = "32-ch 10Amp Relay Board, USB or RS-232 Controlled, Multi-Drop Series";
            device26.Version = "U";

            IAMode mode26 = new IAMode();
            mode26.DIChannelCount = 0;
            mode26.DOChannelCount = 32;
            mode26.AIChannelCount = 0;
            mode26.AOChannelCount = 0;
            mode26.CNChannelCount = 0;

            IACommand cmd26_0 = new IACommand();
            cmd26_0.Name = "NM";
            cmd26_0.Description = "Read device name";
            cmd26_0.Format = "?aa0";
            cmd26_0.Response = "_NNNN";
            mode26.IACommands.Add(cmd26_0);

            IACommand cmd26_1 = new IACommand();
            cmd26_1.Name = "VER";
            cmd26_1.Description = "Read device version";
            cmd26_1.Format = "?aa1";
            cmd26_1.Response = "_vvvv";
            mode26.IACommands.Add(cmd26_1);

            IACommand cmd26_2 = new IACommand();
            cmd26_2.Name = "DIO";
            cmd26_2.Description = "Read device digital inputs and outputs";
            cmd26_2.Format = "?aa2";
            cmd26_2.Response = "_oooooooo";
            mode26.IACommands.Add(cmd26_2);

            IACommand cmd26_3 = new IACommand();
            cmd26_3.Name = "RDO";
            cmd26_3.Description = "Read device digital output";
            cmd26_3.Format = "?aa2";
            cmd26_3.Response = "_rrrrrrrr";
            mode26.IACommands.Add(cmd26_3);

            IACommand cmd26_4 = new IACommand();
            cmd26_4.Name = "DO";
            cmd26_4.Description = "Write device digital outputs/Set relays state";
            cmd26_4.Format = "!aa2dddddddd";
            cmd26_4.Response = "_oooooooo";
            mode26.IACommands.Add(cmd26_4);

            IACommand cmd26_5 = new IACommand();
            cmd26_5.Name = "DS";
            cmd26_5.Description = "Set device digital bit(channel)";
            cmd26_5.Format = "!aa3bb";
            cmd26_5.Response = "|Sbb";
            mode26.IACommands.Add(cmd26_5);

            IACommand cmd26_6 = new IACommand();
            cmd26_6.Name = "DC";
            cmd26_6.Description = "Clear device digital bit(channel)";
            cmd26_6.Format = "!aa4bb";
            cmd26_6.Response = "|Cbb";
            mode26.IACommands.Add(cmd26_6);

            device26.IAModes.Add(mode26);
            list.Add(device26);
            // Initial Definition of IA_4131
            Device device27 = new Device();
            // Same 32-output, eight-character template set as IA_3131.
            device27.Name = "IA_4131";
            device27.Description = "Pluggable, 32-ch, 5 Amp Relay, USB or RS-232 Controlled, IA Daisy-Chain Series";
            device27.Version = "U";

            IAMode mode27 = new IAMode();
            mode27.DIChannelCount = 0;
            mode27.DOChannelCount = 32;
            mode27.AIChannelCount = 0;
            mode27.AOChannelCount = 0;
            mode27.CNChannelCount = 0;

            IACommand cmd27_0 = new IACommand();
            cmd27_0.Name = "NM";
            cmd27_0.Description = "Read device name";
            cmd27_0.Format = "?aa0";
            cmd27_0.Response = "_NNNN";
            mode27.IACommands.Add(cmd27_0);

            IACommand cmd27_1 = new IACommand();
            cmd27_1.Name = "VER";
            cmd27_1.Description = "Read device version";
            cmd27_1.Format = "?aa1";
            cmd27_1.Response = "_vvvv";
            mode27.IACommands.Add(cmd27_1);

            IACommand cmd27_2 = new IACommand();
            cmd27_2.Name = "DIO";
            cmd27_2.Description = "Read device digital inputs and outputs";
            cmd27_2.Format = "?aa2";
            cmd27_2.Response = "_oooooooo";
            mode27.IACommands.Add(cmd27_2);

            IACommand cmd27_3 = new IACommand();
            cmd27_3.Name = "RDO";
            cmd27_3.Description = "Read device digital output";
            cmd27_3.Format = "?aa2";
            cmd27_3.Response = "_rrrrrrrr";
            mode27.IACommands.Add(cmd27_3);

            IACommand cmd27_4 = new IACommand();
            cmd27_4.Name = "DO";
            cmd27_4.Description = "Write device digital outputs/Set relays state";
            cmd27_4.Format = "!aa2dddddddd";
            cmd27_4.Response = "_oooooooo";
            mode27.IACommands.Add(cmd27_4);

            IACommand cmd27_5 = new IACommand();
            cmd27_5.Name = "DS";
            cmd27_5.Description = "Set device digital bit(channel)";
            cmd27_5.Format = "!aa3bb";
            cmd27_5.Response = "|Sbb";
            mode27.IACommands.Add(cmd27_5);

            IACommand cmd27_6 = new IACommand();
            cmd27_6.Name = "DC";
            cmd27_6.Description = "Clear device digital bit(channel)";
            cmd27_6.Format = "!aa4bb";
            cmd27_6.Response = "|Cbb";
            mode27.IACommands.Add(cmd27_6);

            device27.IAModes.Add(mode27);

            list.Add(device27);

            // Initial Definition of IA_3123
            Device device28 = new Device();
            // Input-only board with Version 2. It is one of two entries with only five commands:
            // NM, VER, DI, DS, DC, with no DIO, RDO or DO.
            device28.Name = "IA_3123";
            device28.Description = "64-ch Digital Input";
            device28.Version = "2";

            IAMode mode28 = new IAMode();
            mode28.DIChannelCount = 64;
            mode28.DOChannelCount = 0;
            mode28.AIChannelCount = 0;
            mode28.AOChannelCount = 0;
            mode28.CNChannelCount = 0;

            IACommand cmd28_0 = new IACommand();
            cmd28_0.Name = "NM";
            cmd28_0.Description = "Read device name";
            cmd28_0.Format = "?aa0";
            cmd28_0.Response = "_NNNN";
            mode28.IACommands.Add(cmd28_0);

            IACommand cmd28_1 = new IACommand();
            cmd28_1.Name = "VER";
            cmd28_1.Description = "Read device version";
            cmd28_1.Format = "?aa1";
            cmd28_1.Response = "_vvvv";
            mode28.IACommands.Add(cmd28_1);

            IACommand cmd28_2 = new IACommand();
            cmd28_2.Name = "DI";
            cmd28_2.Description = "Read device digital inputs";
            cmd28_2.Format = "?aa2";
            // Sixty-four inputs give sixteen characters: 64 / 4 = 16, the widest field in the
            // table.
            cmd28_2.Response = "_dddddddddddddddd";
            mode28.IACommands.Add(cmd28_2);

            IACommand cmd28_3 = new IACommand();
            cmd28_3.Name = "DS";
            cmd28_3.Description = "Set device digital bit(channel)";
            cmd28_3.Format = "!aa3bb";
            cmd28_3.Response = "|Sbb";
            mode28.IACommands.Add(cmd28_3);

            IACommand cmd28_4 = new IACommand();
            cmd28_4.Name = "DC";
            cmd28_4.Description = "Clear device digital bit(channel)";
            cmd28_4.Format = "!aa4bb";
            cmd28_4.Response = "|Cbb";
            mode28.IACommands.Add(cmd28_4);

            device28.IAModes.Add(mode28);

            list.Add(device28);

            // Initial Definition of IA_2117
            Device device29 = new Device();
            // Three inputs and sixteen relays, so the two directions get different widths in one
            // reply.
            device29.Name = "IA_2117";
            device29.Description = "16 Relays, 2Amp @ 30VDC, 3-ch Digital Input";
            device29.Version = "U";

            IAMode mode29 = new IAMode();
            mode29.DIChannelCount = 3;
            mode29.DOChannelCount = 16;
            mode29.AIChannelCount = 0;
            mode29.AOChannelCount = 0;
            mode29.CNChannelCount = 0;

            IACommand cmd29_0 = new IACommand();
            cmd29_0.Name = "NM";
            cmd29_0.Description = "Read device name";
            cmd29_0.Format = "?aa0";
            cmd29_0.Response = "_NNNN";
            mode29.IACommands.Add(cmd29_0);

            IACommand cmd29_1 = new IACommand();
            cmd29_1.Name = "VER";
            cmd29_1.Description = "Read device version";
            cmd29_1.Format = "?aa1";
            cmd29_1.Response = "_vvvv";
            mode29.IACommands.Add(cmd29_1);

            IACommand cmd29_2 = new IACommand();
            cmd29_2.Name = "DIO";
            cmd29_2.Description = "Read device digital inputs and outputs";
            cmd29_2.Format = "?aa2";
            // Each field is sized from its own count. Three inputs fall under the eight-channel
            // limit and take dd, while sixteen outputs take oooo, giving _ddoooo. DO uses only the
            // output width: !aa2dddd.
            cmd29_2.Response = "_ddoooo";
            mode29.IACommands.Add(cmd29_2);

            IACommand cmd29_3 = new IACommand();
            cmd29_3.Name = "DI";
            cmd29_3.Description = "Read device digital inputs";
            cmd29_3.Format = "?aa2";
            cmd29_3.Response = "_ddoooo";
            mode29.IACommands.Add(cmd29_3);

            IACommand cmd29_4 = new IACommand();
            cmd29_4.Name = "DO";
            cmd29_4.Description = "Write device digital outputs/Set relays state";
            cmd29_4.Format = "!aa2dddd";
            cmd29_4.Response = "_oooo";
            mode29.IACommands.Add(cmd29_4);

            IACommand cmd29_5 = new IACommand();
            cmd29_5.Name = "DS";
            cmd29_5.Description = "Set device digital bit(channel)";
            cmd29_5.Format = "!aa3bb";
            cmd29_5.Response = "|Sbb";
            mode29.IACommands.Add(cmd29_5);

            IACommand cmd29_6 = new IACommand();
            cmd29_6.Name = "DC";
            cmd29_6.Description = "Clear device digital bit(channel)";
            cmd29_6.Format = "!aa4bb";
            cmd29_6.Response = "|Cbb";
            mode29.IACommands.Add(cmd29_6);

            device29.IAModes.Add(mode29);
            list.Add(device29);
            // Initial Definition of IA_3340
            Device device30 = new Device();
            // First analog-input board: two digital inputs, two relays and two analog inputs. It
            // has eight commands, with AI inserted between DO and the trailing DS/DC pair. Unlike
            // most modes, this one also sets the raw and real ranges and the bit counts.
            device30.Name = "IA_3340";
            device30.Description = "Dual Analog IN, Dual Digital IN, Dual Relay";
            device30.Version = "U";

            IAMode mode30 = new IAMode();
            mode30.DIChannelCount = 2;
            mode30.DOChannelCount = 2;
            mode30.AIChannelCount = 2;
            mode30.AOChannelCount = 0;
            mode30.CNChannelCount = 0;

            IACommand cmd30_0 = new IACommand();
            cmd30_0.Name = "NM";
            cmd30_0.Description = "Read device name";
            cmd30_0.Format = "?aa0";
            cmd30_0.Response = "_NNNN";
            mode30.IACommands.Add(cmd30_0);

            IACommand cmd30_1 = new IACommand();
            cmd30_1.Name = "VER";
            cmd30_1.Description = "Read device version";
            cmd30_1.Format = "?aa1";
            cmd30_1.Response = "_vvvv";
            mode30.IACommands.Add(cmd30_1);

            IACommand cmd30_2 = new IACommand();
            cmd30_2.Name = "DIO";
            cmd30_2.Description = "Read device digital inputs and outputs";
            cmd30_2.Format = "?aa2";
            cmd30_2.Response = "_ddoo";
            mode30.IACommands.Add(cmd30_2);

            IACommand cmd30_3 = new IACommand();
            cmd30_3.Name = "DI";
            cmd30_3.Description = "Read device digital inputs";
            cmd30_3.Format = "?aa2";
            cmd30_3.Response = "_ddoo";
            mode30.IACommands.Add(cmd30_3);

            IACommand cmd30_4 = new IACommand();
            cmd30_4.Name = "DO";
            cmd30_4.Description = "Write device digital outputs/Set relays state";
            cmd30_4.Format = "!aa2dd";
            cmd30_4.Response = "_oo";
            mode30.IACommands.Add(cmd30_4);

            IACommand cmd30_5 = new IACommand();
            cmd30_5.Name = "AI";
            cmd30_5.Description = "Read analog input state";
            // The AI request ?aaAn has no channel-count-dependent width; its reply template _VVVV
            // is fixed at four characters. The same pair appears unchanged for IA_2540 and
            // IA_3741.
            cmd30_5.Format = "?aaAn";
            cmd30_5.Response = "_VVVV";
            mode30.IACommands.Add(cmd30_5);

            IACommand cmd30_6 = new IACommand();
            cmd30_6.Name = "DS";
            cmd30_6.Description = "Set device digital bit(channel)";
            cmd30_6.Format = "!aa3bb";
            cmd30_6.Response = "|Sbb";
            mode30.IACommands.Add(cmd30_6);

            IACommand cmd30_7 = new IACommand();
            cmd30_7.Name = "DC";
            cmd30_7.Description = "Clear device digital bit(channel)";
            cmd30_7.Format = "!aa4bb";
            cmd30_7.Response = "|Cbb";
            mode30.IACommands.Add(cmd30_7);

            // The raw range runs from 0 to 65535, which is 2^16 − 1 and so spans every value a
            // 16-bit reading can take. This matches AIBits = 16 below.
            mode30.RawRangeMin = 0;
            mode30.RawRangeMax = 65535;
            // Floats with the F suffix because the real range fields take single-precision values.
            // The pair 0.0 to 5.0 is repeated identically for IA_2540 and IA_3741.
            mode30.RealRangeMin = 0.0F;
            mode30.RealRangeMax = 5.0F;
            mode30.AIBits = 16;
            mode30.AOBits = 0;

            device30.IAModes.Add(mode30);

            list.Add(device30);

            // Initial Definition of IA_2142
            Device device31 = new Device();
            // The only entry with a nonzero AO count. It has eight commands, with AO inserted
            // before DS and DC.
            device31.Name = "IA_2142";
            device31.Description = "2-ch Analog Output, 8-ch Digital I/O";
            device31.Version = "U";

            IAMode mode31 = new IAMode();
            mode31.DIChannelCount = 8;
            mode31.DOChannelCount = 0;
            mode31.AIChannelCount = 0;
            mode31.AOChannelCount = 2;
            mode31.CNChannelCount = 0;

            IACommand cmd31_0 = new IACommand();
            cmd31_0.Name = "NM";
            cmd31_0.Description = "Read device name";
            cmd31_0.Format = "?aa0";
            cmd31_0.Response = "_NNNN";
            mode31.IACommands.Add(cmd31_0);

            IACommand cmd31_1 = new IACommand();
            cmd31_1.Name = "VER";
            cmd31_1.Description = "Read device version";
            cmd31_1.Format = "?aa1";
            cmd31_1.Response = "_vvvv";
            mode31.IACommands.Add(cmd31_1);

            IACommand cmd31_2 = new IACommand();
            cmd31_2.Name = "DIO";
            cmd31_2.Description = "Read device digital inputs and outputs";
            cmd31_2.Format = "?aa2";
            cmd31_2.Response = "_ddoo";
            mode31.IACommands.Add(cmd31_2);

            IACommand cmd31_3 = new IACommand();
            cmd31_3.Name = "DI";
            cmd31_3.Description = "Read device digital inputs";
            cmd31_3.Format = "?aa2";
            cmd31_3.Response = "_ddoo";
            mode31.IACommands.Add(cmd31_3);

            IACommand cmd31_4 = new IACommand();
            cmd31_4.Name = "DO";
            cmd31_4.Description = "Write device digital outputs/Set relays state";
            cmd31_4.Format = "!aa2dd";
            cmd31_4.Response = "_oo";
            mode31.IACommands.Add(cmd31_4);

            IACommand cmd31_5 = new IACommand();
            cmd31_5.Name = "AO";
            cmd31_5.Description = "Write analog output state";
            // The AO request appends a channel letter and a two-character data field after !aaA.
            // Its reply starts with |, like the DS and DC replies.
            cmd31_5.Format = "!aaAndd";
            cmd31_5.Response = "|n WW";
            mode31.IACommands.Add(cmd31_5);

            IACommand cmd31_6 = new IACommand();
            cmd31_6.Name = "DS";
            cmd31_6.Description = "Set device digital bit(channel)";
            cmd31_6.Format = "!aa3bb";
            cmd31_6.Response = "|Sbb";
            mode31.IACommands.Add(cmd31_6);

            IACommand cmd31_7 = new IACommand();
            cmd31_7.Name = "DC";
            cmd31_7.Description = "Clear device digital bit(channel)";
            cmd31_7.Format = "!aa4bb";
            cmd31_7.Response = "|Cbb";
            mode31.IACommands.Add(cmd31_7);

            // Only the bit counts are set for this mode, so RawRange and RealRange keep whatever
            // IAMode initialises them to. AOBits is 8 and AIBits is 0.
            mode31.AIBits = 0;
            mode31.AOBits = 8;

            device31.IAModes.Add(mode31);

            list.Add(device31);

            // Initial Definition of IA_2662
            Device device32 = new Device();
            // Forty-eight channels each way give twelve-character fields: 48 / 4 = 12. The command
            // list has no DIO entry: RDO takes the third position and DI follows it.
            device32.Name = "IA_2662";
            device32.Description = "96-ch Pluggable Digital I/O Controller, Ethernet TCP/IP";
            device32.Version = "U";

            IAMode mode32 = new IAMode();
            mode32.DIChannelCount = 48;
            mode32.DOChannelCount = 48;
            mode32.AIChannelCount = 0;
            mode32.AOChannelCount = 0;
            mode32.CNChannelCount = 0;

            IACommand cmd32_0 = new IACommand();
            cmd32_0.Name = "NM";
            cmd32_0.Description = "Read device name";
            cmd32_0.Format = "?aa0";
            cmd32_0.Response = "_NNNN";
            mode32.IACommands.Add(cmd32_0);

            IACommand cmd32_1 = new IACommand();
            cmd32_1.Name = "VER";
            cmd32_1.Description = "Read device version";
            cmd32_1.Format = "?aa1";
            cmd32_1.Response = "_vvvv";
            mode32.IACommands.Add(cmd32_1);

            IACommand cmd32_2 = new IACommand();
            // RDO here uses the shared ?aa2 request and replies with a twelve-character r field.
            cmd32_2.Name = "RDO";
            cmd32_2.Description = "Read device digital outputs";
            cmd32_2.Format = "?aa2";
            cmd32_2.Response = "_rrrrrrrrrrrr";
            mode32.IACommands.Add(cmd32_2);

            IACommand cmd32_3 = new IACommand();
            cmd32_3.Name = "DI";
            cmd32_3.Description = "Read device digital inputs";
            // The only DI entry in the table that does not use ?aa2. It sends ?aaI and expects a
            // twelve-character d field.
            cmd32_3.Format = "?aaI";
            cmd32_3.Response = "_dddddddddddd";
            mode32.IACommands.Add(cmd32_3);

            IACommand cmd32_4 = new IACommand();
            cmd32_4.Name = "DO";
            cmd32_4.Description = "Write device digital outputs/Set relays state";
            cmd32_4.Format = "!aa2dddddddddddd";
            cmd32_4.Response = "_oooooooooooo";
            mode32.IACommands.Add(cmd32_4);

            IACommand cmd32_5 = new IACommand();
            cmd32_5.Name = "DS";
            cmd32_5.Description = "Set device digital bit(channel)";
            cmd32_5.Format = "!aa3bb";
            cmd32_5.Response = "|Sbb";
            mode32.IACommands.Add(cmd32_5);

            IACommand cmd32_6 = new IACommand();
            cmd32_6.Name = "DC";
            cmd32_6.Description = "Clear device digital bit(channel)";
            cmd32_6.Format = "!aa4bb";
            cmd32_6.Response = "|Cbb";
            mode32.IACommands.Add(cmd32_6);

            // Both bit counts are set to 0 explicitly, matching the zero analog channel counts
            // above. The range fields are not assigned.
            mode32.AIBits = 0;
            mode32.AOBits = 0;

            device32.IAModes.Add(mode32);

            list.Add(device32);

            // Initial Definition of IA_3121
            Device device33 = new Device();
            // Same Description and 32-output template set as IA_3131. The DIO Description here
            // says outputs only.
            device33.Name = "IA_3121";
            device33.Description = "32-ch Relay";
            device33.Version = "U";

            IAMode mode33 = new IAMode();
            mode33.DIChannelCount = 0;
            mode33.DOChannelCount = 32;
            mode33.AIChannelCount = 0;
            mode33.AOChannelCount = 0;
            mode33.CNChannelCount = 0;

            IACommand cmd33_0 = new IACommand();
            cmd33_0.Name = "NM";
            cmd33_0.Description = "Read device name";
            cmd33_0.Format = "?aa0";
            cmd33_0.Response = "_NNNN";
            mode33.IACommands.Add(cmd33_0);

            IACommand cmd33_1 = new IACommand();
            cmd33_1.Name = "VER";
            cmd33_1.Description = "Read device version";
            cmd33_1.Format = "?aa1";
            cmd33_1.Response = "_vvvv";
            mode33.IACommands.Add(cmd33_1);

            IACommand cmd33_2 = new IACommand();
            cmd33_2.Name = "DIO";
            // Only the Description text differs from the corresponding IA_3131 entry. Format and
            // Response are the same.
            cmd33_2.Description = "Read device digital outputs";
            cmd33_2.Format = "?aa2";
            cmd33_2.Response = "_oooooooo";
            mode33.IACommands.Add(cmd33_2);

            IACommand cmd33_3 = new IACommand();
            cmd33_3.Name = "RDO";
            cmd33_3.Description = "Read device digital output";
            cmd33_3.Format = "?aa2";
            cmd33_3.Response = "_rrrrrrrr";
            mode33.IACommands.Add(cmd33_3);

            IACommand cmd33_4 = new IACommand();
            cmd33_4.Name = "DO";
            cmd33_4.Description = "Write device digital outputs/Set relays state";
            cmd33_4.Format = "!aa2dddddddd";
            cmd33_4.Response = "_oooooooo";
            mode33.IACommands.Add(cmd33_4);

            IACommand cmd33_5 = new IACommand();
            cmd33_5.Name = "DS";
            cmd33_5.Description = "Set device digital bit(channel)";
            cmd33_5.Format = "!aa3bb";
            cmd33_5.Response = "|Sbb";
            mode33.IACommands.Add(cmd33_5);

            IACommand cmd33_6 = new IACommand();
            cmd33_6.Name = "DC";
            cmd33_6.Description = "Clear device digital bit(channel)";
            cmd33_6.Format = "!aa4bb";
            cmd33_6.Response = "|Cbb";
            mode33.IACommands.Add(cmd33_6);

            device33.IAModes.Add(mode33);
            list.Add(device33);
            // Initial Definition of IA_2112
            Device device34 = new Device();
            // First of two entries named IA_2112; this one has Version U. It keeps 16 inputs but
            // its fourth command is RDO rather than DI, so the list is NM, VER, DIO, RDO, DO, DS,
            // DC.
            device34.Name = "IA_2112";
            device34.Description = "16-ch 2Amp @ 30VDC Common Shared SPDT and 16 DI, USB Relay Controller Board";
            device34.Version = "U";

            IAMode mode34 = new IAMode();
            mode34.DIChannelCount = 16;
            mode34.DOChannelCount = 16;
            mode34.AIChannelCount = 0;
            mode34.AOChannelCount = 0;
            mode34.CNChannelCount = 0;

            IACommand cmd34_0 = new IACommand();
            cmd34_0.Name = "NM";
            cmd34_0.Description = "Read device name";
            cmd34_0.Format = "?aa0";
            cmd34_0.Response = "_NNNN";
            mode34.IACommands.Add(cmd34_0);

            IACommand cmd34_1 = new IACommand();
            cmd34_1.Name = "VER";
            cmd34_1.Description = "Read device version";
            cmd34_1.Format = "?aa1";
            cmd34_1.Response = "_vvvv";
            mode34.IACommands.Add(cmd34_1);

            IACommand cmd34_2 = new IACommand();
            cmd34_2.Name = "DIO";
            cmd34_2.Description = "Read device digital inputs and outputs";
            cmd34_2.Format = "?aa2";
            cmd34_2.Response = "_ddddoooo";
            mode34.IACommands.Add(cmd34_2);

            IACommand cmd34_3 = new IACommand();
            cmd34_3.Name = "RDO";
            cmd34_3.Description = "Read device digital output";
            cmd34_3.Format = "?aa2";
            // Unlike the output-only boards, this RDO reply includes the four-character input
            // field ahead of the r field, giving _ddddrrrr.
            cmd34_3.Response = "_ddddrrrr";
            mode34.IACommands.Add(cmd34_3);

            IACommand cmd34_4 = new IACommand();
            cmd34_4.Name = "DO";
            cmd34_4.Description = "Write device digital outputs/Set relays state";
            cmd34_4.Format = "!aa2dddd";
            cmd34_4.Response = "_oooo";
            mode34.IACommands.Add(cmd34_4);

            IACommand cmd34_5 = new IACommand();
            cmd34_5.Name = "DS";
            cmd34_5.Description = "Set device digital bit(channel)";
            cmd34_5.Format = "!aa3bb";
            cmd34_5.Response = "|Sbb";
            mode34.IACommands.Add(cmd34_5);

            IACommand cmd34_6 = new IACommand();
            cmd34_6.Name = "DC";
            cmd34_6.Description = "Clear device digital bit(channel)";
            cmd34_6.Format = "!aa4bb";
            cmd34_6.Response = "|Cbb";
            mode34.IACommands.Add(cmd34_6);

            device34.IAModes.Add(mode34);
            list.Add(device34);
            // Initial Definition of IA_2151
            Device device35 = new Device();
            // Input-only board with the five-command list also used by IA_3123. Forty-eight inputs
            // give twelve characters in the DI reply.
            device35.Name = "IA_2151";
            device35.Description = "48-ch Digital Input ";
            device35.Version = "U";

            IAMode mode35 = new IAMode();
            mode35.DIChannelCount = 48;
            mode35.DOChannelCount = 0;
            mode35.AIChannelCount = 0;
            mode35.AOChannelCount = 0;
            mode35.CNChannelCount = 0;

            IACommand cmd35_0 = new IACommand();
            cmd35_0.Name = "NM";
            cmd35_0.Description = "Read device name";
            cmd35_0.Format = "?aa0";
            cmd35_0.Response = "_NNNN";
            mode35.IACommands.Add(cmd35_0);

            IACommand cmd35_1 = new IACommand();
            cmd35_1.Name = "VER";
            cmd35_1.Description = "Read device version";
            cmd35_1.Format = "?aa1";
            cmd35_1.Response = "_vvvv";
            mode35.IACommands.Add(cmd35_1);

            IACommand cmd35_2 = new IACommand();
            cmd35_2.Name = "DI";
            cmd35_2.Description = "Read device digital inputs";
            cmd35_2.Format = "?aa2";
            cmd35_2.Response = "_dddddddddddd";
            mode35.IACommands.Add(cmd35_2);

            IACommand cmd35_3 = new IACommand();
            cmd35_3.Name = "DS";
            cmd35_3.Description = "Set device digital bit(channel)";
            cmd35_3.Format = "!aa3bb";
            cmd35_3.Response = "|Sbb";
            mode35.IACommands.Add(cmd35_3);

            IACommand cmd35_4 = new IACommand();
            cmd35_4.Name = "DC";
            cmd35_4.Description = "Clear device digital bit(channel)";
            cmd35_4.Format = "!aa4bb";
            cmd35_4.Response = "|Cbb";
            mode35.IACommands.Add(cmd35_4);

            // Bit counts are set to 0 explicitly; the range fields are not assigned.
            mode35.AIBits = 0;
            mode35.AOBits = 0;

            device35.IAModes.Add(mode35);

            list.Add(device35);

            // Initial Definition of IA_2216
            Device device36 = new Device();
            // The only entry with Version P. It has sixteen outputs and no inputs.
            device36.Name = "IA_2216";
            device36.Description = "16-ch 10Amp Relays RS-232 Controlled Module";
            device36.Version = "P";

            IAMode mode36 = new IAMode();
            mode36.DIChannelCount = 0;
            mode36.DOChannelCount = 16;
            mode36.AIChannelCount = 0;
            mode36.AOChannelCount = 0;
            mode36.CNChannelCount = 0;

            IACommand cmd36_0 = new IACommand();
            cmd36_0.Name = "NM";
            cmd36_0.Description = "Read device name";
            cmd36_0.Format = "?aa0";
            cmd36_0.Response = "_NNNN";
            mode36.IACommands.Add(cmd36_0);

            IACommand cmd36_1 = new IACommand();
            cmd36_1.Name = "VER";
            cmd36_1.Description = "Read device version";
            cmd36_1.Format = "?aa1";
            cmd36_1.Response = "_vvvv";
            mode36.IACommands.Add(cmd36_1);

            IACommand cmd36_2 = new IACommand();
            cmd36_2.Name = "DIO";
            cmd36_2.Description = "Read device digital outputs";
            cmd36_2.Format = "?aa2";
            cmd36_2.Response = "_oooo";
            mode36.IACommands.Add(cmd36_2);

            IACommand cmd36_3 = new IACommand();
            cmd36_3.Name = "RDO";
            cmd36_3.Description = "Read device digital output";
            cmd36_3.Format = "?aa2";
            // The RDO reply here is _oooo, the same as DIO's, whereas the other output-only boards
            // use r in their RDO reply.
            cmd36_3.Response = "_oooo";
            mode36.IACommands.Add(cmd36_3);

            IACommand cmd36_4 = new IACommand();
            cmd36_4.Name = "DO";
            cmd36_4.Description = "Write device digital outputs/Set relays state";
            cmd36_4.Format = "!aa2dddd";
            cmd36_4.Response = "_oooo";
            mode36.IACommands.Add(cmd36_4);

            IACommand cmd36_5 = new IACommand();
            cmd36_5.Name = "DS";
            cmd36_5.Description = "Set device digital bit(channel)";
            cmd36_5.Format = "!aa3bb";
            cmd36_5.Response = "|Sbb";
            mode36.IACommands.Add(cmd36_5);

            IACommand cmd36_6 = new IACommand();
            cmd36_6.Name = "DC";
            cmd36_6.Description = "Clear device digital bit(channel)";
            cmd36_6.Format = "!aa4bb";
            cmd36_6.Response = "|Cbb";
            mode36.IACommands.Add(cmd36_6);

            device36.IAModes.Add(mode36);
            list.Add(device36);
            // Initial Definition of IA_2522
            Device device37 = new Device();
            // Three inputs and two relays, both within the two-character limit, so the reply is
            // _ddoo and DO is !aa2dd.
            device37.Name = "IA_2522";
            device37.Description = "2-ch Relay, 3-ch Digital Input & Event Counter, USB";
            device37.Version = "U";

            IAMode mode37 = new IAMode();
            mode37.DIChannelCount = 3;
            mode37.DOChannelCount = 2;
            mode37.AIChannelCount = 0;
            mode37.AOChannelCount = 0;
            mode37.CNChannelCount = 0;

            IACommand cmd37_0 = new IACommand();
            cmd37_0.Name = "NM";
            cmd37_0.Description = "Read device name";
            cmd37_0.Format = "?aa0";
            cmd37_0.Response = "_NNNN";
            mode37.IACommands.Add(cmd37_0);

            IACommand cmd37_1 = new IACommand();
            cmd37_1.Name = "VER";
            cmd37_1.Description = "Read device version";
            cmd37_1.Format = "?aa1";
            cmd37_1.Response = "_vvvv";
            mode37.IACommands.Add(cmd37_1);

            IACommand cmd37_2 = new IACommand();
            cmd37_2.Name = "DIO";
            cmd37_2.Description = "Read device digital inputs";
            cmd37_2.Format = "?aa2";
            cmd37_2.Response = "_ddoo";
            mode37.IACommands.Add(cmd37_2);

            IACommand cmd37_3 = new IACommand();
            cmd37_3.Name = "DI";
            cmd37_3.Description = "Read device digital inputs";
            cmd37_3.Format = "?aa2";
            cmd37_3.Response = "_ddoo";
            mode37.IACommands.Add(cmd37_3);

            IACommand cmd37_4 = new IACommand();
            cmd37_4.Name = "DO";
            cmd37_4.Description = "Write device digital outputs/Set relays state";
            cmd37_4.Format = "!aa2dd";
            cmd37_4.Response = "_oo";
            mode37.IACommands.Add(cmd37_4);

            IACommand cmd37_5 = new IACommand();
            cmd37_5.Name = "DS";
            cmd37_5.Description = "Set device digital bit(channel)";
            cmd37_5.Format = "!aa3bb";
            cmd37_5.Response = "|Sbb";
            mode37.IACommands.Add(cmd37_5);

            IACommand cmd37_6 = new IACommand();
            cmd37_6.Name = "DC";
            cmd37_6.Description = "Clear device digital bit(channel)";
            cmd37_6.Format = "!aa4bb";
            cmd37_6.Response = "|Cbb";
            mode37.IACommands.Add(cmd37_6);

            device37.IAModes.Add(mode37);
            list.Add(device37);
            // Initial Definition of IA_2540
            Device device38 = new Device();
            // Analog-input board with relays but no digital inputs, so there is no DI entry and
            // DIO replies with only the output field _oo. That leaves seven commands, with AI
            // placed after DO.
            device38.Name = "IA_2540";
            device38.Description = "Dual Analog IN, Dual Relay";
            device38.Version = "U";

            IAMode mode38 = new IAMode();
            mode38.DIChannelCount = 0;
            mode38.DOChannelCount = 2;
            mode38.AIChannelCount = 2;
            mode38.AOChannelCount = 0;
            mode38.CNChannelCount = 0;

            IACommand cmd38_0 = new IACommand();
            cmd38_0.Name = "NM";
            cmd38_0.Description = "Read device name";
            cmd38_0.Format = "?aa0";
            cmd38_0.Response = "_NNNN";
            mode38.IACommands.Add(cmd38_0);

            IACommand cmd38_1 = new IACommand();
            cmd38_1.Name = "VER";
            cmd38_1.Description = "Read device version";
            cmd38_1.Format = "?aa1";
            cmd38_1.Response = "_vvvv";
            mode38.IACommands.Add(cmd38_1);

            IACommand cmd38_2 = new IACommand();
            cmd38_2.Name = "DIO";
            cmd38_2.Description = "Read device digital outputs";
            cmd38_2.Format = "?aa2";
            cmd38_2.Response = "_oo";
            mode38.IACommands.Add(cmd38_2);

            IACommand cmd38_3 = new IACommand();
            // With no DI entry, DO moves up to the fourth position, index 3 in this mode's list,
            // one place earlier than on IA_3340 and IA_3741.
            cmd38_3.Name = "DO";
            cmd38_3.Description = "Write device digital outputs/Set relays state";
            cmd38_3.Format = "!aa2dd";
            cmd38_3.Response = "_oo";
            mode38.IACommands.Add(cmd38_3);

            IACommand cmd38_4 = new IACommand();
            cmd38_4.Name = "AI";
            cmd38_4.Description = "Read analog input state";
            cmd38_4.Format = "?aaAn";
            cmd38_4.Response = "_VVVV";
            mode38.IACommands.Add(cmd38_4);

            IACommand cmd38_5 = new IACommand();
            cmd38_5.Name = "DS";
            cmd38_5.Description = "Set device digital bit(channel)";
            cmd38_5.Format = "!aa3bb";
            cmd38_5.Response = "|Sbb";
            mode38.IACommands.Add(cmd38_5);

            IACommand cmd38_6 = new IACommand();
            cmd38_6.Name = "DC";
            cmd38_6.Description = "Clear device digital bit(channel)";
            cmd38_6.Format = "!aa4bb";
            cmd38_6.Response = "|Cbb";
            mode38.IACommands.Add(cmd38_6);

            // Same raw range of 0 to 65535 and real range of 0.0 to 5.0 as IA_3340, with AIBits
            // 16.
            mode38.RawRangeMin = 0;
            mode38.RawRangeMax = 65535;
            mode38.RealRangeMin = 0.0F;
            mode38.RealRangeMax = 5.0F;
            mode38.AIBits = 16;
            mode38.AOBits = 0;

            device38.IAModes.Add(mode38);

            list.Add(device38);

            // Initial Definition of IA_3135
            Device device39 = new Device();
            // Identical in every field except Name to IA_3088 earlier in the list.
            device39.Name = "IA_3135";
            device39.Description = "8-ch Power Relay, 8-ch Digital Input w.Panel, RS-232 / 485";
            device39.Version = "U";

            IAMode mode39 = new IAMode();
            mode39.DIChannelCount = 8;
            mode39.DOChannelCount = 8;
            mode39.AIChannelCount = 0;
            mode39.AOChannelCount = 0;
            mode39.CNChannelCount = 0;

            IACommand cmd39_0 = new IACommand();
            cmd39_0.Name = "NM";
            cmd39_0.Description = "Read device name";
            cmd39_0.Format = "?aa0";
            cmd39_0.Response = "_NNNN";
            mode39.IACommands.Add(cmd39_0);

            IACommand cmd39_1 = new IACommand();
            cmd39_1.Name = "VER";
            cmd39_1.Description = "Read device version";
            cmd39_1.Format = "?aa1";
            cmd39_1.Response = "_vvvv";
            mode39.IACommands.Add(cmd39_1);

            IACommand cmd39_2 = new IACommand();
            cmd39_2.Name = "DIO";
            cmd39_2.Description = "Read device digital inputs and outputs";
            cmd39_2.Format = "?aa2";
            cmd39_2.Response = "_ddoo";
            mode39.IACommands.Add(cmd39_2);

            IACommand cmd39_3 = new IACommand();
            cmd39_3.Name = "DI";
            cmd39_3.Description = "Read device digital inputs";
            cmd39_3.Format = "?aa2";
            cmd39_3.Response = "_ddoo";
            mode39.IACommands.Add(cmd39_3);

            IACommand cmd39_4 = new IACommand();
            cmd39_4.Name = "DO";
            cmd39_4.Description = "Write device digital outputs/Set relays state";
            cmd39_4.Format = "!aa2dd";
            cmd39_4.Response = "_oo";
            mode39.IACommands.Add(cmd39_4);

            IACommand cmd39_5 = new IACommand();
            cmd39_5.Name = "DS";
            cmd39_5.Description = "Set device digital bit(channel)";
            cmd39_5.Format = "!aa3bb";
            cmd39_5.Response = "|Sbb";
            mode39.IACommands.Add(cmd39_5);

            IACommand cmd39_6 = new IACommand();
            cmd39_6.Name = "DC";
            cmd39_6.Description = "Clear device digital bit(channel)";
            cmd39_6.Format = "!aa4bb";
            cmd39_6.Response = "|Cbb";
            mode39.IACommands.Add(cmd39_6);

            device39.IAModes.Add(mode39);

            list.Add(device39);

            // Initial Definition of IA_3721
            Device device40 = new Device();
            // Same Description and counts as IA_1622. Its DIO and DI replies use _ddoo where
            // IA_1622 uses _ddrr.
            device40.Name = "IA_3721";
            device40.Description = "2 Relays, 2 Digital Inputs, USB Handy Enclosed Controlled Module";
            device40.Version = "U";

            IAMode mode40 = new IAMode();
            mode40.DIChannelCount = 2;
            mode40.DOChannelCount = 2;
            mode40.AIChannelCount = 0;
            mode40.AOChannelCount = 0;
            mode40.CNChannelCount = 0;

            IACommand cmd40_0 = new IACommand();
            cmd40_0.Name = "NM";
            cmd40_0.Description = "Read device name";
            cmd40_0.Format = "?aa0";
            cmd40_0.Response = "_NNNN";
            mode40.IACommands.Add(cmd40_0);

            IACommand cmd40_1 = new IACommand();
            cmd40_1.Name = "VER";
            cmd40_1.Description = "Read device version";
            cmd40_1.Format = "?aa1";
            cmd40_1.Response = "_vvvv";
            mode40.IACommands.Add(cmd40_1);

            IACommand cmd40_2 = new IACommand();
            cmd40_2.Name = "DIO";
            cmd40_2.Description = "Read device digital inputs";
            cmd40_2.Format = "?aa2";
            cmd40_2.Response = "_ddoo";
            mode40.IACommands.Add(cmd40_2);

            IACommand cmd40_3 = new IACommand();
            cmd40_3.Name = "DI";
            cmd40_3.Description = "Read device digital inputs";
            cmd40_3.Format = "?aa2";
            cmd40_3.Response = "_ddoo";
            mode40.IACommands.Add(cmd40_3);

            IACommand cmd40_4 = new IACommand();
            cmd40_4.Name = "DO";
            cmd40_4.Description = "Write device digital outputs/Set relays state";
            cmd40_4.Format = "!aa2dd";
            cmd40_4.Response = "_oo";
            mode40.IACommands.Add(cmd40_4);

            IACommand cmd40_5 = new IACommand();
            cmd40_5.Name = "DS";
            cmd40_5.Description = "Set device digital bit(channel)";
            cmd40_5.Format = "!aa3bb";
            cmd40_5.Response = "|Sbb";
            mode40.IACommands.Add(cmd40_5);

            IACommand cmd40_6 = new IACommand();
            cmd40_6.Name = "DC";
            cmd40_6.Description = "Clear device digital bit(channel)";
            cmd40_6.Format = "!aa4bb";
            cmd40_6.Response = "|Cbb";
            mode40.IACommands.Add(cmd40_6);

            device40.IAModes.Add(mode40);

            list.Add(device40);

            // Initial Definition of IA_3741
            Device device41 = new Device();
            // Matches IA_3340 field for field, including the eight commands and the analog ranges
            // and bits; only the Name differs.
            device41.Name = "IA_3741";
            device41.Description = "Dual Analog IN, Dual Digital IN, Dual Relay";
            device41.Version = "U";

            IAMode mode41 = new IAMode();
            mode41.DIChannelCount = 2;
            mode41.DOChannelCount = 2;
            mode41.AIChannelCount = 2;
            mode41.AOChannelCount = 0;
            mode41.CNChannelCount = 0;

            IACommand cmd41_0 = new IACommand();
            cmd41_0.Name = "NM";
            cmd41_0.Description = "Read device name";
            cmd41_0.Format = "?aa0";
            cmd41_0.Response = "_NNNN";
            mode41.IACommands.Add(cmd41_0);

            IACommand cmd41_1 = new IACommand();
            cmd41_1.Name = "VER";
            cmd41_1.Description = "Read device version";
            cmd41_1.Format = "?aa1";
            cmd41_1.Response = "_vvvv";
            mode41.IACommands.Add(cmd41_1);

            IACommand cmd41_2 = new IACommand();
            cmd41_2.Name = "DIO";
            cmd41_2.Description = "Read device digital inputs and outputs";
            cmd41_2.Format = "?aa2";
            cmd41_2.Response = "_ddoo";
            mode41.IACommands.Add(cmd41_2);

            IACommand cmd41_3 = new IACommand();
            cmd41_3.Name = "DI";
            cmd41_3.Description = "Read device digital inputs";
            cmd41_3.Format = "?aa2";
            cmd41_3.Response = "_ddoo";
            mode41.IACommands.Add(cmd41_3);

            IACommand cmd41_4 = new IACommand();
            cmd41_4.Name = "DO";
            cmd41_4.Description = "Write device digital outputs/Set relays state";
            cmd41_4.Format = "!aa2dd";
            cmd41_4.Response = "_oo";
            mode41.IACommands.Add(cmd41_4);

            IACommand cmd41_5 = new IACommand();
            cmd41_5.Name = "AI";
            cmd41_5.Description = "Read analog input state";
            cmd41_5.Format = "?aaAn";
            cmd41_5.Response = "_VVVV";
            mode41.IACommands.Add(cmd41_5);

            IACommand cmd41_6 = new IACommand();
            cmd41_6.Name = "DS";
            cmd41_6.Description = "Set device digital bit(channel)";
            cmd41_6.Format = "!aa3bb";
            cmd41_6.Response = "|Sbb";
            mode41.IACommands.Add(cmd41_6);

            IACommand cmd41_7 = new IACommand();
            cmd41_7.Name = "DC";
            cmd41_7.Description = "Clear device digital bit(channel)";
            cmd41_7.Format = "!aa4bb";
            cmd41_7.Response = "|Cbb";
            mode41.IACommands.Add(cmd41_7);

            mode41.RawRangeMin = 0;
            mode41.RawRangeMax = 65535;
            mode41.RealRangeMin = 0.0F;
            mode41.RealRangeMax = 5.0F;
            mode41.AIBits = 16;
            mode41.AOBits = 0;

            device41.IAModes.Add(mode41);

            list.Add(device41);

            // Initial Definition of IA_3124
            Device device42 = new Device();
            // Same Description, counts and six-character templates as IA_3127.
            device42.Name = "IA_3124";
            device42.Description = "24-ch, 2 Amp Relay, 24-ch Digital Input, USB Relay Controller";
            device42.Version = "U";

            IAMode mode42 = new IAMode();
            mode42.DIChannelCount = 24;
            mode42.DOChannelCount = 24;
            mode42.AIChannelCount = 0;
            mode42.AOChannelCount = 0;
            mode42.CNChannelCount = 0;

            IACommand cmd42_0 = new IACommand();
            cmd42_0.Name = "NM";
            cmd42_0.Description = "Read device name";
            cmd42_0.Format = "?aa0";
            cmd42_0.Response = "_NNNN";
            mode42.IACommands.Add(cmd42_0);

            IACommand cmd42_1 = new IACommand();
            cmd42_1.Name = "VER";
            cmd42_1.Description = "Read device version";
            cmd42_1.Format = "?aa1";
            cmd42_1.Response = "_vvvv";
            mode42.IACommands.Add(cmd42_1);

            IACommand cmd42_2 = new IACommand();
            cmd42_2.Name = "DIO";
            cmd42_2.Description = "Read device digital inputs and outputs";
            cmd42_2.Format = "?aa2";
            cmd42_2.Response = "_ddddddoooooo";
            mode42.IACommands.Add(cmd42_2);

            IACommand cmd42_3 = new IACommand();
            cmd42_3.Name = "DI";
            cmd42_3.Description = "Read device digital inputs";
            cmd42_3.Format = "?aa2";
            cmd42_3.Response = "_ddddddoooooo";
            mode42.IACommands.Add(cmd42_3);

            IACommand cmd42_4 = new IACommand();
            cmd42_4.Name = "DO";
            cmd42_4.Description = "Write device digital outputs/Set relays state";
            cmd42_4.Format = "!aa2dddddd";
            cmd42_4.Response = "_oooooo";
            mode42.IACommands.Add(cmd42_4);

            IACommand cmd42_5 = new IACommand();
            cmd42_5.Name = "DS";
            cmd42_5.Description = "Set device digital bit(channel)";
            cmd42_5.Format = "!aa3bb";
            cmd42_5.Response = "|Sbb";
            mode42.IACommands.Add(cmd42_5);

            IACommand cmd42_6 = new IACommand();
            cmd42_6.Name = "DC";
            cmd42_6.Description = "Clear device digital bit(channel)";
            cmd42_6.Format = "!aa4bb";
            cmd42_6.Response = "|Cbb";
            mode42.IACommands.Add(cmd42_6);

            device42.IAModes.Add(mode42);

            list.Add(device42);

            // Initial Definition of IA_2112
            Device device43 = new Device();
            // Second entry named IA_2112, with Version E and a different Description from the
            // earlier U entry. Its fourth command is DI rather than RDO, and its read replies are
            // _ddddoooo.
            device43.Name = "IA_2112";
            device43.Description = "16-ch Power Relay, 16-ch Digital Inputs";
            device43.Version = "E";

            IAMode mode43 = new IAMode();
            mode43.DIChannelCount = 16;
            mode43.DOChannelCount = 16;
            mode43.AIChannelCount = 0;
            mode43.AOChannelCount = 0;
            mode43.CNChannelCount = 0;

            IACommand cmd43_0 = new IACommand();
            cmd43_0.Name = "NM";
            cmd43_0.Description = "Read device name";
            cmd43_0.Format = "?aa0";
            cmd43_0.Response = "_NNNN";
            mode43.IACommands.Add(cmd43_0);

            IACommand cmd43_1 = new IACommand();
            cmd43_1.Name = "VER";
            cmd43_1.Description = "Read device version";
            cmd43_1.Format = "?aa1";
            cmd43_1.Response = "_vvvv";
            mode43.IACommands.Add(cmd43_1);

            IACommand cmd43_2 = new IACommand();
            cmd43_2.Name = "DIO";
            cmd43_2.Description = "Read device digital inputs and outputs";
            cmd43_2.Format = "?aa2";
            cmd43_2.Response = "_ddddoooo";
            mode43.IACommands.Add(cmd43_2);

            IACommand cmd43_3 = new IACommand();
            cmd43_3.Name = "DI";
            cmd43_3.Description = "Read device digital inputs";
            cmd43_3.Format = "?aa2";
            cmd43_3.Response = "_ddddoooo";
            mode43.IACommands.Add(cmd43_3);

            IACommand cmd43_4 = new IACommand();
            cmd43_4.Name = "DO";
            cmd43_4.Description = "Write device digital outputs/Set relays state";
            cmd43_4.Format = "!aa2dddd";
            cmd43_4.Response = "_oooo";
            mode43.IACommands.Add(cmd43_4);

            IACommand cmd43_5 = new IACommand();
            cmd43_5.Name = "DS";
            cmd43_5.Description = "Set device digital bit(channel)";
            cmd43_5.Format = "!aa3bb";
            cmd43_5.Response = "|Sbb";
            mode43.IACommands.Add(cmd43_5);

            IACommand cmd43_6 = new IACommand();
            cmd43_6.Name = "DC";
            cmd43_6.Description = "Clear device digital bit(channel)";
            cmd43_6.Format = "!aa4bb";
            cmd43_6.Response = "|Cbb";
            mode43.IACommands.Add(cmd43_6);

            device43.IAModes.Add(mode43);
            // Final append, making 43 entries in total.
            list.Add(device43);
            // The list goes back to the caller without being stored on the instance. Only
            // CreateDefaultFile assigns it to IADictionaryDevices.
            return list;
        }

        /// <summary>
        /// Writes the built-in table to the given path, discarding the instance's current device
        /// list first. There is no try/catch here, so any exception from building the table or from
        /// XmlSerializerHelper.Save reaches the caller.
        /// </summary>
        public void CreateDefaultFile(string dictionaryFile)
        {
            // Assigning replaces the list reference outright. Devices previously loaded or added
            // to this instance are dropped from it and from the saved file, while any other
            // reference to the old list keeps its contents.
            IADictionaryDevices = InitDefaultDevices();

            // A helper is created on each call and typed to IADeviceDictionary, so the whole root
            // object, both fields included, is what gets written.
            XmlSerializerHelper<IADeviceDictionary> depotSerializerHelper = new XmlSerializerHelper<IADeviceDictionary>();
            // The instance itself is passed, so the file reflects its state at this moment: the
            // freshly built device list plus whatever IADictionaryVersion the caller set before.
            depotSerializerHelper.Save(dictionaryFile, this);
        }
    }
}
