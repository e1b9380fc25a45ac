/*
 * Scans one page from a TWAIN source into a WinForms window. SelectSource and ScanImage each open
 * the source manager with the window handle and close it before returning. The chosen source
 * identity is kept in a static field that all instances share. ScanImage opens the source and asks
 * for a single file transfer. It then enables the source's own UI and pumps window messages until
 * PreFilterMessage, installed as a message filter, sees the transfer or a close request. Calls
 * that carry a structure go through Entry, and the page reaches the caller only through the
 * OnScannImage callback.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FormDrawing;
using TwainLib;

namespace Bytescout.FormFillerScout
{
    /// <summary>
    /// TWAIN client: scans one page by file transfer through the data source manager.
    /// </summary>
    public class ImageScanner : IMessageFilter
    {
        /// <summary>
        /// The same native entry point is declared twice. This one takes an already marshalled
        /// pointer or IntPtr.Zero; the next passes a window handle by reference when the manager is
        /// opened and closed.
        /// </summary>
        [DllImport("twain_32.dll", EntryPoint = "DSM_Entry")]
        private static extern TwRC DSM_Entry([In, Out] TwIdentity origin, [In, Out] TwIdentity dest, TwDG dg, TwDAT dat, TwMSG msg, IntPtr data);

        [DllImport("twain_32.dll", EntryPoint = "DSM_Entry")]
        private static extern TwRC DSM_Entry([In, Out] TwIdentity origin, [In, Out] TwIdentity dest, TwDG dg, TwDAT dat, TwMSG msg, ref IntPtr handle);

        /// <summary>
        /// The source chosen by SelectSource, kept for every later Acquire.
        /// </summary>
        private static TwIdentity selectedSource;

        /// <summary>
        /// TransferPage calls this with the scanned page, a Bitmap that no longer depends on the
        /// temporary file.
        /// </summary>
        public BitmapCallback OnScannImage;

        /// <summary>
        /// Passed by reference to OpenDSM and CloseDSM, and used as the parent of the source's
        /// dialog.
        /// </summary>
        private IntPtr hwndParent;
        private TwIdentity appId = new TwIdentity();
        /// <summary>
        /// The source that SetCapability, PassMessage and TransferPage address, so it must be set
        /// and opened by ScanImage before they run.
        /// </summary>
        private TwIdentity srcId;
        /// <summary>
        /// ScanImage's loop runs while this is true; PreFilterMessage ignores every message while
        /// it is false and clears it to end the scan.
        /// </summary>
        private bool bScanning;

        /// <summary>
        /// Fills this application's identity once; the same object is sent as the origin on every
        /// native call.
        /// </summary>
        public ImageScanner(IntPtr handle)
        {
            hwndParent = handle;
            appId.MajorNum = 1;
            appId.MinorNum = 30;
            appId.Language = 13;
            appId.Country = 1;
            appId.Info = LicenseInfo.ProductVersion;
            appId.ProtocolMajor = 1;
            appId.ProtocolMinor = 9;
            appId.SupportedGroups = (int)(TwDG.Image | TwDG.Control);
            appId.Manufacturer = "";
            appId.ProductFamily = "";
            appId.ProductName = LicenseInfo.ProductName;
        }

        /// <summary>
        /// Marshals data for one call and reads it back afterwards.
        /// </summary>
        private TwRC Entry<T>(TwIdentity dest, TwDG dg, TwDAT dat, TwMSG msg, ref T data)
        {
            // Unmanaged memory sized for T. The structure is copied in and the call may write into
            // it. The result is copied back into data, so callers see what the manager returned.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            try
            {
                Marshal.StructureToPtr(data, ptr, false);
                TwRC rc = DSM_Entry(appId, dest, dg, dat, msg, ptr);
                data = (T)Marshal.PtrToStructure(ptr, typeof(T));
                return rc;
            }
            finally
            {
                // Runs even when the native call throws, for instance when the library is missing.
                Marshal.FreeHGlobal(ptr);
            }
        }

        private bool OpenManager()
        {
            try
            {
                // A missing twain_32.dll throws DllNotFoundException, which ends at the same
                // message as a refused OpenDSM.
                if (DSM_Entry(appId, null, TwDG.Control, TwDAT.Parent, TwMSG.OpenDSM, ref hwndParent) == TwRC.Success)
                    return true;
            }
            catch (DllNotFoundException)
            {
            }
            MessageBox.Show("The TWAIN source manager could not be opened.", "Scanning failed");
            return false;
        }

        private void CloseManager()
        {
            // The result is ignored. SelectSource and ScanImage come here exactly once after a
            // successful OpenManager.
            DSM_Entry(appId, null, TwDG.Control, TwDAT.Parent, TwMSG.CloseDSM, ref hwndParent);
        }

        /// <summary>
        /// Lets the user choose the source for Acquire.
        /// </summary>
        public void SelectSource()
        {
            if (!OpenManager())
                return;
            TwIdentity source = new TwIdentity();
            // On cancel or failure selectedSource keeps its earlier value, which may be null.
            if (Entry(null, TwDG.Control, TwDAT.Identity, TwMSG.UserSelect, ref source) == TwRC.Success)
                selectedSource = source;
            CloseManager();
        }

        /// <summary>
        /// The container is 6 bytes: a 16-bit item type at offset 0 and a 32-bit value at offset 2,
        /// so SetCapability(TwCap.XferCount, 1, 1) writes 1 and then 1. It exists only for the Set
        /// call, and srcId must already be open.
        /// </summary>
        private bool SetCapability(TwCap cap, short itemType, int value)
        {
            // A one-value container: the item type, then the value.
            IntPtr container = Marshal.AllocHGlobal(6);
            try
            {
                Marshal.WriteInt16(container, itemType);
                Marshal.WriteInt32(container, 2, value);
                TwCapability capability = new TwCapability();
                capability.Cap = cap;
                capability.ConType = TwOn.One;
                capability.Container = container;
                return Entry(srcId, TwDG.Control, TwDAT.Capability, TwMSG.Set, ref capability) == TwRC.Success;
            }
            finally
            {
                Marshal.FreeHGlobal(container);
            }
        }

        /// <summary>
        /// Scans one page and hands it to OnScannImage; returns once the page is handed over or
        /// the source has closed.
        /// </summary>
        public void ScanImage()
        {
            if (!OpenManager())
                return;
            // A source from SelectSource wins. Without one, GetDefault fills a fresh identity, and
            // its result is left for OpenDS to judge.
            srcId = selectedSource;
            if (srcId == null)
            {
                srcId = new TwIdentity();
                Entry(null, TwDG.Control, TwDAT.Identity, TwMSG.GetDefault, ref srcId);
            }
            // On failure only the manager is closed, since no source was opened.
            if (Entry(null, TwDG.Control, TwDAT.Identity, TwMSG.OpenDS, ref srcId) != TwRC.Success)
            {
                MessageBox.Show("The scanner could not be opened.", "Scanning failed");
                CloseManager();
                return;
            }

            TwUserInterface ui = new TwUserInterface();
            // 1 lets the source show its own dialog, parented to the application window.
            ui.ShowUI = 1;
            ui.ParentHandle = hwndParent;
            // XferCount 1 (TWTY_INT16) and IXferMech file (TWTY_UINT16, TWSX_FILE).
            if (!SetCapability(TwCap.XferCount, 1, 1) || !SetCapability(TwCap.IXferMech, 4, 1)
                || Entry(srcId, TwDG.Control, TwDAT.UserInterface, TwMSG.EnableDS, ref ui) != TwRC.Success)
            {
                // Reached when either capability is refused or the source will not enable; the
                // source is still closed below.
                MessageBox.Show("The scanner could not be started.", "Scanning failed");
            }
            else
            {
                // The source answers through the window's messages; a timer keeps them coming.
                bScanning = true;
                // Installed before pumping so that PreFilterMessage sees the source's messages; it
                // is removed again before the source is disabled.
                Application.AddMessageFilter(this);
                using (Timer timer = new Timer())
                {
                    timer.Interval = 50;
                    timer.Start();
                    // Blocks ScanImage while the window keeps handling input; only
                    // PreFilterMessage ends this loop.
                    while (bScanning)
                        Application.DoEvents();
                }
                Application.RemoveMessageFilter(this);
                // The source is disabled before it is closed, the reverse of OpenDS and EnableDS.
                Entry(srcId, TwDG.Control, TwDAT.UserInterface, TwMSG.DisableDS, ref ui);
            }
            // Reached after both a failed start and a finished scan, so an opened source is closed
            // on both paths.
            Entry(null, TwDG.Control, TwDAT.Identity, TwMSG.CloseDS, ref srcId);
            CloseManager();
        }

        /// <summary>
        /// Hands one window message to the source; a message meant for the source is not passed on.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (!bScanning)
                return false;
            TwainCommand command = PassMessage(ref m);
            if (command == TwainCommand.TransferReady)
            {
                // The page is fetched from inside the filter while the source is still enabled;
                // the loop in ScanImage ends afterwards.
                TransferPage();
                bScanning = false;
            }
            else if (command == TwainCommand.CloseRequest || command == TwainCommand.CloseOk)
                bScanning = false;
            // Returning true keeps the message from the window. DeviceEvent and Null also count as
            // the source's, and only Not passes the message on.
            return command != TwainCommand.Not;
        }

        private TwainCommand PassMessage(ref Message m)
        {
            // The event structure carries only a pointer, so the window message is copied into
            // unmanaged memory for the call.
            IntPtr msgPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Message)));
            try
            {
                Marshal.StructureToPtr(m, msgPtr, false);
                TwEvent evt = new TwEvent();
                evt.EventPtr = msgPtr;
                // NotDSEvent means the message belongs to the window; otherwise the source's reply
                // in evt.Message picks the command.
                if (Entry(srcId, TwDG.Control, TwDAT.Event, TwMSG.ProcessEvent, ref evt) == TwRC.NotDSEvent)
                    return TwainCommand.Not;
                switch ((TwMSG)evt.Message)
                {
                    case TwMSG.XFerReady:
                        return TwainCommand.TransferReady;
                    case TwMSG.CloseDSReq:
                        return TwainCommand.CloseRequest;
                    case TwMSG.CloseDSOK:
                        return TwainCommand.CloseOk;
                    case TwMSG.DeviceEvent:
                        return TwainCommand.DeviceEvent;
                    default:
                        // Source events with no handling here, which still keep the message from
                        // the window.
                        return TwainCommand.Null;
                }
            }
            finally
            {
                Marshal.FreeHGlobal(msgPtr);
            }
        }

        /// <summary>
        /// Transfers the page into a temporary file and hands it on as a Bitmap.
        /// </summary>
        private void TransferPage()
        {
            // GetTempFileName creates an empty file, and the source is told to write the page into
            // it.
            string fileName = Path.GetTempFileName();
            TwSetupFileXfer setup = new TwSetupFileXfer();
            setup.FileName = fileName;
            // TWFF_BMP
            setup.Format = 2;
            // The transfer runs only if the source accepted the file name and format.
            TwRC rc = Entry(srcId, TwDG.Control, TwDAT.SetupFileXfer, TwMSG.Set, ref setup);
            if (rc == TwRC.Success)
                rc = DSM_Entry(appId, srcId, TwDG.Image, TwDAT.ImageFileXfer, TwMSG.Get, IntPtr.Zero);
            TwPendingXfers pending = new TwPendingXfers();
            // EndXfer is sent whatever the result, so the transfer is ended with the source before
            // the file is read.
            Entry(srcId, TwDG.Control, TwDAT.PendingXfers, TwMSG.EndXfer, ref pending);

            Bitmap page = null;
            // Only XferDone means the file holds a page. A file that GDI+ cannot read throws
            // ArgumentException and leaves page null.
            if (rc == TwRC.XferDone)
            {
                try
                {
                    // Copied out of the file, so that the file can go.
                    using (Bitmap bmp = new Bitmap(fileName))
                        page = new Bitmap(bmp);
                }
                catch (ArgumentException)
                {
                }
            }
            // Deleted on every path, after the page has been copied out.
            File.Delete(fileName);
            if (page == null)
                MessageBox.Show("The page could not be transferred from the scanner.", "Scanning failed");
            else if (OnScannImage != null)
                OnScannImage(page);
        }
    }
}
