using System;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus.PolicySettingsDlgs
{
    /// <summary>
    /// Time entry control: hours, minutes and, in 12-hour format, AM/PM; ToString gives the 24-hour "H:mm" time.
    /// </summary>
    public class TimeUserControl : UserControl
    {
        private ComboBox m_cmbHours;
        private ComboBox m_cmbMinutes;
        private ComboBox m_cmbAMPM;
        private bool m_bIs24HourFormat;

        public TimeUserControl(bool i_bIs24HourFormat)
        {
            m_bIs24HourFormat = i_bIs24HourFormat;

            m_cmbHours = CreateComboBox(0);
            for (int iHour = m_bIs24HourFormat ? 0 : 1; iHour <= (m_bIs24HourFormat ? 23 : 12); iHour++)
            {
                m_cmbHours.Items.Add(iHour.ToString());
            }
            m_cmbHours.SelectedItem = m_bIs24HourFormat ? "0" : "12";

            m_cmbMinutes = CreateComboBox(48);
            for (int iMinute = 0; iMinute < 60; iMinute++)
            {
                m_cmbMinutes.Items.Add(iMinute.ToString("00"));
            }
            m_cmbMinutes.SelectedIndex = 0;

            m_cmbAMPM = CreateComboBox(96);
            m_cmbAMPM.Width = 52;
            m_cmbAMPM.Items.Add(AntiVirusResourceMgr.GetString("tag_PolicyDlg_AM"));
            m_cmbAMPM.Items.Add(AntiVirusResourceMgr.GetString("tag_PolicyDlg_PM"));
            m_cmbAMPM.SelectedIndex = 0;
            m_cmbAMPM.Visible = !m_bIs24HourFormat;

            this.Size = new System.Drawing.Size(m_bIs24HourFormat ? 92 : 148, m_cmbHours.Height);

            m_cmbHours.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
            m_cmbMinutes.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
            m_cmbAMPM.SelectedIndexChanged += new EventHandler(cmb_SelectedIndexChanged);
        }

        public string HoursPart
        {
            get { return m_cmbHours.Text; }
            set { m_cmbHours.SelectedItem = value; }
        }

        public string MinutesPart
        {
            get { return m_cmbMinutes.Text; }
            set { m_cmbMinutes.SelectedIndex = int.Parse(value); }
        }

        public string AMPMPart
        {
            get { return m_cmbAMPM.Text; }
            set { m_cmbAMPM.SelectedItem = value; }
        }

        public override string ToString()
        {
            int iHours = int.Parse(HoursPart);
            if (!m_bIs24HourFormat)
            {
                iHours = iHours % 12;
                if (m_cmbAMPM.SelectedIndex == 1)
                    iHours += 12;
            }
            return String.Format("{0}:{1}", iHours, MinutesPart);
        }

        private ComboBox CreateComboBox(int i_iLeft)
        {
            ComboBox cmb = new ComboBox();
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Left = i_iLeft;
            cmb.Width = 44;
            this.Controls.Add(cmb);
            return cmb;
        }

        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            SchedulingOptionsDlg schedulingOptionsDlg = FindForm() as SchedulingOptionsDlg;
            if (schedulingOptionsDlg != null)
                schedulingOptionsDlg.TimeValueChanged = true;
        }
    }
}
