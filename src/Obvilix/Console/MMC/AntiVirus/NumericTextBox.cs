/*
 * A text box that accepts at most two digits and keeps its value between Min and Max. Input is
 * filtered in three places: KeyDown suppresses keys outside a small allowed set, WndProc drops a
 * WM_PASTE whose clipboard text holds a non-digit, and TextChanged parses whatever text arrives
 * and clamps it into range. PreProcessMessage looks at Ctrl+V and Shift+Insert but passes every
 * message on to the base class. Min and Max can be changed after construction.
 */
using System;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus
{
    class NumericTextBox : TextBox
    {

        /// <summary>
        /// Bounds used by the clamp in NumericTextBox_TextChanged. The parameterless constructor
        /// keeps the defaults of 0 and 10.
        /// </summary>
        private int m_nMin = 0;
        /// <summary>
        /// Windows message identifiers, compared with Message.Msg in PreProcessMessage and WndProc.
        /// </summary>
        private int WM_KEYDOWN = 0x100;
        private int WM_PASTE = 0x0302;
        private int m_nMax = 10;

        /// <summary>
        /// The maximum comes first, then the minimum. MaxLength 2 means no more than two characters
        /// can be typed.
        /// </summary>
        public NumericTextBox(int maxLim, int minLimit)
        {
            m_nMax = maxLim;
            m_nMin = minLimit;
            this.MaxLength = 2;
            TextAlign = HorizontalAlignment.Right;
            this.KeyDown += new KeyEventHandler(NumericTxtBx_KeyDown);
            this.TextChanged += new EventHandler(NumericTextBox_TextChanged);
        }

        public NumericTextBox()
        {
            this.MaxLength = 2;
            TextAlign = HorizontalAlignment.Right;
            this.KeyDown += new KeyEventHandler(NumericTxtBx_KeyDown);
            this.TextChanged += new EventHandler(NumericTextBox_TextChanged);
        }

        /// <summary>
        /// Works from the key code, not from the character produced, so layout-dependent symbols
        /// are judged only by their key.
        /// </summary>
        private void NumericTxtBx_KeyDown(object sender, KeyEventArgs e)
        {
            bool isValidKey = IsValidKey(e.KeyCode);
            bool isValidNumber = IsValidNumber(e.KeyCode);

            //Block all invalid characters.
            switch ((int)e.KeyCode)
            {
                // Control, V, X and C pass without any check.
                case (int)Keys.ControlKey:
                case (int)Keys.V:
                case (int)Keys.X:
                case (int)Keys.C:
                    break;
                default:
                    // Keys that are neither digits nor in the IsValidKey set are suppressed, so
                    // they never reach the text.
                    if (!(isValidKey | isValidNumber))
                    {
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    else
                    {
                        // With Shift as the only modifier, only Left, Right, Home and End get
                        // through: Shift+D1 is blocked, while Shift+Left still extends the
                        // selection.
                        if (Control.ModifierKeys == Keys.Shift
                            && e.KeyCode != Keys.Left
                            && e.KeyCode != Keys.Right
                            && e.KeyCode != Keys.Home
                            && e.KeyCode != Keys.End)
                        {
                            e.SuppressKeyPress = true;
                            e.Handled = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Clamps the text into range: with Max 10, typing "15" changes the text to "10"; with Min
        /// 1, "0" becomes "1". Setting Text raises this event again, but the new value is already
        /// in range, so nothing more changes.
        /// </summary>
        private void NumericTextBox_TextChanged(object sender, EventArgs e)
        {
            //on text change, even if paste or out-of-limit numbers are entered, still check limits and enforce.
            //Do not assign anything if remains as null string.

            try
            {
                // An empty box stays empty and is not forced to Min.
                if (!String.IsNullOrEmpty(this.Text))
                {
                    int nInputNumber = int.Parse(Text);

                    if (nInputNumber > Max)
                        Text = Max.ToString();
                    if (nInputNumber < Min)
                        Text = Min.ToString();
                }
            }
            catch
            {
                // Text that int.Parse cannot read is replaced by Min.
                Text = Min.ToString();
            }
        }

        public override bool PreProcessMessage(ref Message msg)
        {
            // Every path hands the message to base.PreProcessMessage and returns its result.
            bool bRet = true;

            if (msg.Msg == WM_KEYDOWN)
            {
                Int32 nKeyCode = msg.WParam.ToInt32();

                bool bCtrlVIsValid = ((nKeyCode == (int)Keys.V) && (ModifierKeys == Keys.Control));
                bool bShiftInsIsValid = ((nKeyCode == (int)Keys.Insert) && (ModifierKeys == Keys.Shift));

                if (bCtrlVIsValid | bShiftInsIsValid)
                {
                    //Text is being pasted. This is not caused by WM_PASTE message. So intercept and see if the
                    //text being pasted is a numeric one or not.
                    string strClipBoardData = (string)Clipboard.GetDataObject().GetData(typeof(string));
                    bool bValidText = true;

                    if (!String.IsNullOrEmpty(strClipBoardData))
                    {
                        foreach (char ch in strClipBoardData)
                        {
                            if (!Char.IsDigit(ch))
                            {
                                bValidText = false;
                                break;
                            }
                        }
                        bRet = base.PreProcessMessage(ref msg);
                    }
                    else
                        bRet = base.PreProcessMessage(ref msg);
                }
                else
                    bRet = base.PreProcessMessage(ref msg);
            }
            else
                bRet = base.PreProcessMessage(ref msg);
            return bRet;
        }

        protected override void WndProc(ref Message m)
        {
            // If the clipboard string is non-empty and holds any non-digit, the method returns
            // without calling base.WndProc, so the paste is dropped: "12" goes through, "1a" does
            // not. Digits that do get through are still clamped by TextChanged.
            if (m.Msg == WM_PASTE)
            {
                //Text is being pasted. Intercept and see if the text being pasted is a numeric one or not.
                string strClipBoardData = (string)Clipboard.GetDataObject().GetData(typeof(string));
                bool bValidText = true;

                if (!String.IsNullOrEmpty(strClipBoardData))
                {
                    foreach (char ch in strClipBoardData)
                    {
                        if (!Char.IsDigit(ch))
                        {
                            bValidText = false;
                            break;
                        }
                    }

                    if (!bValidText)
                        return;
                }
            }

            base.WndProc(ref m);
        }

        private bool IsValidNumber(Keys i_KeyCode)
        {
            // Accepts the top-row digit keys D0 to D9 and the keypad keys NumPad0 to NumPad9.
            if ((((int)i_KeyCode >= (int)Keys.NumPad0) && ((int)i_KeyCode <= (int)Keys.NumPad9)) ||
                 (((int)i_KeyCode >= (int)Keys.D0) && ((int)i_KeyCode <= (int)Keys.D9)))
                return true;

            return false;
        }

        private bool IsValidKey(Keys i_KeyCode)
        {
            // Editing and navigation keys that stay allowed: Back, Delete, Left, Right, Home, End,
            // Alt and Apps.
            if (((Keys.Back == i_KeyCode) || (Keys.Delete == i_KeyCode) || (Keys.Right == i_KeyCode) ||
                    (Keys.Left == i_KeyCode) || (Keys.Home == i_KeyCode) || (Keys.End == i_KeyCode) ||
                    (Keys.Alt == i_KeyCode) || (Keys.Apps == i_KeyCode)))
            {
                return true;
            }

            return false;
        }

        private bool IsValidCharacter(Keys i_KeyCode)
        {
            //Note: This function is not used.
            if ((Keys.Escape == i_KeyCode) ||  //27 
                (Keys.F1 == i_KeyCode) ||  //112
                (Keys.F2 == i_KeyCode) ||  // 113
                (Keys.F3 == i_KeyCode) ||  //114
                (Keys.F4 == i_KeyCode) || // 115
                (Keys.F5 == i_KeyCode) || // 116
                (Keys.F6 == i_KeyCode) || // 117
                (Keys.F7 == i_KeyCode) || // 118
                (Keys.F8 == i_KeyCode) || // 119
                (Keys.F9 == i_KeyCode) || // 120
                (Keys.F10 == i_KeyCode) || // 121
                (Keys.F11 == i_KeyCode) || // 122
                (Keys.F12 == i_KeyCode) || // 123
                (Keys.Scroll == i_KeyCode) || // 145
                (Keys.Pause == i_KeyCode) ||  // 19
                (Keys.Capital == i_KeyCode) || // 20
                (Keys.Shift == i_KeyCode) ||
                (Keys.Control == i_KeyCode)
                || (Keys.ShiftKey == i_KeyCode) || // 16
                (Keys.ControlKey == i_KeyCode) || // 17
                (Keys.Alt == i_KeyCode) ||
                (Keys.Home == i_KeyCode) || // 36
                (Keys.End == i_KeyCode) || // 35
                (Keys.Insert == i_KeyCode) || // 45
                (Keys.Prior == i_KeyCode) || // 33
                (Keys.Next == i_KeyCode) || // 34
                (Keys.NumLock == i_KeyCode) || // 144
                (Keys.Return == i_KeyCode) || // 13
                (Keys.Up == i_KeyCode) || // 38
                (Keys.Down == i_KeyCode) || // 40
                    (Keys.Alt == i_KeyCode))
            {
                // Returns false for the listed function, lock and navigation keys, and true for
                // any other key.
                return false;
            }

            return true;
        }

        public int Min
        {
            get
            {
                return m_nMin;
            }
            set
            {
                // Setting a bound does not re-clamp the current text; the new limit takes effect
                // at the next text change.
                m_nMin = value;
            }
        }

        public int Max
        {
            get
            {
                return m_nMax;
            }
            set
            {
                // Like Min, this is not checked against the other bound, and the current text is
                // not re-clamped here.
                m_nMax = value;
            }
        }
    }
}
