/*
 * Defines four int-backed enums, each tagged with a fixed Guid attribute from
 * System.Runtime.InteropServices, covering burn error codes, burn progress stages, target device
 * kinds and product information keys; every enum reserves 0 for its None member.
 */
using System.Runtime.InteropServices;

namespace IMServeLib
{
    /// <summary>
    /// Members carry explicit values, so reordering them keeps each numeric code unchanged.
    /// </summary>
    [Guid("42120E95-4C34-4D12-BD3C-F90EE223B4D5")]
    public enum BurnError : int
    {
        BER_None = 0,
        BER_WriteError = 1,
        BER_InvalidMedia = 2,
        BER_NoMedia = 3,
        BER_NoSpace = 4,
        BER_Cancelled = 5,
    }

    [Guid("CD05B98F-5CE7-4E45-A752-33596D1032D8")]
    public enum BurnStatus : int
    {
        BS_None = 0,
        BS_Initializing = 1,
        BS_Formatting = 2,
        BS_Copying = 3,
        BS_Finalizing = 4,
    }

    [Guid("D66AF999-DD38-49B1-B8E5-29F6ADF2D831")]
    public enum DeviceType : int
    {
        DT_None = 0,
        DT_Optical = 1,
        DT_UsbDrive = 2,
    }

    /// <summary>
    /// Each value names one piece of product information.
    /// </summary>
    [Guid("55C7EAEE-686C-4666-A995-168DF9BF2A43")]
    public enum ProductInfo : int
    {
        PI_None = 0,
        PI_Full_Name = 1,
        PI_Short_Name = 2,
        PI_Version_Number = 3,
        PI_Purchase_Url = 4,
        PI_Manufacturer = 5,
        PI_Upgrade_Url = 6,
    }
}
