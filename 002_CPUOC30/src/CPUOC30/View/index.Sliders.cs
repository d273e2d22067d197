/*
 * Keeps a window of paired sliders and combo boxes in step and, when the user confirms, copies the
 * chosen values into the IndexViewModel for saving. Each slider and its combo box mirror each
 * other: a slider change sets the combo's SelectedIndex to the slider value, a combo change writes
 * the index back to the slider, and every change ends in CheckSaveButtonStatus. Ratio handlers
 * also move neighbouring sliders so each P-core ratio from SL_ratio2 down to SL_ratio10, and each
 * E-core ratio from SL_ratioE1 down to SL_ratioE16, is at least the next one; power limit 1 is
 * likewise kept at or below power limit 2. Each of these clamps assigns a neighbour's Value, which
 * runs that neighbour's handler in turn. The mouse handlers let the user drag the window by a band
 * centred at its top when it is not fullscreen. BTN_OK_Click queues a pass on the dispatcher that
 * reads every combo's text into the view model, derives Turbo_Max, hands the values on through
 * SetXTUInfoToInsydeBuffer and disables saving.
 */
using CPUOC30.Model;
using CPUOC30.ViewModel;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CPUOC30.View
{
    public partial class index : Window
    {
        #region Button Control Event
        /// <summary>
        /// Keeps SL_ratio2 &gt;= SL_ratio3 &gt;= SL_ratio4 by moving the neighbour instead of
        /// refusing the change. Assigning SL_ratio4.Value raises SL_ratio4_ValueChanged, which
        /// pushes SL_ratio5, and so on, so a drop ripples down the chain. For example, with ratios
        /// 3, 4 and 5 at 40, 38 and 36, dragging ratio 3 to 35 sets ratio 4 to 35, and ratio 4's
        /// handler then sets ratio 5 to 35.
        /// </summary>
        private void SL_ratio3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Focus is taken before the clamps run. Handlers reached through the clamps, and the
            // combo handler fired by the SelectedIndex change, call Focus afterwards, so keyboard
            // focus can end on a control other than the one the user touched.
            SL_ratio3.Focus();

            if(SL_ratio3.Value < SL_ratio4.Value)
            {
                SL_ratio4.Value = SL_ratio3.Value;
            }

            if (SL_ratio3.Value > SL_ratio2.Value)
            {
                SL_ratio2.Value = SL_ratio3.Value;
            }

            // The int cast truncates a fractional slider value, so 37.6 gives index 37. Setting
            // the index fires the combo's SelectionChanged handler, which writes the index back as
            // the slider value. A whole-number value is unchanged by that write, so no further
            // ValueChanged follows. A fractional value is replaced once by its truncated form,
            // after which the pair settles.
            comboBox_CPURatioMinc3.SelectedIndex = (int)SL_ratio3.Value;

            // Called at the end of every slider and combo handler, so the save button's state is
            // re-evaluated after each edit, including edits made only by clamping.
            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Reverse direction of the pairing: the selected index becomes the slider value.
        /// BTN_OK_Click reads the combo's Text rather than this index, so the saved number is
        /// whatever text sits at that position. A SelectedIndex of -1, meaning nothing is selected,
        /// is coerced by the slider up to its Minimum.
        /// </summary>
        private void comboBox_CPURatioMinc3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio3.Value = (double)comboBox_CPURatioMinc3.SelectedIndex;
            comboBox_CPURatioMinc3.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Middle link of the P-core chain. It raises SL_ratio3 when this slider now exceeds it and
        /// lowers SL_ratio5 when this slider is now below it, so one drag can ripple both up and
        /// down through the neighbours' handlers.
        /// </summary>
        private void SL_ratio4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio4.Focus();

            if (SL_ratio4.Value > SL_ratio3.Value)
            {
                SL_ratio3.Value = SL_ratio4.Value;
            }
            if (SL_ratio4.Value < SL_ratio5.Value)
            {
                SL_ratio5.Value = SL_ratio4.Value;
            }

            comboBox_CPURatioMinc4.SelectedIndex = (int)SL_ratio4.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMinc4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio4.Value = (double)comboBox_CPURatioMinc4.SelectedIndex;
            comboBox_CPURatioMinc4.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Same two-sided clamp for SL_ratio5, which sits between SL_ratio4 above and SL_ratio6
        /// below.
        /// </summary>
        private void SL_ratio5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio5.Focus();

            if (SL_ratio5.Value > SL_ratio4.Value)
            {
                SL_ratio4.Value = SL_ratio5.Value;
            }
            if (SL_ratio5.Value < SL_ratio6.Value)
            {
                SL_ratio6.Value = SL_ratio5.Value;
            }

            comboBox_CPURatioMinc5.SelectedIndex = (int)SL_ratio5.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMinc5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio5.Value = (double)comboBox_CPURatioMinc5.SelectedIndex;
            comboBox_CPURatioMinc5.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratio6, between SL_ratio5 and SL_ratio7. For example, raising
        /// ratio 6 to 45 while ratio 5 is 42 also sets ratio 5 to 45.
        /// </summary>
        private void SL_ratio6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio6.Focus();

            if (SL_ratio6.Value > SL_ratio5.Value)
            {
                SL_ratio5.Value = SL_ratio6.Value;
            }
            if (SL_ratio6.Value < SL_ratio7.Value)
            {
                SL_ratio7.Value = SL_ratio6.Value;
            }

            comboBox_CPURatioMinc6.SelectedIndex = (int)SL_ratio6.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMinc6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio6.Value = (double)comboBox_CPURatioMinc6.SelectedIndex;
            comboBox_CPURatioMinc6.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratio7, between SL_ratio6 above and SL_ratio8 below.
        /// </summary>
        private void SL_ratio7_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio7.Focus();

            if (SL_ratio7.Value > SL_ratio6.Value)
            {
                SL_ratio6.Value = SL_ratio7.Value;
            }
            if (SL_ratio7.Value < SL_ratio8.Value)
            {
                SL_ratio8.Value = SL_ratio7.Value;
            }

            comboBox_CPURatioMinc7.SelectedIndex = (int)SL_ratio7.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMinc7_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio7.Value = (double)comboBox_CPURatioMinc7.SelectedIndex;
            comboBox_CPURatioMinc7.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratio8, between SL_ratio7 above and SL_ratio9 below.
        /// </summary>
        private void SL_ratio8_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio8.Focus();

            if (SL_ratio8.Value > SL_ratio7.Value)
            {
                SL_ratio7.Value = SL_ratio8.Value;
            }
            if (SL_ratio8.Value < SL_ratio9.Value)
            {
                SL_ratio9.Value = SL_ratio8.Value;
            }

            comboBox_CPURatioMinc8.SelectedIndex = (int)SL_ratio8.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMinc8_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio8.Value = (double)comboBox_CPURatioMinc8.SelectedIndex;
            comboBox_CPURatioMinc8.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratio9. Lowering it pulls SL_ratio10 down, and raising it pushes
        /// SL_ratio8 up.
        /// </summary>
        private void SL_ratio9_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio9.Focus();

            if (SL_ratio9.Value > SL_ratio8.Value)
            {
                SL_ratio8.Value = SL_ratio9.Value;
            }
            if (SL_ratio9.Value < SL_ratio10.Value)
            {
                SL_ratio10.Value = SL_ratio9.Value;
            }

            comboBox_CPURatioMinc9.SelectedIndex = (int)SL_ratio9.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMinc9_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio9.Value = (double)comboBox_CPURatioMinc9.SelectedIndex;
            comboBox_CPURatioMinc9.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Bottom of the P-core chain. With no lower neighbour it only raises SL_ratio9. For
        /// example, with ratio 9 at 30, dragging ratio 10 to 33 sets ratio 9 to 33, and ratio 9's
        /// handler may then raise ratio 8.
        /// </summary>
        private void SL_ratio10_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratio10.Focus();

            if (SL_ratio10.Value > SL_ratio9.Value)
            {
                SL_ratio9.Value = SL_ratio10.Value;
            }

            comboBox_CPURatioMinc10.SelectedIndex = (int)SL_ratio10.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMinc10_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratio10.Value = (double)comboBox_CPURatioMinc10.SelectedIndex;
            comboBox_CPURatioMinc10.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Top of the E-core chain, which has no link to the P-core sliders. It only lowers
        /// SL_ratioE2, so pulling E1 down drags E2 and the ones after it down as needed, while
        /// raising E1 leaves them where they are.
        /// </summary>
        private void SL_ratioE1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE1.Focus();

            if (SL_ratioE1.Value < SL_ratioE2.Value)
            {
                SL_ratioE2.Value = SL_ratioE1.Value;
            }

            comboBox_CPURatioMincE1.SelectedIndex = (int)SL_ratioE1.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE1.Value = (double)comboBox_CPURatioMincE1.SelectedIndex;
            comboBox_CPURatioMincE1.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Checks the lower neighbour SL_ratioE3 before the upper SL_ratioE1. The order does not
        /// change the outcome, because each check only moves a neighbour to equal this slider's
        /// value.
        /// </summary>
        private void SL_ratioE2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE2.Focus();

            if (SL_ratioE2.Value < SL_ratioE3.Value)
            {
                SL_ratioE3.Value = SL_ratioE2.Value;
            }
            if (SL_ratioE2.Value > SL_ratioE1.Value)
            {
                SL_ratioE1.Value = SL_ratioE2.Value;
            }

            comboBox_CPURatioMincE2.SelectedIndex = (int)SL_ratioE2.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE2.Value = (double)comboBox_CPURatioMincE2.SelectedIndex;
            comboBox_CPURatioMincE2.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE3, between SL_ratioE2 above and SL_ratioE4 below.
        /// </summary>
        private void SL_ratioE3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE3.Focus();

            if (SL_ratioE3.Value < SL_ratioE4.Value)
            {
                SL_ratioE4.Value = SL_ratioE3.Value;
            }
            if (SL_ratioE3.Value > SL_ratioE2.Value)
            {
                SL_ratioE2.Value = SL_ratioE3.Value;
            }

            comboBox_CPURatioMincE3.SelectedIndex = (int)SL_ratioE3.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE3.Value = (double)comboBox_CPURatioMincE3.SelectedIndex;
            comboBox_CPURatioMincE3.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE4, between SL_ratioE3 and SL_ratioE5.
        /// </summary>
        private void SL_ratioE4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE4.Focus();

            if (SL_ratioE4.Value > SL_ratioE3.Value)
            {
                SL_ratioE3.Value = SL_ratioE4.Value;
            }
            if (SL_ratioE4.Value < SL_ratioE5.Value)
            {
                SL_ratioE5.Value = SL_ratioE4.Value;
            }

            comboBox_CPURatioMincE4.SelectedIndex = (int)SL_ratioE4.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE4.Value = (double)comboBox_CPURatioMincE4.SelectedIndex;
            comboBox_CPURatioMincE4.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE5. For example, with E4 at 30 and E6 at 28, moving E5 to 26
        /// sets E6 to 26 and leaves E4 untouched.
        /// </summary>
        private void SL_ratioE5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE5.Focus();

            if (SL_ratioE5.Value > SL_ratioE4.Value)
            {
                SL_ratioE4.Value = SL_ratioE5.Value;
            }
            if (SL_ratioE5.Value < SL_ratioE6.Value)
            {
                SL_ratioE6.Value = SL_ratioE5.Value;
            }

            comboBox_CPURatioMincE5.SelectedIndex = (int)SL_ratioE5.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE5_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE5.Value = (double)comboBox_CPURatioMincE5.SelectedIndex;
            comboBox_CPURatioMincE5.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE6, between SL_ratioE5 and SL_ratioE7.
        /// </summary>
        private void SL_ratioE6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE6.Focus();

            if (SL_ratioE6.Value > SL_ratioE5.Value)
            {
                SL_ratioE5.Value = SL_ratioE6.Value;
            }
            if (SL_ratioE6.Value < SL_ratioE7.Value)
            {
                SL_ratioE7.Value = SL_ratioE6.Value;
            }

            comboBox_CPURatioMincE6.SelectedIndex = (int)SL_ratioE6.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE6_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE6.Value = (double)comboBox_CPURatioMincE6.SelectedIndex;
            comboBox_CPURatioMincE6.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE7, between SL_ratioE6 and SL_ratioE8.
        /// </summary>
        private void SL_ratioE7_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE7.Focus();

            if (SL_ratioE7.Value > SL_ratioE6.Value)
            {
                SL_ratioE6.Value = SL_ratioE7.Value;
            }
            if (SL_ratioE7.Value < SL_ratioE8.Value)
            {
                SL_ratioE8.Value = SL_ratioE7.Value;
            }

            comboBox_CPURatioMincE7.SelectedIndex = (int)SL_ratioE7.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE7_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE7.Value = (double)comboBox_CPURatioMincE7.SelectedIndex;
            comboBox_CPURatioMincE7.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE8, between SL_ratioE7 and SL_ratioE9.
        /// </summary>
        private void SL_ratioE8_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE8.Focus();

            if (SL_ratioE8.Value > SL_ratioE7.Value)
            {
                SL_ratioE7.Value = SL_ratioE8.Value;
            }
            if (SL_ratioE8.Value < SL_ratioE9.Value)
            {
                SL_ratioE9.Value = SL_ratioE8.Value;
            }

            comboBox_CPURatioMincE8.SelectedIndex = (int)SL_ratioE8.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE8_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE8.Value = (double)comboBox_CPURatioMincE8.SelectedIndex;
            comboBox_CPURatioMincE8.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE9, between SL_ratioE8 and SL_ratioE10.
        /// </summary>
        private void SL_ratioE9_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE9.Focus();

            if (SL_ratioE9.Value > SL_ratioE8.Value)
            {
                SL_ratioE8.Value = SL_ratioE9.Value;
            }
            if (SL_ratioE9.Value < SL_ratioE10.Value)
            {
                SL_ratioE10.Value = SL_ratioE9.Value;
            }

            comboBox_CPURatioMincE9.SelectedIndex = (int)SL_ratioE9.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE9_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE9.Value = (double)comboBox_CPURatioMincE9.SelectedIndex;
            comboBox_CPURatioMincE9.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE10, between SL_ratioE9 and SL_ratioE11.
        /// </summary>
        private void SL_ratioE10_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE10.Focus();

            if (SL_ratioE10.Value > SL_ratioE9.Value)
            {
                SL_ratioE9.Value = SL_ratioE10.Value;
            }
            if (SL_ratioE10.Value < SL_ratioE11.Value)
            {
                SL_ratioE11.Value = SL_ratioE10.Value;
            }

            comboBox_CPURatioMincE10.SelectedIndex = (int)SL_ratioE10.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE10_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE10.Value = (double)comboBox_CPURatioMincE10.SelectedIndex;
            comboBox_CPURatioMincE10.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE11, between SL_ratioE10 and SL_ratioE12.
        /// </summary>
        private void SL_ratioE11_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE11.Focus();

            if (SL_ratioE11.Value > SL_ratioE10.Value)
            {
                SL_ratioE10.Value = SL_ratioE11.Value;
            }
            if (SL_ratioE11.Value < SL_ratioE12.Value)
            {
                SL_ratioE12.Value = SL_ratioE11.Value;
            }

            comboBox_CPURatioMincE11.SelectedIndex = (int)SL_ratioE11.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE11_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE11.Value = (double)comboBox_CPURatioMincE11.SelectedIndex;
            comboBox_CPURatioMincE11.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE12, between SL_ratioE11 and SL_ratioE13.
        /// </summary>
        private void SL_ratioE12_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE12.Focus();

            if (SL_ratioE12.Value > SL_ratioE11.Value)
            {
                SL_ratioE11.Value = SL_ratioE12.Value;
            }
            if (SL_ratioE12.Value < SL_ratioE13.Value)
            {
                SL_ratioE13.Value = SL_ratioE12.Value;
            }

            comboBox_CPURatioMincE12.SelectedIndex = (int)SL_ratioE12.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE12_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE12.Value = (double)comboBox_CPURatioMincE12.SelectedIndex;
            comboBox_CPURatioMincE12.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE13, between SL_ratioE12 and SL_ratioE14.
        /// </summary>
        private void SL_ratioE13_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE13.Focus();

            if (SL_ratioE13.Value > SL_ratioE12.Value)
            {
                SL_ratioE12.Value = SL_ratioE13.Value;
            }
            if (SL_ratioE13.Value < SL_ratioE14.Value)
            {
                SL_ratioE14.Value = SL_ratioE13.Value;
            }

            comboBox_CPURatioMincE13.SelectedIndex = (int)SL_ratioE13.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE13_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE13.Value = (double)comboBox_CPURatioMincE13.SelectedIndex;
            comboBox_CPURatioMincE13.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE14, between SL_ratioE13 and SL_ratioE15.
        /// </summary>
        private void SL_ratioE14_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE14.Focus();

            if (SL_ratioE14.Value > SL_ratioE13.Value)
            {
                SL_ratioE13.Value = SL_ratioE14.Value;
            }
            if (SL_ratioE14.Value < SL_ratioE15.Value)
            {
                SL_ratioE15.Value = SL_ratioE14.Value;
            }

            comboBox_CPURatioMincE14.SelectedIndex = (int)SL_ratioE14.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE14_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE14.Value = (double)comboBox_CPURatioMincE14.SelectedIndex;
            comboBox_CPURatioMincE14.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Two-sided clamp for SL_ratioE15, between SL_ratioE14 and the last slider, SL_ratioE16.
        /// </summary>
        private void SL_ratioE15_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE15.Focus();

            if (SL_ratioE15.Value > SL_ratioE14.Value)
            {
                SL_ratioE14.Value = SL_ratioE15.Value;
            }
            if (SL_ratioE15.Value < SL_ratioE16.Value)
            {
                SL_ratioE16.Value = SL_ratioE15.Value;
            }

            comboBox_CPURatioMincE15.SelectedIndex = (int)SL_ratioE15.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE15_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE15.Value = (double)comboBox_CPURatioMincE15.SelectedIndex;
            comboBox_CPURatioMincE15.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Bottom of the E-core chain. It only raises SL_ratioE15, whose handler can then carry the
        /// rise further up towards SL_ratioE1.
        /// </summary>
        private void SL_ratioE16_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SL_ratioE16.Focus();

            if (SL_ratioE16.Value > SL_ratioE15.Value)
            {
                SL_ratioE15.Value = SL_ratioE16.Value;
            }

            comboBox_CPURatioMincE16.SelectedIndex = (int)SL_ratioE16.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPURatioMincE16_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_ratioE16.Value = (double)comboBox_CPURatioMincE16.SelectedIndex;
            comboBox_CPURatioMincE16.Focus();

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Keeps power limit 1 at or below power limit 2 by raising SL_powerlimit2; that slider's
        /// own handler then only re-checks the same pair. Unlike the ratio handlers, this one does
        /// not take focus. For example, PL1 at 125 against PL2 at 100 sets PL2 to 125.
        /// </summary>
        private void SL_powerlimit1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (SL_powerlimit1.Value > SL_powerlimit2.Value)
            {
                SL_powerlimit2.Value = SL_powerlimit1.Value;
            }

            comboBox_CPUPL1Minc.SelectedIndex = (int)SL_powerlimit1.Value;

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// The combo index is used directly as the power limit 1 slider value, which in turn runs
        /// the clamp against power limit 2.
        /// </summary>
        private void comboBox_CPUPL1Minc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_powerlimit1.Value = (double)comboBox_CPUPL1Minc.SelectedIndex;

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Only writes a log entry. The CancelEventArgs is left alone, so closing is not cancelled
        /// here.
        /// </summary>
        private void mainWindow_Closing(object sender, CancelEventArgs e)
        {
            DebugLog.WriteDbgLog2Inlog("cpuoc_bg_105");

        }
        /// <summary>
        /// The time window slider has no linked limit, so it only mirrors its value into
        /// comboBox_CPUPLTMinc and refreshes the save state.
        /// </summary>
        private void SL_powerlimitTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            comboBox_CPUPLTMinc.SelectedIndex = (int)SL_powerlimitTime.Value;

            CheckSaveButtonStatus();
        }
        #endregion
        #region Panel_Mouse event
        /// <summary>
        /// Starts a window drag only when the press lands in a band at the top of the window that
        /// is as wide as the title element, centred horizontally, and as tall as the title. The
        /// title and Apps_main sizes are divided by rateH and rateW before they are compared with
        /// the pointer position. For example, a scaled width of 1000 and a title width of 200 give
        /// an X range from 400 to 600, with Y below the scaled title height.
        /// </summary>
        private void Apps_2_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // point is a field shared with Apps_main_MouseMove and holds the latest pointer
            // position relative to the window.
            this.point = e.GetPosition(this);
            double height_Title = this.title.Height / this.rateH;
            double width_Title = this.title.Width / this.rateW;
            double height = this.Apps_main.Height / this.rateH;
            double width = this.Apps_main.Width / this.rateW;

            // While the window is fullscreen, the press starts no drag.
            if (isWindowsFullscreen == false)
            {
                if (this.point.Y < height_Title && this.point.X > width / 2 - width_Title / 2 && this.point.X < width / 2 - width_Title / 2 + width_Title)
                {
                    // DragMove needs the left button to be down, which holds because this runs
                    // from a left-button press. It returns once the button is released.
                    this.DragMove();
                }
            }


        }
        /// <summary>
        /// Uses the same hit test as Apps_2_MouseLeftButtonDown to show the move cursor over the
        /// drag band, so the two tests must be changed together.
        /// </summary>
        private void Apps_main_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.point = e.GetPosition(this);
            double height_Title = this.title.Height / this.rateH;
            double width_Title = this.title.Width / this.rateW;
            double height = this.Apps_main.Height / this.rateH;
            double width = this.Apps_main.Width / this.rateW;
            if (isWindowsFullscreen == false)
            {
                if (this.point.Y < height_Title && this.point.X > width / 2 - width_Title / 2 && this.point.X < width / 2 - width_Title / 2 + width_Title)
                {
                    Mouse.OverrideCursor = System.Windows.Input.Cursors.SizeAll;
                }
                else
                {
                    // Null clears the application-wide cursor override, so elements show their own
                    // cursors again.
                    Mouse.OverrideCursor = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Reverse of SL_powerlimitTime_ValueChanged. No clamping applies to the time window.
        /// </summary>
        private void comboBox_CPUPLTMinc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_powerlimitTime.Value = (double)comboBox_CPUPLTMinc.SelectedIndex;

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// The power limit 1 rule from the other side: lowering PL2 below PL1 pulls PL1 down to
        /// match. For example, dragging PL2 to 90 while PL1 is at 110 sets PL1 to 90.
        /// </summary>
        private void SL_powerlimit2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (SL_powerlimit2.Value < SL_powerlimit1.Value)
            {
                SL_powerlimit1.Value = SL_powerlimit2.Value;
            }

            comboBox_CPUPL2Minc.SelectedIndex = (int)SL_powerlimit2.Value;

            CheckSaveButtonStatus();
        }
        private void comboBox_CPUPL2Minc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SL_powerlimit2.Value = (double)comboBox_CPUPL2Minc.SelectedIndex;

            CheckSaveButtonStatus();
        }
        /// <summary>
        /// Closes the confirmation dialog without writing anything to the view model. The forced
        /// collection and the wait for finalizers run synchronously on the UI thread.
        /// </summary>
        private void BTN_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Apps_DialogBox.Visibility = Visibility.Hidden;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        /// <summary>
        /// Confirmation path for saving. The work is queued with Dispatcher.BeginInvoke, so it runs
        /// on the UI thread after this click handler has returned rather than inside it.
        /// </summary>
        private void BTN_OK_Click(object sender, RoutedEventArgs e)
        {

            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                Console.WriteLine("CPU OC App, save CPU OC");
                // The assignments below take each combo's displayed Text, not its SelectedIndex.
                // Convert.ToInt32 throws FormatException for text that is not a whole number. That
                // stops the queued action at that property, so the later properties, the buffer
                // hand-off and the dialog stay as they were.
                DebugLog.WriteDbgLog2Outlog("CPUOC, Set Save");
                ((IndexViewModel)this.DataContext).PL1 = Convert.ToInt32(comboBox_CPUPL1Minc.Text);
                ((IndexViewModel)this.DataContext).PL_Time = Convert.ToInt32(comboBox_CPUPLTMinc.Text);
                ((IndexViewModel)this.DataContext).PL2 = Convert.ToInt32(comboBox_CPUPL2Minc.Text);
                ((IndexViewModel)this.DataContext).CPU_VR = Convert.ToInt32(comboBox_CPUVRMinc.Text);
                // IsChecked is a nullable bool. Only an explicit true sets CPU_VR_Auto, so an
                // indeterminate (null) checkbox counts as false.
                if (check_VRAuto.IsChecked == true)
                    ((IndexViewModel)this.DataContext).CPU_VR_Auto = true;
                else
                    ((IndexViewModel)this.DataContext).CPU_VR_Auto = false;

                ((IndexViewModel)this.DataContext).P_Core_1 = Convert.ToInt32(comboBox_CPURatioMinc1.Text);
                ((IndexViewModel)this.DataContext).P_Core_2 = Convert.ToInt32(comboBox_CPURatioMinc2.Text);
                ((IndexViewModel)this.DataContext).P_Core_3 = Convert.ToInt32(comboBox_CPURatioMinc3.Text);
                ((IndexViewModel)this.DataContext).P_Core_4 = Convert.ToInt32(comboBox_CPURatioMinc4.Text);
                ((IndexViewModel)this.DataContext).P_Core_5 = Convert.ToInt32(comboBox_CPURatioMinc5.Text);
                ((IndexViewModel)this.DataContext).P_Core_6 = Convert.ToInt32(comboBox_CPURatioMinc6.Text);
                ((IndexViewModel)this.DataContext).P_Core_7 = Convert.ToInt32(comboBox_CPURatioMinc7.Text);
                ((IndexViewModel)this.DataContext).P_Core_8 = Convert.ToInt32(comboBox_CPURatioMinc8.Text);
                ((IndexViewModel)this.DataContext).P_Core_9 = Convert.ToInt32(comboBox_CPURatioMinc9.Text);
                ((IndexViewModel)this.DataContext).P_Core_10 = Convert.ToInt32(comboBox_CPURatioMinc10.Text);
                ((IndexViewModel)this.DataContext).E_Core_1 = Convert.ToInt32(comboBox_CPURatioMincE1.Text);
                ((IndexViewModel)this.DataContext).E_Core_2 = Convert.ToInt32(comboBox_CPURatioMincE2.Text);
                ((IndexViewModel)this.DataContext).E_Core_3 = Convert.ToInt32(comboBox_CPURatioMincE3.Text);
                ((IndexViewModel)this.DataContext).E_Core_4 = Convert.ToInt32(comboBox_CPURatioMincE4.Text);
                ((IndexViewModel)this.DataContext).E_Core_5 = Convert.ToInt32(comboBox_CPURatioMincE5.Text);
                ((IndexViewModel)this.DataContext).E_Core_6 = Convert.ToInt32(comboBox_CPURatioMincE6.Text);
                ((IndexViewModel)this.DataContext).E_Core_7 = Convert.ToInt32(comboBox_CPURatioMincE7.Text);
                ((IndexViewModel)this.DataContext).E_Core_8 = Convert.ToInt32(comboBox_CPURatioMincE8.Text);
                ((IndexViewModel)this.DataContext).E_Core_9 = Convert.ToInt32(comboBox_CPURatioMincE9.Text);
                ((IndexViewModel)this.DataContext).E_Core_10 = Convert.ToInt32(comboBox_CPURatioMincE10.Text);
                ((IndexViewModel)this.DataContext).E_Core_11 = Convert.ToInt32(comboBox_CPURatioMincE11.Text);
                ((IndexViewModel)this.DataContext).E_Core_12 = Convert.ToInt32(comboBox_CPURatioMincE12.Text);
                ((IndexViewModel)this.DataContext).E_Core_13 = Convert.ToInt32(comboBox_CPURatioMincE13.Text);
                ((IndexViewModel)this.DataContext).E_Core_14 = Convert.ToInt32(comboBox_CPURatioMincE14.Text);
                ((IndexViewModel)this.DataContext).E_Core_15 = Convert.ToInt32(comboBox_CPURatioMincE15.Text);
                ((IndexViewModel)this.DataContext).E_Core_16 = Convert.ToInt32(comboBox_CPURatioMincE16.Text);

                ((IndexViewModel)this.DataContext).Voltage_Offset = Convert.ToInt32(comboBox_CPUAdaptive_Offset.Text);

                // The override box can show a translated default entry instead of a number; that
                // entry is stored as 0. Any other text is parsed by Convert.ToSingle under the
                // current culture, so its decimal separator must match that culture.
                if (comboBox_CPUAdaptive_override.Text.Equals(((IndexViewModel)this.DataContext).TranslationLanguage("_Default")))
                {
                    ((IndexViewModel)this.DataContext).Voltage_Override = 0;
                }
                else
                {
                    ((IndexViewModel)this.DataContext).Voltage_Override = Convert.ToSingle(comboBox_CPUAdaptive_override.Text);
                }

                // The graphics voltage is read only when Custom_Id is 1. For any other value,
                // Voltage_GT is not assigned here and keeps what the view model already holds.
                if (((IndexViewModel)this.DataContext).Custom_Id == 1)
                {
                    ((IndexViewModel)this.DataContext).Voltage_GT = Convert.ToInt32(comboBox_CPUAdaptive_Graphics.Text);
                }

                ((IndexViewModel) this.DataContext).Turbo_Max =
                    (int) ((decimal) ((int) ((IndexViewModel) this.DataContext).P_Core_1) *
                           ((IndexViewModel) this.DataContext).Reference);
                // Turbo_Max, computed just above, is P_Core_1 times Reference, truncated to int.
                // For example, 45 times 99.8 is 4491.0, which gives 4491. It relies on the
                // P_Core_1 value assigned earlier in this pass, so it must stay after that
                // assignment and before the buffer hand-off.
                CPU_TurboMax_TEXTBOX.Text = ((IndexViewModel)this.DataContext).Turbo_Max.ToString();

                ((IndexViewModel)this.DataContext).SetXTUInfoToInsydeBuffer();

                // SetXTUInfoToInsydeBuffer has already run with every property set above. The
                // save button then stays disabled until the next slider or combo change calls
                // CheckSaveButtonStatus.
                SetSaveBtnEnable(false);
                Apps_DialogBox.Visibility = Visibility.Hidden;
                // Same forced collection as in BTN_Cancel_Click; it blocks the UI thread until
                // pending finalizers finish.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }), null);

        }
    }
}
