/*
 * Declares the engine as the program calls it: a list of mounted ISOs, watched folders, a
 * relocation folder, licence state, and devices to burn to, with a burn's progress read by
 * polling.
 */
namespace IMServeLib
{
    /// <summary>
    /// The engine's interface as the program calls it. Parameterised properties are written as
    /// their get_X methods, the way the callers use them.
    /// </summary>
    public interface IMHost
    {
        void SyncStartup();
        string GetProductInfo(ProductInfo info);
        void FlushSettings();

        int MountedIsoCount { get; }
        /// <summary>
        /// Gives the mounted ISO at an index from 0 to MountedIsoCount minus one.
        /// </summary>
        string this[int index] { get; }
        bool get_IsIsoInMountList(string isoName);
        void MountIso(string isoName);
        void DismountIso(string isoName);
        void DismountAllIso();

        int WatchedFolderCount { get; }
        string get_WatchedFolderAtIndex(int index);
        void AddWatchedFolder(string folder);
        void RemoveWatchedFolder(string folder);
        void RescanWatchFolder(string folder);

        string RelocationFolder { get; set; }

        bool IsTrial { get; }
        bool IsExpired { get; }
        bool IsUserValid { get; }
        int DaysRemaining { get; }
        string Username { get; set; }
        string Password { get; set; }
        void ValidateUser();

        int DeviceCount { get; }
        string get_DeviceAtIndex(int index);
        DeviceType get_DeviceTypeAtIndex(int index);
        /// <summary>
        /// Takes the device name as get_DeviceAtIndex gives it; callers then poll BurnStatus and
        /// BurnError to follow the burn.
        /// </summary>
        void StartBurn(string isoName, string device);
        BurnStatus BurnStatus { get; }
        BurnError BurnError { get; }
        void CancelBurn();
    }
}
