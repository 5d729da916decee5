// A stand-in for the native ISO mounting engine, which can't be had: it keeps the mounted ISOs,
// auto-mount folders, relocation folder, trial date and burn devices in one state file, and
// burns by copying an ISO into a folder that stands in for a drive. It is the licence server
// too, and as such it always refuses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using IMServeLib;

namespace IMServe
{
    [ComVisible(true)]
    [Guid("99D3C325-9FE9-429A-AFFE-93324591DB54")]
    [ClassInterface(ClassInterfaceType.None)]
    public class IMHostClass : IMHost
    {
        private const int TrialDays = 30;

        /// <summary>
        /// What the state file holds.
        /// </summary>
        public class State
        {
            public DateTime TrialStart;
            public string RelocationFolder = "";
            public List<string> Mounted = new List<string>();
            public List<string> Watched = new List<string>();
            public List<Device> Devices = new List<Device>();
        }

        /// <summary>
        /// A folder that stands in for a drive.
        /// </summary>
        public class Device
        {
            [XmlAttribute] public string Path;
            [XmlAttribute] public DeviceType Type;
        }

        private readonly string mStatePath;
        private State mState = new State();
        private DateTime mStateStamp;
        private volatile BurnStatus mBurnStatus;
        private volatile BurnError mBurnError;
        private volatile bool mCancel;

        public IMHostClass()
        {
            string folder = Environment.GetEnvironmentVariable("IMSERVE_DATA");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "IMServe");
            mStatePath = Path.Combine(folder, "state.xml");
        }

        public void SyncStartup()
        {
            if (File.Exists(mStatePath))
                mState = ReadState();
            if (mState.TrialStart == default(DateTime))
            {
                mState.TrialStart = DateTime.UtcNow;
                FlushSettings();
            }
        }

        public void FlushSettings()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(mStatePath));
            using (FileStream stream = File.Create(mStatePath))
                new XmlSerializer(typeof(State)).Serialize(stream, mState);
            mStateStamp = File.GetLastWriteTimeUtc(mStatePath);
        }

        private State ReadState()
        {
            State state;
            using (FileStream stream = File.OpenRead(mStatePath))
                state = (State)new XmlSerializer(typeof(State)).Deserialize(stream);
            mStateStamp = File.GetLastWriteTimeUtc(mStatePath);
            return state;
        }

        public string GetProductInfo(ProductInfo info)
        {
            switch (info)
            {
                case ProductInfo.PI_Full_Name: return "IMServe Stand-in Engine";
                case ProductInfo.PI_Short_Name: return "IMServe";
                case ProductInfo.PI_Version_Number: return "0.1";
                case ProductInfo.PI_Manufacturer: return "IsoWin developers";
                case ProductInfo.PI_Purchase_Url: return "https://example.com/purchase";
                case ProductInfo.PI_Upgrade_Url: return "https://example.com/upgrade";
                default: return "";
            }
        }

        #region Mounted ISOs

        public int MountedIsoCount
        {
            get
            {
                // Another instance may have flushed its mounts since this one last read or wrote.
                if (File.Exists(mStatePath) && File.GetLastWriteTimeUtc(mStatePath) != mStateStamp)
                    mState.Mounted = ReadState().Mounted;
                return mState.Mounted.Count;
            }
        }

        public string this[int index] { get { return mState.Mounted[index]; } }

        public bool get_IsIsoInMountList(string isoName)
        {
            return mState.Mounted.Any(m => string.Equals(m, isoName, StringComparison.OrdinalIgnoreCase));
        }

        public void MountIso(string isoName)
        {
            if (!get_IsIsoInMountList(isoName))
                mState.Mounted.Add(isoName);
        }

        public void DismountIso(string isoName)
        {
            mState.Mounted.RemoveAll(m => string.Equals(m, isoName, StringComparison.OrdinalIgnoreCase));
        }

        public void DismountAllIso()
        {
            mState.Mounted.Clear();
        }

        #endregion

        #region Auto-mount folders

        public int WatchedFolderCount { get { return mState.Watched.Count; } }

        public string get_WatchedFolderAtIndex(int index)
        {
            return mState.Watched[index];
        }

        public void AddWatchedFolder(string folder)
        {
            mState.Watched.Add(folder);
        }

        public void RemoveWatchedFolder(string folder)
        {
            mState.Watched.Remove(folder);
        }

        public void RescanWatchFolder(string folder)
        {
            foreach (string iso in Directory.GetFiles(folder, "*.iso"))
                MountIso(iso);
        }

        public string RelocationFolder
        {
            get { return mState.RelocationFolder; }
            set { mState.RelocationFolder = value; }
        }

        #endregion

        #region Licence

        public bool IsUserValid { get { return false; } }
        public bool IsTrial { get { return !IsUserValid; } }
        public bool IsExpired { get { return DaysRemaining == 0; } }

        public int DaysRemaining
        {
            get
            {
                TimeSpan left = mState.TrialStart.ToUniversalTime().AddDays(TrialDays) - DateTime.UtcNow;
                return Math.Max(0, (int)Math.Ceiling(left.TotalDays));
            }
        }

        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// The stand-in licence server refuses every user.
        /// </summary>
        public void ValidateUser() { }

        #endregion

        #region Burning

        public int DeviceCount { get { return mState.Devices.Count; } }

        public string get_DeviceAtIndex(int index)
        {
            return mState.Devices[index].Path;
        }

        public DeviceType get_DeviceTypeAtIndex(int index)
        {
            return mState.Devices[index].Type;
        }

        public BurnStatus BurnStatus { get { return mBurnStatus; } }
        public BurnError BurnError { get { return mBurnError; } }

        public void CancelBurn()
        {
            mCancel = true;
        }

        public void StartBurn(string isoName, string device)
        {
            Device target = mState.Devices.First(d => d.Path == device);
            mCancel = false;
            mBurnError = BurnError.BER_None;
            mBurnStatus = BurnStatus.BS_Initializing;
            new Thread(() => Burn(isoName, target)) { IsBackground = true }.Start();
        }

        private void Burn(string isoName, Device device)
        {
            string copy = Path.Combine(device.Path, Path.GetFileName(isoName));
            bool started = false;
            try
            {
                mBurnError = BurnToDevice(isoName, device, copy, ref started);
            }
            catch (Exception)
            {
                mBurnError = BurnError.BER_WriteError;
            }
            if (mBurnError != BurnError.BER_None && started)
                File.Delete(copy);
            mBurnStatus = BurnStatus.BS_None;
        }

        private BurnError BurnToDevice(string isoName, Device device, string copy, ref bool started)
        {
            if (!Directory.Exists(device.Path))
                return BurnError.BER_NoMedia;
            FileInfo iso = new FileInfo(isoName);
            if (FreeSpace(device.Path) < iso.Length)
                return BurnError.BER_NoSpace;
            // A folder needs no formatting and nothing in it is erased: the stage is only reported.
            if (device.Type == DeviceType.DT_UsbDrive)
                mBurnStatus = BurnStatus.BS_Formatting;

            mBurnStatus = BurnStatus.BS_Copying;
            byte[] buffer = new byte[1 << 16];
            using (FileStream source = iso.OpenRead())
            using (FileStream destination = File.Create(copy))
            {
                started = true;
                int read;
                while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (mCancel)
                        return BurnError.BER_Cancelled;
                    destination.Write(buffer, 0, read);
                }
                mBurnStatus = BurnStatus.BS_Finalizing;
                destination.Flush(true);
            }
            return mCancel ? BurnError.BER_Cancelled : BurnError.BER_None;
        }

        /// <summary>
        /// The free space of the drive that holds the folder: the drive whose root is the
        /// longest one that the folder's full path starts with.
        /// </summary>
        private static long FreeSpace(string folder)
        {
            string full = Path.GetFullPath(folder);
            return DriveInfo.GetDrives()
                .Where(d => d.IsReady && full.StartsWith(d.RootDirectory.FullName, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(d => d.RootDirectory.FullName.Length)
                .First().AvailableFreeSpace;
        }

        #endregion
    }
}
