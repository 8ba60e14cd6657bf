/*
 * A borderless, zero-size, minimized form whose message loop runs on AlertModelManager's
 * background thread so that it receives SystemEvents.TimeChanged and restarts alert detection on a
 * clock change.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Obvilix.Console.MMC.AntiVirus
{
    public partial class HiddenForm : Form
    {
        AlertModelManager _AlertModelManager;

        public HiddenForm(AlertModelManager alertModelManager)
        {
            InitializeComponent();
            _AlertModelManager = alertModelManager;
        }

        private void HiddenForm_Load(object sender, EventArgs e)
        {
            SystemEvents.TimeChanged += new EventHandler(SystemEvents_TimeChanged);
        }

        private void HiddenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A new delegate for the same method and instance compares equal, so this removes the
            // handler added on load.
            SystemEvents.TimeChanged -= new EventHandler(SystemEvents_TimeChanged);
        }

        private void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            _AlertModelManager.ResubscribeToAlerts();
        }
    }
}
