/*
 * Result codes returned by the library's calls, printed by the example through their names.
 * Members have implicit values in declaration order, IA_OK 0 up to
 * IA_ERROR_INVALID_DEVICE_FOR_ACTION 18. Inserting a member anywhere but the end renumbers those
 * after it, which matters wherever codes are kept as numbers.
 */
using System.ComponentModel;

namespace ZALRARIA
{
    /// <summary>
    /// Result codes of the library. Every member carries a Description, which GetErrorMessage
    /// returns.
    /// </summary>
    public enum IAError
    {
        /// <summary>
        /// As the zero value, IA_OK is also what default(IAError) and an unset field hold.
        /// </summary>
        [Description("The operation completed successfully.")]
        IA_OK,

        [Description("An unknown error occurred.")]
        IA_ERROR_UNKNOWN,

        [Description("The device is busy with another transfer or detection.")]
        IA_ERROR_DEVICE_BUSY,

        [Description("The device did not answer in time.")]
        IA_ERROR_DEVICE_TIMEOUT,

        [Description("The connection to the Ethernet device timed out.")]
        IA_ERROR_TCP_DEVICE_CONNECT_TIMEOUT,

        /// <summary>
        /// XmlSerializerHelper.Read throws an IAException with this code when the file does not
        /// exist, before any parsing.
        /// </summary>
        [Description("The device dictionary file was not found.")]
        IA_ERROR_DEVICE_DICTIONARY_NOT_FOUND,

        [Description("The device dictionary has no entry for this device name.")]
        IA_ERROR_DEVICE_DICTIONARY_INVALID,

        [Description("The device dictionary file could not be created.")]
        IA_ERROR_FAILED_CREATE_DICTIONARY,

        /// <summary>
        /// One code serves both directions, digital input and digital output.
        /// </summary>
        [Description("The device does not support digital input or output.")]
        IA_ERROR_DEVICE_DI_FUNCTION_NOT_SUPPORTED,

        [Description("The device does not support analog input or output.")]
        IA_ERROR_DEVICE_AI_FUNCTION_NOT_SUPPORTED,

        [Description("The device interface is not supported.")]
        IA_ERROR_DEVICE_INTERFACE_NOT_SUPPORTED,

        [Description("The device list has not been initialized.")]
        IA_ERROR_DEVICE_NOT_INITIALIZED,

        [Description("No device with this unique ID is listed.")]
        IA_ERROR_DEVICE_UNIQUEID_NOT_LISTED,

        [Description("A device is not responding.")]
        IA_ERROR_FAILED_DEVICE_NOT_RESPONDING,

        [Description("The device map file could not be read.")]
        IA_ERROR_FAILED_READ_DEVICE_MAP,

        [Description("An attribute value is invalid.")]
        IA_ERROR_INVALID_ATTRIBUTE,

        [Description("The COM port could not be opened: access denied or missing.")]
        IA_ERROR_INVALID_COM_ACCESS_DENIED,

        [Description("The device has no COM port to communicate through.")]
        IA_ERROR_INVALID_COM_DEVICE,

        [Description("This action is not valid for this device.")]
        IA_ERROR_INVALID_DEVICE_FOR_ACTION
    }
}
