/*
 * Gives a desktop front end to a COM engine that mounts ISO images and watches folders for them.
 * The constructor creates and starts the engine, publishes it and its product details through
 * Utility, restores saved window bounds, fills the two observable lists from the engine and then
 * starts a five-second timer. Most button handlers first send a user with an expired trial to the
 * login dialog, then call the engine, update the matching list and flush the engine settings. The
 * timer runs off the UI thread and marshals its work through the Dispatcher; it reloads the
 * mounted list when its count no longer matches the engine's. Every move or resize writes the
 * window bounds back to the application settings.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.ObjectModel;

namespace IsoWin
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region declarations

        /// <summary>
        /// Returns the same instance as mMountedISOCollection, so code below that uses either name
        /// changes one list.
        /// </summary>
        public ObservableCollection<MountedISOObject> MountedISOCollection { get { return mMountedISOCollection; } }
        public class MountedISOObject
        {
            public string Name { get; set; }
            public string Status { get; set; }

            /// <summary>
            /// Two entries match when their Name strings are equal under ordinary string equality;
            /// Status is ignored. A null argument throws NullReferenceException. Collection Remove
            /// calls below do not use this, because the class does not override Equals and so
            /// compares references.
            /// </summary>
            public bool IsEqualTo(MountedISOObject obj)
            {
                if (!(this.Name == obj.Name))
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why OnTimedEvent
        /// touches the window only through Dispatcher.Invoke.
        /// </summary>
        private System.Timers.Timer mperiodicTimer = new System.Timers.Timer();
        /// <summary>
        /// Start value for the trial day counter. The label is redrawn only when the engine's
        /// DaysRemaining differs from the last value shown, so with this start value the first tick
        /// of an unexpired trial normally redraws it.
        /// </summary>
        private int LastTrialDaysDisplayed = 999;
        private ObservableCollection<MountedISOObject> mMountedISOCollection = new ObservableCollection<MountedISOObject>();


        public ObservableCollection<WatchedFolderObject> WatchedFolderCollection { get { return mWatchedFolderCollection; } }
        public class WatchedFolderObject
        {
            public string Name { get; set; }
            public string Status { get; set; }

            public bool IsEqualTo(WatchedFolderObject obj)
            {
                if (!(this.Name == obj.Name))
                    return false;
                else
                    return true;
            }
        }

        private ObservableCollection<WatchedFolderObject> mWatchedFolderCollection = new ObservableCollection<WatchedFolderObject>();

        // Define a COM object
        private IMServeLib.IMHost mIM;

        #endregion

        /// <summary>
        /// InitializeComponent has to run first, because the steps below set label_product and
        /// enable or disable buttons defined in the XAML.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            this.Title = IsoWin.Resources.Resources.str_app_name;
            // The following statement instantiates an object of the class
            // IMHost's type CLSID.

            try
            {
                int MaxRetry = 4;
                while (true)
                {
                    // Up to five attempts with a one-second pause between them (MaxRetry 4, 3, 2,
                    // 1, 0), so about four seconds at most. Creation throws while the engine is not
                    // available; only the last attempt's exception jumps to the catch below.
                    try
                    {
                        // GetTypeFromCLSID resolves the registered COM class, and CreateInstance
                        // creates it.
                        mIM = (IMServeLib.IMHost)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("99D3C325-9FE9-429A-AFFE-93324591DB54")));
                    }
                    catch (Exception)
                    {
                        // Failures on earlier attempts are swallowed so the loop can sleep and try
                        // again.
                        if (0 == MaxRetry)
                            throw;
                    }

                    // The loop also ends when the retries run out without an exception; mIM is
                    // then still null and the startup block below is skipped.
                    if (null != mIM || 0 == MaxRetry)
                        break;
                    System.Threading.Thread.Sleep(1000);
                   MaxRetry--;
                }

                if (mIM != null)
                {
                    // The engine is started before anything reads from it. Utility.IMEngine is the
                    // reference that every handler and the timer in this window use.
                    mIM.SyncStartup();
                    Utility.IMEngine = mIM;
                    // Save the product info so other instances can use it
                    Utility.ProductShortName = mIM.GetProductInfo(IMServeLib.ProductInfo.PI_Short_Name);
                    Utility.ProductLongName = mIM.GetProductInfo(IMServeLib.ProductInfo.PI_Full_Name);
                    Utility.ProductVersion = mIM.GetProductInfo(IMServeLib.ProductInfo.PI_Version_Number);
                    Utility.ProductPurchaseUrl = mIM.GetProductInfo(IMServeLib.ProductInfo.PI_Purchase_Url);
                    // Save writes the long product name, stored as MainDialogTitle, to the user
                    // settings.
                    Properties.Settings.Default.MainDialogTitle = Utility.ProductLongName;
                    Properties.Settings.Default.Save();
            
                }

                // Saved bounds are used only once a positive width and height have been stored.
                // Otherwise the XAML size stays.
                if (Properties.Settings.Default.MainWindowWidth > 0 && Properties.Settings.Default.MainWindowHeight > 0)
                 {
                    this.Top = Properties.Settings.Default.MainWindowTop;
                    this.Left = Properties.Settings.Default.MainWindowLeft;
                    this.Height = Properties.Settings.Default.MainWindowHeight;
                    this.Width =  Properties.Settings.Default.MainWindowWidth;

                    // A saved size larger than the virtual screen is halved and pinned to the
                    // edge. For example, a saved Height of 1400 on a 1080-high virtual screen
                    // becomes 540 with Top 0.
                    if (this.Height > System.Windows.SystemParameters.VirtualScreenHeight)
                    {
                        this.Height = System.Windows.SystemParameters.VirtualScreenHeight / 2;
                        this.Top = 0;
                    }
                    if (this.Width > System.Windows.SystemParameters.VirtualScreenWidth)
                    {
                        this.Width = System.Windows.SystemParameters.VirtualScreenWidth / 2;
                        this.Left = 0;
                    }
                    // After the size is clamped, a window that still sticks out is moved to 0. For
                    // example, Left 1800 with Width 400 on a 1920-wide virtual screen gives 2200 >
                    // 1920, so Left becomes 0.
                    if (this.Top + this.Height > System.Windows.SystemParameters.VirtualScreenHeight || this.Top < 0)
                    {
                        this.Top = 0;
                    }
                    if (this.Left + this.Width > System.Windows.SystemParameters.VirtualScreenWidth || this.Left < System.Windows.SystemParameters.VirtualScreenLeft)
                    {
                        this.Left = 0;
                    }
                } 
                
                // Set registration info
                {
                    // Produces "<short name>, <version label> <version>" from the product details
                    // saved above.
                    this.label_product.Content = String.Format("{0}, {1} {2}", Utility.ProductShortName, IsoWin.Resources.Resources.str_version, Utility.ProductVersion);
                }
                // Both lists start with no selection, so the buttons that act on a selected row
                // are disabled. The SelectionChanged handlers enable them again.
                refreshMountedIsoList();
                refreshWatchedFolders();
                RescanFolderSelected(false);
                MountedIsoSelected(false);

                // The timer is wired up only after the lists are filled, and its first tick comes
                // 5000 ms later.
                mperiodicTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                mperiodicTimer.Interval = 5000; //5 seconds
                mperiodicTimer.Enabled = true;

            }
            catch (Exception ex)
            {
                // When the engine was already set before the failure, the error is only logged and
                // the window stays open.
                Utility.LogLine("MainWindow Constructor.  exception: " + ex.Message);
                Utility.LogLine("MainWindow Constructor.  exception: " + ex.StackTrace);
                // Without a started engine every handler would fail, so the program ends here.
                if (Utility.IMEngine == null)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, IsoWin.Resources.Resources.str_error, System.Windows.Forms.MessageBoxButtons.OK);
                    Environment.Exit(1);
                }
            }

        }

        /// <summary>
        /// Rebuilds the list from the engine by walking indices downward and inserting each one at
        /// the front, which keeps engine order. With a count of 3, index 2 is inserted, then 1
        /// before it, then 0, giving 0, 1, 2. Every entry gets the fixed status "mounted".
        /// </summary>
        private void refreshMountedIsoList()
        {
            MountedISOCollection.Clear();
            int Cnt = Utility.IMEngine.MountedIsoCount;
            while (Cnt > 0)
            {
                Cnt--;
                MountedISOObject MISOObject = new MountedISOObject()
                {
                    Name = Utility.IMEngine[Cnt],
                    Status = "mounted"
                };

                mMountedISOCollection.Insert(0, MISOObject);
            }
        }

        /// <summary>
        /// Same downward walk with front insertion as the mounted list, so folders keep the
        /// engine's index order. Every entry gets the shared resource status text.
        /// </summary>
        private void refreshWatchedFolders()
        {
            WatchedFolderCollection.Clear();
            int Cnt = Utility.IMEngine.WatchedFolderCount;
            while (Cnt > 0)
            {
                Cnt--;
                WatchedFolderObject WFObject = new WatchedFolderObject()
                {
                    Name = Utility.IMEngine.get_WatchedFolderAtIndex(Cnt),
                    Status = IsoWin.Resources.Resources.str_shareStatus
                };

                mWatchedFolderCollection.Insert(0, WFObject);
            }
        }


        /// <summary>
        /// Runs from the timer on a worker thread, and is also called directly from the rescan
        /// handler on the UI thread with null arguments. In that case Dispatcher.Invoke runs the
        /// delegates inline. All exceptions are swallowed, and finally turns the timer back on in
        /// every case.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            try
            {
                // dont allow to be entered again before its done.
                mperiodicTimer.Enabled = false;

                // The trial label is refreshed only for a user who is neither valid nor expired,
                // and only when the day count has changed.
                if (false == Utility.IMEngine.IsUserValid && false == Utility.IMEngine.IsExpired)
                {
                    if (Utility.IMEngine.DaysRemaining != this.LastTrialDaysDisplayed)
                    {
                        this.LastTrialDaysDisplayed = Utility.IMEngine.DaysRemaining;

                        Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                               new System.Threading.ThreadStart(delegate
                               {
                                   this.SetTrialUIState();
                               }));
                    }
                }
                
                // Refresh the mounted ISO list if needed (changed by other instance)
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                    new System.Threading.ThreadStart(delegate
                                   {
                                       // Only the counts are compared, so a change elsewhere that
                                       // leaves the number of mounted images the same is not
                                       // reloaded here.
                                       int CurrCount = MountedISOCollection.Count;
                                       if (CurrCount != Utility.IMEngine.MountedIsoCount)
                                       {
                                           refreshMountedIsoList();
                                           Utility.IMEngine.FlushSettings();
                                       }
                                   }));
            }
            catch (Exception)
            {
            }
            finally
            {
                mperiodicTimer.Enabled = true;
            }
        }
        
       

        /// <summary>
        /// ShowDialog blocks until the login window closes. The status label is then redrawn so an
        /// activation made there shows at once.
        /// </summary>
        private void LoginUser()
        {
            login login = new login();
            login.ShowDialog();
            SetTrialUIState();
        }

        #region MountedISOFile button handlers

        /// <summary>
        /// The trial gate replaces the action: with an expired trial, the login dialog opens and
        /// nothing is mounted.
        /// </summary>
        private void Button_Click_Mount_ISO(object sender, RoutedEventArgs e)
        {
            if (Utility.IMEngine.IsTrial && Utility.IMEngine.IsExpired)
            {
                LoginUser();
                return;
            }
            OpenFileDialog openDialog = new OpenFileDialog();
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            openDialog.InitialDirectory = desktop;
            openDialog.Filter = "iso files (*.iso)|*.iso";
            DialogResult drOpen = openDialog.ShowDialog();

            // A file already in the engine's mount list is rejected before anything changes.
            // Otherwise the row is added to the list first, then the engine mounts the file and
            // flushes its settings.
            if (drOpen == System.Windows.Forms.DialogResult.OK)
            {
                // See if its already in mounted list
                if (Utility.IMEngine.get_IsIsoInMountList(openDialog.FileName))
                {
                    System.Windows.Forms.MessageBox.Show(IsoWin.Resources.Resources.str_iso_already_mounted, 
                                                         IsoWin.Resources.Resources.str_error, 
                                                         System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                MountedISOObject MISOObject = new MountedISOObject()
                {
                    Name = openDialog.FileName,
                    Status = "mounted"
                };

                mMountedISOCollection.Add(MISOObject);

                Utility.IMEngine.MountIso(openDialog.FileName);
                Utility.IMEngine.FlushSettings();
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when no row is selected. With several rows selected, only the first
        /// one in SelectedItems is unmounted.
        /// </summary>
        private void Button_Click_Unmount_ISO(object sender, RoutedEventArgs e)
        {
            if (Utility.IMEngine.IsTrial && Utility.IMEngine.IsExpired)
            {
                LoginUser();
                return;
            }

            int index;

            //now go unmount
            index = listView_mountedisos.SelectedIndex;
            if (index != -1)
            {
                MountedISOObject misoObject = (MountedISOObject)listView_mountedisos.SelectedItems[0];

                Utility.IMEngine.DismountIso(misoObject.Name);
                Utility.IMEngine.FlushSettings();
                // Remove finds the row by reference, since this is the same object the list view
                // handed back.
                mMountedISOCollection.Remove(misoObject);
            }
        }

        /// <summary>
        /// The burn dialog opens even when no row is selected. In that case IsoName is never
        /// assigned.
        /// </summary>
        private void Button_Click_Burn_ISO(object sender, RoutedEventArgs e)
        {
            if (Utility.IMEngine.IsTrial && Utility.IMEngine.IsExpired)
            {
                LoginUser();
                return;
            }
            BurnIso burnIso = new BurnIso();

            if (listView_mountedisos.SelectedIndex != -1)
            {
                MountedISOObject misoObject = (MountedISOObject)listView_mountedisos.SelectedItems[0];

                burnIso.IsoName = misoObject.Name;
            }

            burnIso.ShowDialog();
        }

        /// <summary>
        /// This handler has no trial gate. Button2, "No", is the default, so pressing Enter does
        /// not unmount.
        /// </summary>
        private void Button_Click_Unmount_All(object sender, RoutedEventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to unmount all ISO images?",
                                        "Please verify",
                                        System.Windows.Forms.MessageBoxButtons.YesNo,
                                        System.Windows.Forms.MessageBoxIcon.Question,
                                        System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                // The selection is about to disappear, so unmount and burn are disabled first.
                MountedIsoSelected(false);
                Utility.IMEngine.DismountAllIso();
                // Flushed like single unmount, so the ISOs stay unmounted after a restart.
                Utility.IMEngine.FlushSettings();
                mMountedISOCollection.Clear();
            }
        }

        #endregion

        #region MoreTasks button handlers
        /// <summary>
        /// The folder picker opens at the engine's current relocation folder, and the engine value
        /// changes only when the user confirms with OK.
        /// </summary>
        private void Button_Click_Set_Relocation_Folder(object sender, RoutedEventArgs e)
        {
            if (Utility.IMEngine.IsTrial && Utility.IMEngine.IsExpired)
            {
                LoginUser();
                return;
            }
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderDialog.SelectedPath = Utility.IMEngine.RelocationFolder;

            System.Windows.Forms.DialogResult result = folderDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                Utility.IMEngine.RelocationFolder = folderDialog.SelectedPath;
                Utility.IMEngine.FlushSettings();
            }
        }

        /// <summary>
        /// Passing null for both arguments works because the add handler reads neither of them.
        /// </summary>
        private void Button_Click_Set_Auto_Mount_Folder(object sender, RoutedEventArgs e)
        {
            Button_Click_Add_Watch_Folder(null, null);
        }

        private void Button_Click_More_Tasks(object sender, RoutedEventArgs e)
        {
            More moreDialog = new More();
            moreDialog.ShowDialog();
        }

        private void Button_Click_Activate(object sender, RoutedEventArgs e)
        {
            LoginUser();
        }

        #endregion

        #region WatchFolder

        /// <summary>
        /// The picker starts from an empty path. As with mounting, the row is added to the list
        /// before the engine is told and its settings are flushed.
        /// </summary>
        private void Button_Click_Add_Watch_Folder(object sender, RoutedEventArgs e)
        {
            if (Utility.IMEngine.IsTrial && Utility.IMEngine.IsExpired)
            {
                LoginUser();
                return;
            }

            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();

            folderDialog.SelectedPath = "";
            System.Windows.Forms.DialogResult result = folderDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                WatchedFolderObject watchedFolderObject = new WatchedFolderObject()
                {
                    Name = folderDialog.SelectedPath,
                    Status = IsoWin.Resources.Resources.str_shareStatus
                };

                mWatchedFolderCollection.Add(watchedFolderObject);

                Utility.IMEngine.AddWatchedFolder(folderDialog.SelectedPath);
                Utility.IMEngine.FlushSettings();
            }
        }

        private void Button_Click_Remove_Watch_Folder(object sender, RoutedEventArgs e)
        {
            if (Utility.IMEngine.IsTrial && Utility.IMEngine.IsExpired)
            {
                LoginUser();
                return;
            }
            int index;

            index = listView_automountfolders.SelectedIndex;
            if (index != -1)
            {
                WatchedFolderObject wfoObject = (WatchedFolderObject)listView_automountfolders.SelectedItems[0];

                Utility.IMEngine.RemoveWatchedFolder(wfoObject.Name);
                Utility.IMEngine.FlushSettings();
                mWatchedFolderCollection.Remove(wfoObject);
            }
            // The remove and rescan buttons are disabled afterward whether or not a row was
            // removed, since no selection remains.
            RescanFolderSelected(false);
        }

        private void Button_Click_Rescan_Watch_Folder(object sender, RoutedEventArgs e)
        {
            if (Utility.IMEngine.IsTrial && Utility.IMEngine.IsExpired)
            {
                LoginUser();
                return;
            }
            int index;

            index = listView_automountfolders.SelectedIndex;
            if (index != -1)
            {
                WatchedFolderObject wfoObject = (WatchedFolderObject)listView_automountfolders.SelectedItems[0];

                Utility.IMEngine.RescanWatchFolder(wfoObject.Name);
                // Calling the tick handler directly checks the mounted count right after the
                // rescan instead of waiting up to five seconds. It also turns the timer back on
                // through its finally block.
                OnTimedEvent(null, null);
            }
        }

        #endregion

        #region tool_bar button handlers
        /// <summary>
        /// Hides the toolbar's overflow part when its template contains an element named
        /// OverflowGrid; otherwise FindName returns null and nothing changes.
        /// </summary>
        void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.ToolBar toolBar = sender as System.Windows.Controls.ToolBar;
            var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                overflowGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        #endregion

        #region Windows height/width save

        /// <summary>
        /// Nothing is saved while the window is minimized, so the bounds of a minimized window are
        /// never written. Every call writes the settings file.
        /// </summary>
        private void SaveWindowSizeAndPosition()
        {
            if (this.WindowState != System.Windows.WindowState.Minimized)
            {
                Properties.Settings.Default.MainWindowTop = this.Top;
                Properties.Settings.Default.MainWindowLeft = this.Left;
                Properties.Settings.Default.MainWindowHeight = this.Height;
                Properties.Settings.Default.MainWindowWidth = this.Width;
                Properties.Settings.Default.Save();
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SaveWindowSizeAndPosition();
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            SaveWindowSizeAndPosition();
        }

        #endregion

        /// <summary>
        /// Picks one of three states: an expired trial, a running trial that shows its days left in
        /// parentheses, or a licensed product. Hidden keeps the activate button's space in the
        /// layout, unlike Collapsed.
        /// </summary>
        private void SetTrialUIState()
        {
            if (Utility.IMEngine.IsTrial)
            {
                this.button_activate.Visibility = System.Windows.Visibility.Visible;
                if (Utility.IMEngine.IsExpired)
                {
                    this.label_licensed.Content = String.Format("{0}: {1}", IsoWin.Resources.Resources.str_status, IsoWin.Resources.Resources.str_expiredTrial);
                }
                else
                {
                    this.label_licensed.Content = String.Format("{0}: {1} ({2})", 
                            IsoWin.Resources.Resources.str_status, 
                            IsoWin.Resources.Resources.str_trial_mode, 
                            Utility.IMEngine.DaysRemaining);
                }
            }
            else
            {
                this.button_activate.Visibility = System.Windows.Visibility.Hidden;
                this.label_licensed.Content = String.Format("{0}: {1}", 
                    IsoWin.Resources.Resources.str_status, 
                    IsoWin.Resources.Resources.str_active);
            }
        }

        /// <summary>
        /// The status label is first set on Load; after that only the timer tick and LoginUser
        /// change it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetTrialUIState();
        }

        /// <summary>
        /// Every trial user, expired or not, gets the login dialog once the window has first been
        /// drawn.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            if (Utility.IMEngine.IsTrial)
                LoginUser();
        }

        /// <summary>
        /// Opens the selected ISO path through the shell's "open" verb, so the application
        /// registered for the file type handles it. A failure is logged and shown, and does not end
        /// the program.
        /// </summary>
        private void listView_mountedisos_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            int itemsSelected = listView_mountedisos.SelectedItems.Count;
            if (itemsSelected > 0)
            {
                try
                {
                    if (listView_mountedisos.SelectedIndex != -1)
                    {
                        MountedISOObject misoObject = (MountedISOObject)listView_mountedisos.SelectedItems[0];

                        ProcessStartInfo startInfo = new ProcessStartInfo(misoObject.Name);
                        startInfo.UseShellExecute = true;
                        startInfo.Verb = "open";
                        Process.Start(startInfo); 
                    }
                }
                catch (Exception ex)
                {
                    Utility.LogLine("Open mounted ISO.  exception: " + ex.Message);
                    System.Windows.Forms.MessageBox.Show(ex.Message, IsoWin.Resources.Resources.str_error, System.Windows.Forms.MessageBoxButtons.OK);
                }
            } 
        }

        /// <summary>
        /// Turns the two watched-folder buttons that need a selected row on or off together.
        /// </summary>
        private void RescanFolderSelected(Boolean bSelected)
        {
            btn_rescan_watch_folder.IsEnabled = bSelected;
            btn_remove_watch_folder.IsEnabled = bSelected;
        }

        /// <summary>
        /// Turns the unmount and burn buttons on or off together.
        /// </summary>
        private void MountedIsoSelected(Boolean bSelected )
        {
            btn_unmount_iso.IsEnabled = bSelected;
            btn_burn_iso.IsEnabled = bSelected;
        }

        /// <summary>
        /// Any selection change turns the buttons on, including one that clears the selection. The
        /// handlers cover that case with their SelectedIndex check against -1.
        /// </summary>
        private void listView_automountfolders_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            RescanFolderSelected(true);
        }

        /// <summary>
        /// Same as for folders: any change, including a cleared selection, turns on unmount and
        /// burn. Both handlers check SelectedIndex before acting.
        /// </summary>
        private void listView_mountedisos_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            MountedIsoSelected(true);
        }
    }
}
