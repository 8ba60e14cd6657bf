using System;
using Obvilix.Console.Common;

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// Scan settings for USB devices.
    /// </summary>
    [Serializable]
    public class USBScanSettings : XmlSerializerComparable
    {
        private bool m_bScanUsbUponInsertion;
        private int m_iInterruptActiveScan;
        private int m_iHideScanProgressDlg;

        public bool ScanUsbUponInsertion
        {
            get { return m_bScanUsbUponInsertion; }
            set { m_bScanUsbUponInsertion = value; }
        }

        public int InterruptActiveScan
        {
            get { return m_iInterruptActiveScan; }
            set { m_iInterruptActiveScan = value; }
        }

        public int HideScanProgressDlg
        {
            get { return m_iHideScanProgressDlg; }
            set { m_iHideScanProgressDlg = value; }
        }
    }
}
