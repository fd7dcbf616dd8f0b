/*
 * Converts a hex time value into dated text, with one copy shifted by the time zone chosen in
 * cbGprsTimeZone, and drives a serial-attached module through batches of AT-style command strings
 * handed to CmdProcess. The call, SMS, module search, revision and GPRS handlers each build
 * parallel arrays of commands and expected terminators, usually s_Terminate3, and treat a return
 * equal to the command count as success before touching the UI. SearchModule fills the info boxes
 * and creates treeModuleNode; the GPRS handler later hangs its node under treeModuleNode, so a
 * module search has to have run first. Two helpers reorder Bluetooth address text between a
 * 12-character form and a dash-separated 17-character form, and a third matches addresses against
 * a list view. Every handler catches only IndexOutOfRangeException, so other exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32;

namespace MT2503
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set only when a GPRS attach succeeds, and removed from treeModuleNode on a successful
        /// detach. It is not cleared afterwards, so the null test on detach only guards the case
        /// where no attach ever succeeded.
        /// </summary>
        private TreeNode treeGPRSNode;

        ///////////////////////////////////////////////////////////////////////////
        private void set_current_time(string sInSec, string sFrac, TextBox tbOut, TextBox tbCurr)
        {
            // Parses sInSec as a hex count of seconds and sFrac as a hex 32-bit fraction of a
            // second. It writes "yyyy/MM/dd   HH:mm:ss.sssss" to tbOut and, when tbCurr is given,
            // the same time shifted by the zone offset. The date is built by peeling off whole
            // 4-year cycles, then whole years, then whole months, leaving seconds within the day.
            UInt32 uiLapseSec2016, uiLapseSecCycle, uiMonth, uiSec, uiMinute, uiHour, uiDay, uiRemain, uiYear, uiYearAdj;
            UInt32 uiMon = 0, uiCurrDay;
            float dSec;

            UInt32 uiTmpDay = 0;

            try
            {
                // Subtracting the fixed base gives seconds elapsed from the point the code counts
                // as the start of 2016. This is unsigned arithmetic, so only inputs at or above
                // the base give meaningful dates.
                uiLapseSec2016 = (Convert.ToUInt32("0x" + sInSec, 16)) - 3660595200;

                // 126230400 is 1461 days of 86400 seconds, one 4-year cycle with a single leap
                // day. Because 2016 is counted as the leap year, the leap day falls in the first
                // year of each cycle.
                uiLapseSecCycle = uiLapseSec2016 % (126230400);

                // Each whole cycle adds 4 years to the 2016 base, so 2 full cycles give 2024
                // before the in-cycle year is added.
                uiYearAdj = (((uiLapseSec2016 / (126230400))) * (4)) + 2016;

                // The thresholds are 366, 731 and 1096 days, the ends of the first three years of
                // a cycle. The first year is 366 days because it holds the leap day. Example: a
                // lapse of 40,000,000 s is at least 31,622,400 (366 days) but below 63,158,400
                // (731 days), so the year becomes 2017.
                if (uiLapseSecCycle >= (3 * 365 + 1) * 24 * 3600)
                {
                    uiYearAdj = uiYearAdj + 3;
                }
                else if (uiLapseSecCycle >= (2 * 365 + 1) * 24 * 3600)
                {
                    uiYearAdj = uiYearAdj + 2;
                }
                else if (uiLapseSecCycle >= (1 * 365 + 1) * 24 * 3600)
                {
                    uiYearAdj = uiYearAdj + 1;
                }

                // Removes every whole year since 2016, with (years+3)/4 counting the leap days
                // already passed. For 2017 that is 365 days plus (1+3)/4 = 1 day. Continuing the
                // example, 40,000,000 - 31,622,400 leaves 8,377,600 s into 2017.
                uiRemain = uiLapseSec2016 - ((((((uiYearAdj - 2016) * 365) + ((uiYearAdj - 2016 + 3) / 4)) * 24 * 3600)));

                // Years whose distance from 2016 is a multiple of 4 use the leap month table,
                // where every month start from March onward is one day later. Each branch compares
                // against the 0-based day on which a month begins, then subtracts one day fewer
                // than that, so the first of the month comes out as day 1 rather than day 0.
                if ((((uiYearAdj - 2016) % 4)) == 0)
                {
                    // leap year
                    if (uiRemain >= (335 * 24 * 3600))
                    {
                        // In a leap year, December starts on 0-based day 335
                        // (31+29+31+30+31+30+31+31+30+31+30). Subtracting 334 days makes 1
                        // December give uiRemain / 86400 = 1.
                        uiRemain = uiRemain - (334 * 24 * 3600);
                        uiMon = 12;
                    }
                    else if (uiRemain >= (305 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (304 * 24 * 3600);
                        uiMon = 11;
                    }
                    else if (uiRemain >= (274 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (273 * 24 * 3600);
                        uiMon = 10;
                    }
                    else if (uiRemain >= (244 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (243 * 24 * 3600);
                        uiMon = 9;
                    }
                    else if (uiRemain >= (213 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (212 * 24 * 3600);
                        uiMon = 8;
                    }
                    else if (uiRemain >= (182 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (181 * 24 * 3600);
                        uiMon = 7;
                    }
                    else if (uiRemain >= (152 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (151 * 24 * 3600);
                        uiMon = 6;
                    }
                    else if (uiRemain >= (121 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (120 * 24 * 3600);
                        uiMon = 5;
                    }
                    else if (uiRemain >= (91 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (90 * 24 * 3600);
                        uiMon = 4;
                    }
                    else if (uiRemain >= (60 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (59 * 24 * 3600);
                        uiMon = 3;
                    }
                    else if (uiRemain >= (31 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (30 * 24 * 3600);
                        uiMon = 2;
                    }
                    else if (uiRemain >= (0 * 24 * 3600))
                    {
                        uiMon = 1;
                        // January has no earlier days to remove, so one day is added instead. This
                        // makes 1 January give day 1, matching the 1-based days of the other
                        // branches.
                        uiRemain = uiRemain + (1 * 24 * 3600);
                    }
                }
                else
                {
                    // normal year
                    if (uiRemain >= (334 * 24 * 3600))
                    {
                        // In a normal year December starts on 0-based day 334. Example: 8,377,600
                        // s is 96.96 days, which first reaches the April test of 90 days.
                        // Subtracting 89 days (7,689,600) leaves 688,000 s, which later yields day
                        // 7.
                        uiRemain = uiRemain - (333 * 24 * 3600);
                        uiMon = 12;
                    }
                    else if (uiRemain >= (304 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (303 * 24 * 3600);
                        uiMon = 11;
                    }
                    else if (uiRemain >= (273 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (272 * 24 * 3600);
                        uiMon = 10;
                    }
                    else if (uiRemain >= (243 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (242 * 24 * 3600);
                        uiMon = 9;
                    }
                    else if (uiRemain >= (212 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (211 * 24 * 3600);
                        uiMon = 8;
                    }
                    else if (uiRemain >= (181 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (180 * 24 * 3600);
                        uiMon = 7;
                    }
                    else if (uiRemain >= (151 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (150 * 24 * 3600);
                        uiMon = 6;
                    }
                    else if (uiRemain >= (120 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (119 * 24 * 3600);
                        uiMon = 5;
                    }
                    else if (uiRemain >= (90 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (89 * 24 * 3600);
                        uiMon = 4;
                    }
                    else if (uiRemain >= (59 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (58 * 24 * 3600);
                        uiMon = 3;
                    }
                    else if (uiRemain >= (31 * 24 * 3600))
                    {
                        uiRemain = uiRemain - (30 * 24 * 3600);
                        uiMon = 2;
                    }
                    else if (uiRemain >= (0 * 24 * 3600))
                    {
                        uiMon = 1;
                        uiRemain = uiRemain + (1 * 24 * 3600);
                    }
                }

                // Hour, minute and second come from the seconds within the current day. For the
                // example, 688,000 % 86400 = 83,200 gives hour 23; the 400 s left after 82,800
                // give minute 6 and second 40.
                uiHour = (((uiRemain) % (24 * 3600))) / (3600);
                uiMinute = ((((uiRemain) % (24 * 3600)) - (((uiHour) * (3600))))) / (60);
                uiSec = (((((uiRemain) % (24 * 3600)) - (((uiHour) * (3600))))) - (((uiMinute) * (60))));
                // Whole days in uiRemain give the day of the month, already 1-based by the month
                // step. In the example 688,000 / 86400 = 7, so the result is 2017/04/07 23:06:40.
                uiDay = (uiRemain) / (24 * 3600);

                // The fraction is scaled by 2^32, so 0x80000000 adds 0.5 s. The value is stored as
                // a float before formatting with five decimals.
                dSec = (float)((uiSec) + ((Convert.ToUInt32("0x" + sFrac, 16)) / 4294967296.0));

                // "F5" gives no leading zero, so seconds under 10 get an explicit "0". That keeps
                // the field two digits wide, for example 7.5 shown as "07.50000".
                if (dSec < 10)
                {
                    tbOut.Text = uiYearAdj.ToString() + "/" + uiMon.ToString("D2") + "/" + uiDay.ToString("D2") + "   " + uiHour.ToString("D2") + ":" + uiMinute.ToString("D2") + ":" + "0" + dSec.ToString("F5");
                }
                else
                {
                    tbOut.Text = uiYearAdj.ToString() + "/" + uiMon.ToString("D2") + "/" + uiDay.ToString("D2") + "   " + uiHour.ToString("D2") + ":" + uiMinute.ToString("D2") + ":" + dSec.ToString("F5");
                }

                // Passing null for tbCurr skips the zone-shifted output entirely.
                if (tbCurr != null)
                {
                    uiYear = uiYearAdj;
                    uiMonth = uiMon;
                    uiCurrDay = uiDay;

                    // SelectedIndex is treated as the offset plus 12, so index 12 means no shift
                    // and index 20 means +8 hours. This test is hour + offset < 0, meaning the
                    // shifted time falls on the previous day.
                    if ((uiHour + cbGprsTimeZone.SelectedIndex) < 12)
                    {
                        // The negative offset is cast to uint and wraps, but the sum still comes
                        // out as hour + 24 + offset. Example: index 7 (offset -5) and hour 3 give
                        // 27 - 5 = 22, on the previous day. uiTmpDay holds this shifted hour.
                        uiTmpDay = uiHour + 24 + (uint)(cbGprsTimeZone.SelectedIndex - 12);

                        //current date minus 1

                        uiCurrDay = uiCurrDay - 1;

                        // The day was just decremented; each case checks whether it reached 0 and,
                        // if so, moves to the last day of the previous month. Cases are numbered
                        // month - 1, so case 2 is March falling back into February.
                        switch (uiMonth - 1)
                        {
                            case 0:
                                {
                                    // Only January crossing back moves to 31 December and also
                                    // lowers the year.
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 31;
                                        uiMonth = 12;
                                        uiYear = uiYear - 1;
                                    }
                                    break;
                                }
                            case 1:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 31;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    // Falling back from March lands on 29 February when the year
                                    // is a multiple of 4, otherwise on 28. This agrees with the
                                    // leap rule used earlier in the method.
                                    if ((uiYear % 4) == 0)      //leap year
                                    {
                                        if (uiCurrDay == 0)
                                        {
                                            uiCurrDay = 29;
                                            uiMonth = uiMonth - 1;
                                        }
                                    }
                                    else
                                    {
                                        if (uiCurrDay == 0)
                                        {
                                            uiCurrDay = 28;
                                            uiMonth = uiMonth - 1;
                                        }
                                    }
                                    break;
                                }
                            case 3:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 31;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            case 4:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 30;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            case 5:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 31;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            case 6:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 30;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            case 7:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 31;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            case 8:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 31;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            case 9:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 30;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            case 10:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 31;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            case 11:
                                {
                                    if (uiCurrDay == 0)
                                    {
                                        uiCurrDay = 30;
                                        uiMonth = uiMonth - 1;
                                    }
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Here hour + SelectedIndex is at least 12, so the wrapped unsigned
                        // arithmetic still gives the plain sum hour + offset. Example: index 20
                        // with hour 23 gives 31.
                        uiTmpDay = uiHour + ((uint)(cbGprsTimeZone.SelectedIndex) - 12);

                        // A shifted hour past 23 moves to the next day; 31 becomes hour 7 on the
                        // following date.
                        if (uiTmpDay > 23)
                        {
                            uiTmpDay = uiTmpDay - 24;

                            //current date plus 1

                            uiCurrDay = uiCurrDay + 1;

                            // After incrementing the day, each case checks it against the length
                            // of the current month (case n is month n+1) and rolls over to the
                            // first of the next month. Only December also rolls the year.
                            switch (uiMonth - 1)
                            {
                                case 0:
                                    {
                                        if (uiCurrDay > 31)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 1:
                                    {
                                        // February's limit is 29 in years divisible by 4 and 28
                                        // otherwise, so 29 February rolls into March only in leap
                                        // years.
                                        if ((uiYear % 4) == 0)      //leap year
                                        {
                                            if (uiCurrDay > 29)
                                            {
                                                uiCurrDay = 1;
                                                uiMonth = uiMonth + 1;
                                            }
                                        }
                                        else
                                        {
                                            if (uiCurrDay > 28)
                                            {
                                                uiCurrDay = 1;
                                                uiMonth = uiMonth + 1;
                                            }
                                        }
                                        break;
                                    }
                                case 2:
                                    {
                                        if (uiCurrDay > 31)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 3:
                                    {
                                        if (uiCurrDay > 30)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 4:
                                    {
                                        if (uiCurrDay > 31)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 5:
                                    {
                                        if (uiCurrDay > 30)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 6:
                                    {
                                        if (uiCurrDay > 31)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 7:
                                    {
                                        if (uiCurrDay > 31)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 8:
                                    {
                                        if (uiCurrDay > 30)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 9:
                                    {
                                        if (uiCurrDay > 31)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 10:
                                    {
                                        if (uiCurrDay > 30)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = uiMonth + 1;
                                        }
                                        break;
                                    }
                                case 11:
                                    {
                                        if (uiCurrDay > 31)
                                        {
                                            uiCurrDay = 1;
                                            uiMonth = 1;
                                            uiYear = uiYear + 1;
                                        }
                                        break;
                                    }
                                default:
                                    break;
                            }
                        }
                    }

                    // The minute and seconds are reused unchanged, since the zone shift is in
                    // whole hours. Only the date and hour differ from tbOut, and the same
                    // leading-zero rule is applied to the seconds.
                    if (dSec < 10)
                    {
                        tbCurr.Text = uiYear.ToString() + "/" + uiMonth.ToString("D2") + "/" + uiCurrDay.ToString("D2") + "   " + uiTmpDay.ToString("D2") + ":" + uiMinute.ToString("D2") + ":" + "0" + dSec.ToString("F5");
                    }
                    else
                    {
                        tbCurr.Text = uiYear.ToString() + "/" + uiMonth.ToString("D2") + "/" + uiCurrDay.ToString("D2") + "   " + uiTmpDay.ToString("D2") + ":" + uiMinute.ToString("D2") + ":" + dSec.ToString("F5");
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {

            }
        }
        #region BT_call_connection
        /// <summary>
        /// Dials tbCallNumber and, once CmdProcess accepts the single command, logs the call and
        /// swaps the dial panel for the waiting panel.
        /// </summary>
        private void btCallDial_Click(object sender, EventArgs e)
        {
            String[] sCommand = new String[1];

            String[] sIdentifier = new String[1];

            int hr = 0;
            DateTime dtInterval;

            sCommand = null;
            sIdentifier = null;
            sIdentifier = null;

            try
            {
                sCommand = new String[1];

                // The number is placed between s_Dial and s_Semicolon, followed by CR and LF.
                sCommand[0] = s_Dial + tbCallNumber.Text + s_Semicolon + s_CarriageReturn + s_LineFeed;
                sIdentifier = new String[1];
                sIdentifier[0] = s_Terminate3;


                // The reply is matched against s_Terminate3. The handlers compare the return with
                // the number of commands sent, so here only a return of 1 counts as success.
                hr = CmdProcess(g_iSerialCurrentNum, 10, sCommand, sIdentifier, null, null, null);

                if (hr == sCommand.Length)
                {
                    //update log
                    dtInterval = DateTime.Now;
                    // Appends to the contact log rather than replacing it, then moves the caret to
                    // the end and scrolls so the newest entry is visible.
                    tbCallRecentContact.Text = tbCallRecentContact.Text + ("Call to   " + tbCallNumber.Text + s_CarriageReturn + s_LineFeed + "               " + dtInterval + s_CarriageReturn + s_LineFeed);
                    tbCallRecentContact.SelectionStart = tbCallRecentContact.Text.Length;
                    tbCallRecentContact.ScrollToCaret();


                    //load waiting panel
                    gbCallDial.Visible = false;
                    // The dial group box is hidden and the waiting box shown only after a
                    // successful dial; on failure the dial panel stays in place.
                    gbCallDialWait.Visible = true;

                    // The remote box shows the dialled number with "connecting..." on the next
                    // line.
                    tbCallRemote.Text = tbCallNumber.Text + s_CarriageReturn + s_LineFeed + "connecting...";
                }
            }
            catch (IndexOutOfRangeException)
            {

            }
        }

        /// <summary>
        /// Sends the hang-up command after putting the tabs and tree back into their idle state.
        /// The dial panel is restored only if the command succeeds.
        /// </summary>
        private void btCallHangUp_Click(object sender, EventArgs e)
        {
            String[] sCommand = new String[1];

            String[] sIdentifier = new String[1];

            int hr = 0;
            sCommand = null;
            sIdentifier = null;
            sIdentifier = null;

            try
            {
                sCommand = new String[1];
                sCommand[0] = s_HangUp + s_CarriageReturn;
                sIdentifier = new String[1];
                sIdentifier[0] = s_Terminate3;

                // The tree and tab state are reset before the command is sent, so they change even
                // when the hang-up itself fails.
                SerialTreeView.Enabled = true;

                Switch_TpCallDial(1, -1, false);
                Switch_TpCallDialWait(1, -1, false);
                Switch_TpMessage(1, -1, false);
                // Returns the GSM tab control to the call page before the answer page is switched
                // with its first argument 0, unlike the other three.
                tcGSM.SelectedTab = tpCall;
                Switch_TpAnswer(0, -1, false);


                hr = CmdProcess(g_iSerialCurrentNum, 10, sCommand, sIdentifier, null, null, null);

                // Only on success does the dial group box reappear and the waiting box hide.
                if (hr == sCommand.Length)
                {
                    gbCallDial.Visible = true;
                    gbCallDialWait.Visible = false;
                }
            }
            catch (IndexOutOfRangeException)
            {

            }
        }

        /// <summary>
        /// Sends the answer command after the same tree and tab reset as hang-up. Nothing in the UI
        /// depends on the reply.
        /// </summary>
        private void btAnswer_Click(object sender, EventArgs e)
        {
            String[] sCommand = new String[1];

            String[] sIdentifier = new String[1];

            sIdentifier = null;
            sCommand = null;
            sIdentifier = null;

            try
            {
                sCommand = new String[1];
                sCommand[0] = s_Answer + s_CarriageReturn;
                sIdentifier = new String[1];
                sIdentifier[0] = s_Terminate3;

                SerialTreeView.Enabled = true;

                Switch_TpCallDial(1, -1, false);
                Switch_TpCallDialWait(1, -1, false);
                Switch_TpMessage(1, -1, false);

                int hr = CmdProcess(g_iSerialCurrentNum, 10, sCommand, sIdentifier, null, null, null);
            }
            catch (IndexOutOfRangeException)
            {

            }
        }

        /// <summary>
        /// Sends an SMS as three commands in one CmdProcess batch: set the message format to 1, set
        /// the text-mode parameters, then the send command carrying the number and body.
        /// </summary>
        private void btMsgSend_Click(object sender, EventArgs e)
        {
            String[] sCommand = new String[3];

            byte[] ByteCtrlZ = new byte[1];
            String sCtrlZ = "";
            System.Text.UTF8Encoding csUTF8 = null;
            String[] sIdentifier = new String[3];

            DateTime dtInterval;

            csUTF8 = null;
            sCtrlZ = null;
            sCommand = null;
            sIdentifier = null;

            try
            {
                ByteCtrlZ = new byte[1];
                // Byte 26 (Ctrl+Z) decodes through UTF-8 to a single character. It is appended
                // after the message body to end it.
                ByteCtrlZ[0] = 26;
                csUTF8 = new System.Text.UTF8Encoding();
                sCtrlZ = csUTF8.GetString(ByteCtrlZ);

                sCommand = new String[3];

                // The order matters: format and parameters are set before the send command, which
                // follows them in the same batch. Each of the three replies must match
                // s_Terminate3.
                sCommand[0] = s_AT + s_MessageFormat + s_Equals + "1" + s_CarriageReturn;

                sCommand[1] = s_AT + s_SetTextModeParameters + s_Equals + "19,143,0,0" + s_CarriageReturn;

                // The number is quoted and followed by CR, and the body and Ctrl+Z follow in the
                // same string rather than as a separate command.
                sCommand[2] = s_AT + s_SendMessage + s_Equals + s_Quotes + tbMsgNumber.Text + s_Quotes + s_CarriageReturn + tbMsgContent.Text + sCtrlZ;

                sIdentifier = new String[3];
                sIdentifier[0] = s_Terminate3;
                sIdentifier[1] = s_Terminate3;
                sIdentifier[2] = s_Terminate3;

                // This batch gets a wait value of 30 instead of the 10 used for single commands.
                int hr = CmdProcess(g_iSerialCurrentNum, 30, sCommand, sIdentifier, null, null, null);

                // The send log is updated only when all three commands succeed.
                if (hr == sCommand.Length)
                {
                    dtInterval = DateTime.Now;
                    tbMsgRecentContact.Text = tbMsgRecentContact.Text + ("Send to   " + tbMsgNumber.Text + s_CarriageReturn + s_LineFeed + "               " + dtInterval + s_CarriageReturn + s_LineFeed);
                }
            }
            catch (IndexOutOfRangeException)
            {

            }
        }


        #endregion

        #region BT_connection
        /// <summary>
        /// Reorders a 12-character address into six two-character groups joined by '-' (0x2D),
        /// taken from input positions 8-9, 10-11, 6-7, 0-1, 2-3, 4-5. Example: "AABBCCDDEEFF"
        /// becomes "EE-FF-DD-AA-BB-CC". tbIn and tbOut may be the same box, because the input is
        /// read before the output is written.
        /// </summary>
        private void BtMacRecvRearrange(TextBox tbIn, TextBox tbOut)
        {
            System.Text.UTF8Encoding csUTF8 = null;
            byte[] cBuf = null;
            byte[] cBuf2 = null;

            csUTF8 = null;
            cBuf = null;
            cBuf2 = null;

            csUTF8 = new System.Text.UTF8Encoding();

            cBuf = new byte[128];
            cBuf2 = new byte[128];

            Array.Clear(cBuf, 0, cBuf.Length);
            Array.Clear(cBuf2, 0, cBuf2.Length);

            // GetBytes returns a new array that replaces the 128-byte buffer, so input shorter
            // than 12 bytes throws IndexOutOfRangeException here. This method does not catch it.
            cBuf = csUTF8.GetBytes(tbIn.Text);

            cBuf2[0] = cBuf[8];
            cBuf2[1] = cBuf[9];

            cBuf2[2] = (byte)(0x2D);
            cBuf2[3] = cBuf[10];
            cBuf2[4] = cBuf[11];

            cBuf2[5] = (byte)(0x2D);
            cBuf2[6] = cBuf[6];
            cBuf2[7] = cBuf[7];

            cBuf2[8] = (byte)(0x2D);
            cBuf2[9] = cBuf[0];
            cBuf2[10] = cBuf[1];

            cBuf2[11] = (byte)(0x2D);
            cBuf2[12] = cBuf[2];
            cBuf2[13] = cBuf[3];

            cBuf2[14] = (byte)(0x2D);
            cBuf2[15] = cBuf[4];
            cBuf2[16] = cBuf[5];

            // Only the first 17 bytes (12 characters plus 5 dashes) are decoded, so the rest of
            // the buffer never reaches the text.
            tbOut.Text = csUTF8.GetString(cBuf2, 0, 17);
        }

        /// <summary>
        /// Returns the highest index in listViewBtDeviceWaitDelete whose text matches tbIn at every
        /// character position except the separators, or -1 when nothing matches or the list is
        /// empty.
        /// </summary>
        private int BtMacCompare(TextBox tbIn)
        {
            int i;

            System.Text.UTF8Encoding csUTF8 = null;
            byte[] cBuf = null;
            byte[] cBuf2 = null;


            csUTF8 = null;
            cBuf = null;
            cBuf2 = null;


            csUTF8 = new System.Text.UTF8Encoding();

            cBuf = new byte[128];
            cBuf2 = new byte[128];

            Array.Clear(cBuf, 0, cBuf.Length);
            Array.Clear(cBuf2, 0, cBuf2.Length);

            try
            {
                if (listViewBtDeviceWaitDelete.Items.Count > 0)
                {
                    // Scanning from the last item down means the highest matching index is
                    // returned when there are duplicates.
                    for (i = listViewBtDeviceWaitDelete.Items.Count - 1; i >= 0; i--)
                    {
                        cBuf = csUTF8.GetBytes(listViewBtDeviceWaitDelete.Items[i].Text);

                        cBuf2 = csUTF8.GetBytes(tbIn.Text);

                        // Positions 2, 5, 8, 11 and 14 are skipped, so the separator characters
                        // may differ and only the twelve address characters are compared. The
                        // comparison is byte for byte and therefore case-sensitive.
                        if (cBuf2[0] == cBuf[0]
                        && cBuf2[1] == cBuf[1]
                        && cBuf2[3] == cBuf[3]
                        && cBuf2[4] == cBuf[4]
                        && cBuf2[6] == cBuf[6]
                        && cBuf2[7] == cBuf[7]
                        && cBuf2[9] == cBuf[9]
                        && cBuf2[10] == cBuf[10]
                        && cBuf2[12] == cBuf[12]
                        && cBuf2[13] == cBuf[13]
                        && cBuf2[15] == cBuf[15]
                        && cBuf2[16] == cBuf[16]
                        )
                        {
                            return i;
                        }
                    }
                }
            }

            catch (IndexOutOfRangeException)
            {

            }

            // Reached when no item matches, and also when any compared text is shorter than 17
            // bytes. The caught IndexOutOfRangeException ends the whole scan at that point.
            return -1;
        }
        /// <summary>
        /// The inverse of BtMacRecvRearrange. It turns a dash-separated 17-character address back
        /// into 12 characters and stores the result in s_listItemBtDevicePair. Example:
        /// "EE-FF-DD-AA-BB-CC" gives "AABBCCDDEEFF".
        /// </summary>
        private void BtMacSendRearrange(String sIn)
        {
            System.Text.UTF8Encoding csUTF8 = null;
            byte[] cBuf = null;
            byte[] cBuf2 = null;

            csUTF8 = null;
            cBuf = null;
            cBuf2 = null;

            csUTF8 = new System.Text.UTF8Encoding();

            cBuf = new byte[128];
            cBuf2 = new byte[128];

            Array.Clear(cBuf, 0, cBuf.Length);
            Array.Clear(cBuf2, 0, cBuf2.Length);

            // Cleared first so a failed format check leaves null, not the previous pair value.
            s_listItemBtDevicePair = null;

            cBuf = csUTF8.GetBytes(sIn);


            // Only text with dashes at positions 2, 5, 8, 11 and 14 is converted. Input shorter
            // than 17 bytes throws IndexOutOfRangeException, which this method does not catch.
            if (cBuf[2] == 0x2D && cBuf[5] == 0x2D && cBuf[8] == 0x2D && cBuf[11] == 0x2D && cBuf[14] == 0x2D)
            {
                // Each group is written back to the slot it came from in BtMacRecvRearrange, so
                // applying both methods returns the original text.
                cBuf2[8] = cBuf[0];
                cBuf2[9] = cBuf[1];

                cBuf2[10] = cBuf[3];
                cBuf2[11] = cBuf[4];

                cBuf2[6] = cBuf[6];
                cBuf2[7] = cBuf[7];

                cBuf2[0] = cBuf[9];
                cBuf2[1] = cBuf[10];

                cBuf2[2] = cBuf[12];
                cBuf2[3] = cBuf[13];

                cBuf2[4] = cBuf[15];
                cBuf2[5] = cBuf[16];

                s_listItemBtDevicePair = csUTF8.GetString(cBuf2, 0, 12);
            }
        }
        #endregion

        /// <summary>
        /// Queries the module on serial index iIdx for six identity values in one batch and writes
        /// them into the info boxes. When iFirst is non-zero, it also rebuilds the module node in
        /// the tree and hides the other ports. A model text starting with "GB-1916" also leads to a
        /// radio-off command.
        /// </summary>
        private void SearchModule(int iIdx, int iFirst)
        {
            int i, hr;

            String[] sCommand = new String[6];
            String[] sIdentifier = new String[6];

            sIdentifier = null;
            sCommand = null;
            sIdentifier = null;

            try
            {
                sCommand = new String[6];
                // The six commands line up by position with sIdentifier, sIgnoreKeyword,
                // sIgnoreWord and tbOut, so entry n of each array belongs to command n. Reordering
                // one array requires reordering all of them.
                sCommand[0] = s_AT + s_ProductSerialNumber;
                sCommand[1] = s_AT + s_EGMR + s_EGMR_GET_SN + s_CarriageReturn;
                sCommand[2] = s_AT + s_Manufacturer + s_CarriageReturn;
                sCommand[3] = s_AT + s_Model + s_CarriageReturn;
                sCommand[4] = s_AT + s_EGMR + s_EGMR_GET_FW + s_CarriageReturn;
                sCommand[5] = "AT+EBTADDR?" + s_CarriageReturn;


                sIdentifier = new String[6];
                sIdentifier[0] = s_Terminate3;
                sIdentifier[1] = s_Terminate3;
                sIdentifier[2] = s_Terminate3;
                sIdentifier[3] = s_Terminate3;
                sIdentifier[4] = s_Terminate3;
                sIdentifier[5] = s_Terminate3;

                // These prefixes are passed with each reply so the reply's label part, such as the
                // model name followed by ": ", can be dropped from the text shown in the matching
                // box.
                String[] sIgnoreKeyword = new String[6];
                sIgnoreKeyword[0] = s_CarriageReturn + s_LineFeed;
                sIgnoreKeyword[1] = s_EGMR + s_Colon + s_Space + s_Quotes;
                sIgnoreKeyword[2] = s_Manufacturer + s_Colon + s_Space;
                sIgnoreKeyword[3] = s_Model + s_Colon + s_Space;
                sIgnoreKeyword[4] = s_EGMR + s_Colon + s_Space + s_Quotes;
                sIgnoreKeyword[5] = "+EBTADDR" + s_Colon;


                String[] sIgnoreWord = new String[6];
                sIgnoreWord[0] = s_Terminate3;
                sIgnoreWord[1] = s_Terminate3;
                sIgnoreWord[2] = s_Terminate3;
                sIgnoreWord[3] = s_Terminate3;
                sIgnoreWord[4] = s_Terminate3;
                sIgnoreWord[5] = s_Terminate3;

                // Reply n goes to tbOut[n]. Entry 5 receives the Bluetooth address, which is
                // reordered after the batch.
                TextBox[] tbOut = new TextBox[6];
                tbOut[0] = tbIMEI;
                tbOut[1] = tbProductSerialNumber;
                tbOut[2] = tbManufacturer;
                tbOut[3] = tbModel;
                tbOut[4] = tbRevision;
                tbOut[5] = tbBtMacAddr;

                // All later steps, including the tree update, run only when every one of the six
                // commands succeeds.
                hr = CmdProcess(iIdx, 10, sCommand, sIdentifier, sIgnoreKeyword, sIgnoreWord, tbOut);

                if (hr == sCommand.Length)
                {
                    // Quote characters left in the two s_EGMR replies are replaced with spaces
                    // rather than removed, so the text length stays the same.
                    tbOut[1].Text = tbOut[1].Text.Replace('"',' ');
                    tbOut[4].Text = tbOut[4].Text.Replace('"', ' ');

                    // Reorders the raw 12-character address into dash-separated form in the same
                    // box.
                    BtMacRecvRearrange(tbOut[5], tbOut[5]);

                    // When iFirst is 0 only the boxes are refreshed, and the tree is left as it
                    // is.
                    if (iFirst != 0) // In case of modules connected originally 
                    {
                        if (treeModuleNode != null)
                        {
                            treeArraySerialNode[iIdx].Nodes.Remove(treeModuleNode);
                        }

                        // Replaces any earlier module node so the serial node holds only one
                        // module child. treeModuleNode is the shared parent later used for the
                        // GPRS node.
                        treeModuleNode = new TreeNode();
                        // Trimming CR, LF, CR, LF in sequence strips a CR LF pair from either end
                        // in either order. Example: "X\r\n" loses "\n" on the second trim and "\r"
                        // on the third, leaving "X".
                        treeModuleNode.Text = tbModel.Text.Trim(new char[] { '\r' }).Trim(new char[] { '\n' }).Trim(new char[] { '\r' }).Trim(new char[] { '\n' });

                        // The index is appended to the node name, so identical models on different
                        // ports get different names.
                        treeModuleNode.Name = tbModel.Text.Trim(new char[] { '\r' }).Trim(new char[] { '\n' }).Trim(new char[] { '\r' }).Trim(new char[] { '\n' }) + iIdx;
                        treeModuleNode.ImageIndex = 2;
                        treeModuleNode.SelectedImageIndex = 2;

                        SerialTreeView.BeginUpdate();

                        treeArraySerialNode[iIdx].Nodes.Add(treeModuleNode);
                        treeArraySerialNode[iIdx].Expand();

                        SerialTreeView.EndUpdate();

                        // Every serial node except iIdx is removed from the top node, leaving only
                        // the port where the module was found.
                        for (i = 0; i < g_iSerialTotalNum; i++)
                            if (i != iIdx) treeNodeSerialTop.Nodes.Remove(treeArraySerialNode[i]);

                        // Compares only the first 7 characters, so any model text beginning with
                        // "GB-1916" matches. For such a model the IMEI labels are hidden, the
                        // radio label is shown and the GSM tab page is removed.
                        if (String.Compare(treeModuleNode.Text, 0, "GB-1916", 0, 7) == 0)
                        {
                            labIMEI.Visible = false;
                            labGsmRadio.Visible = true;

                            labImeiDetail.Visible = false;
                            tcDeviceInfo.Controls.Remove(this.tpGSM);

                        }
                    }

                    // This check sits outside the iFirst test, so it runs on every successful
                    // search and sends the radio-off command again each time.
                    if (String.Compare(treeModuleNode.Text, 0, "GB-1916", 0, 7) == 0)
                    {
                        sCommand = new String[1];
                        sCommand[0] = s_AT + s_GsmRadioOff;
                        sIdentifier = new String[1];
                        sIdentifier[0] = s_Terminate3;

                        // Sent on g_iSerialCurrentNum, not iIdx. The status text changes only if
                        // the command succeeds.
                        hr = CmdProcess(g_iSerialCurrentNum, 10, sCommand, sIdentifier, null, null, null);

                        if (hr == sCommand.Length)
                        {
                            tbGsmRadio.Text = "OFF  (The command is " + "AT+CFUN=0)";
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {

            }
        }

        #region OpenProgram
        /// <summary>
        /// Re-queries the revision on a click and writes the reply into tbRevision, with the
        /// s_Revision label, colon and space stripped.
        /// </summary>
        private void tbRevision_Click(object sender, EventArgs e)
        {
            String[] sCommand = new String[1];
            
            String[] sIdentifier = new String[1];
            String[] sIgnoreKeyword = new String[1];
            String[] sIgnoreWord = new String[1];

			TextBox[] tbOut = new TextBox[1];

            sIdentifier = null;
            sCommand = null;
            sIgnoreKeyword = null;
            sIgnoreWord = null;
            tbOut = null;

            try
            {

                sCommand = new String[1];
                sCommand[0] = s_AT  + s_Revision + s_CarriageReturn;

                sIdentifier = new String[1];

                sIdentifier[0] = s_Terminate3;


                sIgnoreKeyword = new String[1];
                sIgnoreKeyword[0] = s_Revision + s_Colon + s_Space;

                sIgnoreWord = new String[1];
                sIgnoreWord[0] = s_Terminate3;

                tbOut = new TextBox[1];
                tbOut[0] = tbRevision;

                int hr = CmdProcess(g_iSerialCurrentNum, 10, sCommand, sIdentifier, sIgnoreKeyword, sIgnoreWord, tbOut);
            }
            catch (IndexOutOfRangeException)
            {

            }
        }
        /// <summary>
        /// Probes the current port with a bare AT command up to five times. The first successful
        /// reply triggers a full module search that also rebuilds the tree and enables the
        /// Bluetooth status, then the loop stops.
        /// </summary>
        private void ContextMenuItem_SearchModule_Click(object sender, EventArgs e)
        {
            int i;
            String[] sCommand = new String[1];

            String[] sIdentifier = new String[1];
            sIdentifier = null;
            sCommand = null;
            sIdentifier = null;

            try
            {
                sCommand = new String[1];
                sCommand[0] = s_AT + s_CarriageReturn;
                sIdentifier = new String[1];
                sIdentifier[0] = s_Terminate3;

                // If all five attempts fail, nothing on the form changes.
                for (i = 0; i < 5; i++)
                {
                    int hr = CmdProcess(g_iSerialCurrentNum, 10, sCommand, sIdentifier, null, null, null);

                    if (hr == sCommand.Length)
                    {
                        // Passing 1 as iFirst makes SearchModule rebuild the module node and hide
                        // the other serial nodes.
                        SearchModule(g_iSerialCurrentNum, 1);
                        BluetoothActiveStatus(true);
                        break;
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {

            }
        }
        #endregion


        #region NetworkRegistry
        /// <summary>
        /// Toggles the GPRS connection, using the button's text as the only record of its state.
        /// OFF runs attach, data account and activate; ON runs deactivate and detach. The button's
        /// look and the tree change only when the whole batch succeeds.
        /// </summary>
        private void btRegisteration_Click(object sender, EventArgs e)
        {
            String[] sCommand = new String[3];

            String[] sIdentifier = new String[3];

            int hr;

            sIdentifier = null;
            sCommand = null;
            sIdentifier = null;

            try
            {
                //Processing information
                btRegisteration.Visible = false;
                // The button is hidden and the label shown while the commands run. The message box
                // is modal, so no command is sent until it is closed.
                labRegisteration.Visible = true;
                MessageBox.Show("Please wait ...");

                // The state test compares the exact button text, including the bullet and spacing.
                // Any other text matches neither branch, so no command is sent and the button just
                // reappears.
                if (btRegisteration.Text == "●      OFF")
                {
                    sCommand = new String[3];
                    // Attach comes first, then the data account is defined with type "IP" and the
                    // APN from tbAccessPointName, then the PDP context is activated with the same
                    // account id. Activation depends on the account defined in the step before it.
                    sCommand[0] = s_AT + s_PsOperation + s_PsAttach + s_CarriageReturn;
                    sCommand[1] = s_AT + s_DataAccount + s_Equals + s_PdpAccountId_0 + s_Comma + s_Quotes + "IP" + s_Quotes + s_Comma + s_Quotes + tbAccessPointName.Text + s_Quotes + s_CarriageReturn;
                    sCommand[2] = s_AT + s_PdpOperation + s_PdpActivate + s_Comma + s_PdpAccountId_0 + s_CarriageReturn;

                    sIdentifier = new String[3];
                    sIdentifier[0] = s_Terminate3;
                    sIdentifier[1] = s_Terminate3;
                    sIdentifier[2] = s_Terminate3;

                    // This batch uses a wait value of 50, the longest in this class, because it
                    // runs three network commands.
                    hr = CmdProcess(g_iSerialCurrentNum, 50, sCommand, sIdentifier, null, null, null);

                    if (hr == sCommand.Length)
                    {
                        // A new node is created on each successful attach and added under
                        // treeModuleNode. That node must already exist from a module search.
                        treeGPRSNode = new TreeNode();
                        treeGPRSNode.Text = "GPRS";
                        treeGPRSNode.Name = "GPRS";
                        treeGPRSNode.ImageIndex = 5;
                        treeGPRSNode.SelectedImageIndex = 5;

                        SerialTreeView.BeginUpdate();
                        treeModuleNode.Nodes.Add(treeGPRSNode);
                        treeModuleNode.Expand();
                        SerialTreeView.EndUpdate();



                        // Setting this exact text is what makes the next click take the detach
                        // branch. The APN box is locked so the name cannot change while connected.
                        btRegisteration.Text = "ON       ●";
                        btRegisteration.ForeColor = Color.Black; btRegisteration.TextAlign = ContentAlignment.MiddleRight;
                        btRegisteration.BackColor = Color.Lime;
                        toolTipRegisteration.SetToolTip(btRegisteration, "click to destroy GPRS connection");
                        tbAccessPointName.Enabled = false;

                    }
                }
                else if (btRegisteration.Text == "ON       ●")
                {
                    // Teardown runs in reverse order: the PDP context is deactivated before the
                    // detach.
                    sCommand = new String[2];
                    sCommand[0] = s_AT + s_PdpOperation + s_PdpDeActivate + s_Comma + s_PdpAccountId_0 + s_CarriageReturn;
                    sCommand[1] = s_AT + s_PsOperation + s_PsDetach + s_CarriageReturn;



                    sIdentifier = new String[2];
                    sIdentifier[0] = s_Terminate3;
                    sIdentifier[1] = s_Terminate3;


                    hr = CmdProcess(g_iSerialCurrentNum, 50, sCommand, sIdentifier, null, null, null);

                    if (hr == sCommand.Length)
                    {
                        // The GPRS node is removed only if an attach ever created it.
                        if (treeGPRSNode != null)
                        {
                            treeModuleNode.Nodes.Remove(treeGPRSNode);
                        }

                        // Restoring the OFF text lets the next click attach again, and the APN box
                        // becomes editable.
                        btRegisteration.Text = "●      OFF";
                        btRegisteration.ForeColor = Color.DimGray; btRegisteration.TextAlign = ContentAlignment.MiddleLeft;
                        btRegisteration.BackColor = Color.LightGray;
                        toolTipRegisteration.SetToolTip(btRegisteration, "click to establish GPRS connection");
                        tbAccessPointName.Enabled = true;

                    }
                }
                // The button is shown again and the label hidden whether or not the commands
                // succeeded.
                btRegisteration.Visible = true;
                labRegisteration.Visible = false;
            }
            catch (IndexOutOfRangeException)
            {

            }
        }



        #endregion
    }
}
