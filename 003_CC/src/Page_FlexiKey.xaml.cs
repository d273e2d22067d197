/*
 * Decides which key buttons of the remapping page are visible, all inside one method. First, the
 * code from DCHU.ReadAcpiUILanguage is folded into a layout value of 1, 2, 6, 12 or 18, and code 0
 * is handed to GetLanguageFromSystem instead. Second, a switch on that value picks a layout, and
 * inside each layout an if chain picks the form: IsNumPad3Col first, then Is14Inch or a GarneliaID
 * equal to NV40ME_MB, else full size. Every branch only sets buttons to Visible, so HideAllKey has
 * to run before the switches. The result depends only on these shared form-factor members and the
 * CB_keyCode_* controls of the partial class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Drawing.Imaging;

namespace CC
{
    /// <summary>
    /// Page_FlexiKey.xaml 的互動邏輯
    /// </summary>
    public partial class Page_FlexiKey : UserControl
    {
        /// <summary>
        /// Runs the two switches one after the other and returns nothing. Its only effects are the
        /// Visibility of CB_keyCode_* buttons and, for layout 2, the Tag of CB_keyCode_57400. With
        /// the same firmware code, system language, IsNumPad3Col, Is14Inch and GarneliaID, the same
        /// branch runs every time. A second call therefore turns on the same buttons, and what it
        /// leaves visible from an earlier call depends on HideAllKey. Worked example: firmware code
        /// 4 with IsNumPad3Col false and Is14Inch true gives KB_LANG 2, so the compact branch of
        /// case 2 runs.
        /// </summary>
        private void LoadKeyboardMultiLang()
        {

            // Has to come before the switches, because no assignment in this method sets a button
            // to anything other than Visible. Nothing below ever hides a button. Any button left
            // visible by an earlier call for another layout or form, such as a UK_ or JP_ button,
            // can only be cleared here and not by the code that follows.
            HideAllKey();

            // The -1 is never read. Every path of the next switch assigns KB_LANG, its default
            // included. So by the second switch the value is 1, 2, 6, 12, 18, or whatever
            // GetLanguageFromSystem returned.
            int KB_LANG = -1;
            // Folds the firmware code into a layout value. Codes 1, 7, 8, 9, 15 and 16 give 1.
            // Codes 2, 3, 4, 5, 10, 11, 13, 14 and 17 give 2. Codes 6, 12 and 18 keep their own
            // value, 0 defers to the system language, and every other code gives 1. Example: a
            // reported 13 becomes 2 and so reaches the case 2 button sets below, just as a
            // reported 2 would. The codes inside a group are not told apart after this point.
            switch (DCHU.ReadAcpiUILanguage())
            {
                // Code 0 is the only code that consults the system language. The returned value is
                // assigned as is, with no folding into the five layout values. A return other than
                // 1, 2, 6, 12 or 18 therefore matches none of the named cases below and ends up in
                // the default branch of the second switch.
                case 0:
                    KB_LANG = GetLanguageFromSystem();
                    break;
                // Code 1 maps to itself and selects the layout that the second switch labels EN.
                case 1: 
                    KB_LANG = 1;
                    break;
                // Code 2 starts the largest group. Nine firmware codes share the case 2 buttons,
                // including the Alt Gr value that case 2 writes into the Tag of CB_keyCode_57400.
                case 2:
                    KB_LANG = 2;
                    break;
                case 3:
                    KB_LANG = 2;
                    break;
                case 4:
                    KB_LANG = 2;
                    break;
                case 5:
                    KB_LANG = 2;
                    break;
                // Code 6 is the only firmware code that yields layout 6, the JP button sets.
                case 6:
                    KB_LANG = 6;
                    break;
                // Codes 7, 8 and 9, like 1, 15 and 16, produce layout 1. After this switch nothing
                // can tell them apart.
                case 7:
                    KB_LANG = 1;
                    break;
                case 8:
                    KB_LANG = 1;
                    break;
                case 9:
                    KB_LANG = 1;
                    break;
                // Codes 10 and 11 join the layout 2 group. Only the value 2 reaches the second
                // switch, so the original code is lost here.
                case 10:
                    KB_LANG = 2;
                    break;
                case 11:
                    KB_LANG = 2;
                    break;
                // Code 12 alone yields layout 12, the BR button sets.
                case 12:
                    KB_LANG = 12;
                    break;
                case 13:
                    KB_LANG = 2;
                    break;
                case 14:
                    KB_LANG = 2;
                    break;
                // Codes 15 and 16 give layout 1, the same as the default below, so removing these
                // two cases would not change the result.
                case 15:
                    KB_LANG = 1;
                    break;
                case 16:
                    KB_LANG = 1;
                    break;
                // Code 17 is the last firmware code folded into layout 2.
                case 17:
                    KB_LANG = 2;
                    break;
                // Code 18 alone yields layout 18. Its branches reuse many CB_keyCode_JP_ controls
                // that layout 6 also shows, so both layouts depend on those controls.
                case 18:
                    KB_LANG = 18;
                    break;
                // Any code not listed falls back to layout 1, for example 19 or a negative value.
                // It does not fall back to the system language, which only an explicit 0 consults.
                default:
                    KB_LANG = 1;
                    break;
            }


            // Each case holds a three-way if chain for the form factor, and only the first branch
            // that matches runs. IsNumPad3Col is tested first, so a machine where both
            // IsNumPad3Col and Is14Inch are true gets the three-column set. The middle branch also
            // takes any machine whose GarneliaID equals NV40ME_MB, even when Is14Inch is false.
            // The order of Visibility assignments inside a branch does not matter, because each
            // one only sets a property and nothing is read back.
            switch (KB_LANG)
            {
                // In layout 1, every form shows all twelve buttons CB_keyCode_2 to CB_keyCode_13,
                // plus plain CB_keyCode_41 and CB_keyCode_42. Layouts 2, 6, 12 and 18 swap the
                // suffixes 41 and 42 for UK_, JP_ or BR_ controls in all their forms. Only layout
                // 1 and the default branch show these two plain buttons.
                case 1: //EN keyboard layout by default

                    // This is the three-column form of layout 1. Its rows are plain CB_keyCode_
                    // buttons, and its extra block uses the CB_keyCode_3Col_ controls at the end
                    // of this branch. Layout 2 reuses those same 3Col_ controls.
                    if (IsNumPad3Col)
                    {
                        // This run of twelve, from 2 to 13, appears in layouts 1, 2, 12 and
                        // default. Layouts 6 and 18 stop it at CB_keyCode_11 and take the suffixes
                        // 12 and 13 from CB_keyCode_JP_12 and CB_keyCode_JP_13.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // numpad add row1
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        // CB_keyCode_26 and CB_keyCode_27 close this run in layouts 1, 2 and
                        // default. Layouts 6, 12 and 18 stop at CB_keyCode_25 and show JP_26/JP_27
                        // or BR_26/BR_27 instead.
                        CB_keyCode_26.Visibility = Visibility.Visible;
                        CB_keyCode_27.Visibility = Visibility.Visible;
                        //numpad add row2 
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_39.Visibility = Visibility.Visible;
                        // CB_keyCode_40 closes this run in every layout 1 form. In the
                        // three-column and compact branches of layout 2, the run stops at
                        // CB_keyCode_39 and the suffix 40 is shown through CB_keyCode_UK_40.
                        CB_keyCode_40.Visibility = Visibility.Visible;
                        //numpad add row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_51.Visibility = Visibility.Visible;
                        CB_keyCode_52.Visibility = Visibility.Visible;
                        // In layouts 1, 2 and default this run goes up to CB_keyCode_53. Layouts
                        // 6, 12 and 18 end it at CB_keyCode_50 and take the suffixes 51 to 53 from
                        // JP_, JP_3Col_, JP_14Inch_ or BR_ controls, depending on the branch.
                        CB_keyCode_53.Visibility = Visibility.Visible;
                        //numpad add row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // This form shows the plain CB_keyCode_57400 and CB_keyCode_57437. The
                        // compact branch of layout 1 shows neither and uses
                        // CB_keyCode_14Inch_57400 for the suffix 57400.
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_57437.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        // CB_keyCode_82 and CB_keyCode_83 are shown in the three-column and
                        // full-size branches of every layout, default included. They appear in
                        // none of the compact branches, whose matching group ends at
                        // CB_keyCode_58.
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;

                        // main keyboard row1  
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        // These two buttons are plain only in layout 1 and the default branch.
                        // Layout 2 shows CB_keyCode_UK_41 and CB_keyCode_UK_42 for the same
                        // suffixes in all three forms.
                        CB_keyCode_41.Visibility = Visibility.Visible;
                        CB_keyCode_42.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        // In layout 1, CB_keyCode_14 is shown in the three-column and full-size
                        // forms, and the compact form shows CB_keyCode_14Inch_14 instead. So
                        // exactly one button with the suffix 14 becomes visible for this layout,
                        // whichever form is chosen.
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        // main keyboard row2
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        // The run 59 to 68 plus 87 and 88 appears unchanged in all eighteen
                        // branches of this method. So do CB_keyCode_1, 15, 29, 56, 58, 162, 163
                        // and 57399. Adding or removing one of these buttons for all keyboards
                        // therefore means editing every branch.
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        // CB_keyCode_57426 and CB_keyCode_57427 are plain here. In the compact
                        // form of layout 1 only CB_keyCode_57399 of these three stays plain, and
                        // the suffixes 57426 and 57427 come from 14Inch_ controls.
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;

                        //3col keyboard

                        CB_keyCode_28.Visibility = Visibility.Visible;
                        // In layout 1, the plain CB_keyCode_28 and CB_keyCode_43 are shown only in
                        // the three-column and full-size forms. The compact form uses
                        // CB_keyCode_14Inch_28 and CB_keyCode_14Inch_43, and no other layout shows
                        // these two plain buttons apart from the default branch.
                        CB_keyCode_43.Visibility = Visibility.Visible;
                        //main keyboard extra row3
                        CB_keyCode_3Col_54.Visibility = Visibility.Visible;
                        // The 3Col_ block has 21 controls. Each of its suffixes is shown as a
                        // plain button in the full-size form of layout 1: 54, 55, 69, 71 to 81
                        // except 74's neighbours, 57372, 57397, 57416, 57417, 57419, 57421 and
                        // 57424. BR_3Col_ and JA_EP_3Col_ in layouts 12 and 18 use the same 21
                        // suffixes on separate controls. JP_3Col_ in layout 6 has 28.
                        CB_keyCode_3Col_57416.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57419.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57424.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57421.Visibility = Visibility.Visible;
                        //main keyboard extra row4                         
                        CB_keyCode_3Col_69.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57397.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_55.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_74.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_78.Visibility = Visibility.Visible;
                        //main keyboard extra row5                         
                        CB_keyCode_3Col_71.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_72.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_73.Visibility = Visibility.Visible;
                        //main keyboard extra row6                         
                        CB_keyCode_3Col_75.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_76.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_77.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_79.Visibility = Visibility.Visible;
                        //main keyboard extra row7                  
                        CB_keyCode_3Col_80.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_81.Visibility = Visibility.Visible;
                        // CB_keyCode_3Col_57372 and CB_keyCode_3Col_57417 end the three-column
                        // extras. Neither 57415, 57423 nor 57425 appears here, nor in any other
                        // three-column branch. The full-size forms show them as plain buttons, and
                        // the compact forms show 57425 through a prefixed control.
                        CB_keyCode_3Col_57372.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57417.Visibility = Visibility.Visible;
                    }
                    else if(Is14Inch||GarneliaID==NV40ME_MB)
                    {
                        // This compact branch runs when Is14Inch is true or GarneliaID equals
                        // NV40ME_MB, but only once IsNumPad3Col was false. Compared with the
                        // three-column branch above, it drops CB_keyCode_14, 28, 43, 57400, 57426,
                        // 57427, 57437, 82 and 83 and the whole 3Col_ block. In their place come
                        // fourteen 14Inch_ controls.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // numpad row1
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        CB_keyCode_26.Visibility = Visibility.Visible;
                        CB_keyCode_27.Visibility = Visibility.Visible;
                        //numpad row2 
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_39.Visibility = Visibility.Visible;
                        CB_keyCode_40.Visibility = Visibility.Visible;
                        //numpad row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_51.Visibility = Visibility.Visible;
                        CB_keyCode_52.Visibility = Visibility.Visible;
                        CB_keyCode_53.Visibility = Visibility.Visible;
                        //numpad row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // This group stops at CB_keyCode_58. Layout 1 shows no plain 57400, 57437,
                        // 82 or 83 in this form; the suffix 57400 comes back only through
                        // CB_keyCode_14Inch_57400 at the end of the branch.
                        CB_keyCode_58.Visibility = Visibility.Visible;


                        // main row1  
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_41.Visibility = Visibility.Visible;
                        CB_keyCode_42.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        // CB_keyCode_14 is absent from this row. CB_keyCode_14Inch_14 below shows
                        // that suffix for the compact layout.
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        // main row2
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        // Only CB_keyCode_57399 of the trio 57399/57426/57427 is plain in this
                        // form. The other two suffixes are among the 14Inch_ controls that follow.
                        CB_keyCode_57399.Visibility = Visibility.Visible;

                        //14inch extra keyboard
                        CB_keyCode_14Inch_54.Visibility = Visibility.Visible;
                        // There are fourteen compact-only controls. Each has a suffix that also
                        // appears as a plain button in layout 1's other forms, except
                        // CB_keyCode_14Inch_57629. That suffix appears nowhere else in this method
                        // apart from the matching line of the default branch.
                        CB_keyCode_14Inch_14.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_28.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57427.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57629.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57426.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_43.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57417.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57425.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57416.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57419.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57424.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57421.Visibility = Visibility.Visible;
                        // The default branch's compact form sets the same 14Inch_ list without
                        // this control, and shows the plain CB_keyCode_57400 and CB_keyCode_57437
                        // instead. So layout 1 and an unmatched system language give compact
                        // keyboards that differ in these three buttons only.
                        CB_keyCode_14Inch_57400.Visibility = Visibility.Visible;
                        

                    }
                    else
                    {
                        // This is the full-size form of layout 1. It shows every plain button that
                        // layout 1's three-column form shows. The 21 suffixes of the 3Col_ block
                        // appear here as plain buttons. It also shows CB_keyCode_57415, 57423 and
                        // 57425, which no three-column branch of any layout shows.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // main row0  
                        CB_keyCode_69.Visibility = Visibility.Visible;
                        // CB_keyCode_69, 57397, 55 and 74 lead the full-size rows. Every layout's
                        // full-size branch shows these four as plain buttons. Its three-column
                        // branch shows them through a prefixed 3Col_, BR_3Col_, JP_3Col_ or
                        // JA_EP_3Col_ control, and its compact branch shows none of them.
                        CB_keyCode_57397.Visibility = Visibility.Visible;
                        CB_keyCode_55.Visibility = Visibility.Visible;
                        CB_keyCode_74.Visibility = Visibility.Visible;
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        CB_keyCode_26.Visibility = Visibility.Visible;
                        CB_keyCode_27.Visibility = Visibility.Visible;
                        //main row1  
                        CB_keyCode_71.Visibility = Visibility.Visible;
                        // CB_keyCode_71 to 73 are set before the 30 to 40 run. This grouping
                        // follows the comments only; the positions on screen come from the
                        // controls themselves, not from the order of these assignments.
                        CB_keyCode_72.Visibility = Visibility.Visible;
                        CB_keyCode_73.Visibility = Visibility.Visible;
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_39.Visibility = Visibility.Visible;
                        CB_keyCode_40.Visibility = Visibility.Visible;
                        //main row2
                        CB_keyCode_75.Visibility = Visibility.Visible;
                        CB_keyCode_76.Visibility = Visibility.Visible;
                        CB_keyCode_77.Visibility = Visibility.Visible;
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_51.Visibility = Visibility.Visible;
                        CB_keyCode_52.Visibility = Visibility.Visible;
                        CB_keyCode_53.Visibility = Visibility.Visible;
                        // CB_keyCode_57416 is shown plain in the full-size form of every layout.
                        // The three-column and compact forms show a prefixed control with the same
                        // suffix instead, for example 3Col_57416 and 14Inch_57416 in layout 1.
                        CB_keyCode_57416.Visibility = Visibility.Visible;

                        //main extra row0-3  
                        CB_keyCode_79.Visibility = Visibility.Visible;
                        // CB_keyCode_79, 80 and 81 are plain only in full-size forms. The
                        // three-column forms use prefixed versions, and no compact branch of any
                        // layout shows a button with these suffixes.
                        CB_keyCode_80.Visibility = Visibility.Visible;
                        CB_keyCode_81.Visibility = Visibility.Visible;

                        //main extra row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_57437.Visibility = Visibility.Visible;
                        // CB_keyCode_57419, 57424 and 57421 are plain in the full-size branch of
                        // every layout and prefixed in every three-column and compact branch. A
                        // layout change to this trio usually touches three controls per layout.
                        CB_keyCode_57419.Visibility = Visibility.Visible;
                        CB_keyCode_57424.Visibility = Visibility.Visible;
                        CB_keyCode_57421.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        // main row3
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_41.Visibility = Visibility.Visible;
                        CB_keyCode_42.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        // main extra row55  
                        CB_keyCode_78.Visibility = Visibility.Visible;
                        // CB_keyCode_78 and CB_keyCode_57372 are plain only in full-size forms;
                        // the three-column forms use their prefixed block. CB_keyCode_54 is plain
                        // in the full-size forms of layouts 1, 2, 12 and default. Layouts 6 and 18
                        // take that suffix from JP_ controls.
                        CB_keyCode_57372.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        CB_keyCode_54.Visibility = Visibility.Visible;
                        // main row4
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        // main extra row56
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;
                        // CB_keyCode_57415 and CB_keyCode_57423 are shown only by full-size
                        // branches, all six of them. This method sets no prefixed control with
                        // either suffix, so they have no counterpart in the smaller forms.
                        CB_keyCode_57415.Visibility = Visibility.Visible;
                        CB_keyCode_57423.Visibility = Visibility.Visible;
                        CB_keyCode_57417.Visibility = Visibility.Visible;
                        CB_keyCode_57425.Visibility = Visibility.Visible;
                        // CB_keyCode_28 and CB_keyCode_43 end layout 1's full-size set. Layout 2
                        // uses UK_28 and UK_43, and layout 12 uses BR_28 and BR_43, so this plain
                        // pair belongs to layout 1 and the default branch only.
                        CB_keyCode_28.Visibility = Visibility.Visible;
                        CB_keyCode_43.Visibility = Visibility.Visible;


                    }
                    // Each case ends in break, because C# rejects control falling from one
                    // non-empty case into the next.
                    break;
                // Layout 2, labelled UK, collects nine firmware codes. All three of its forms
                // write the Tag of CB_keyCode_57400. They all show CB_keyCode_86, which no layout
                // 1 or default branch shows. They also all show the same five UK_ controls with
                // the suffixes 28, 40, 41, 42 and 43.
                case 2:
                    //UK keyboard layout

                    if (IsNumPad3Col)
                    {
                        // Only case 2 writes this Tag. The other layouts leave whatever Tag
                        // CB_keyCode_57400 already holds, so after a UK call the Alt Gr value
                        // stays on the control through later calls for other layouts, unless code
                        // outside this method resets it.
                        CB_keyCode_57400.Tag = "Alt Gr";
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // numpad add row1
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        CB_keyCode_26.Visibility = Visibility.Visible;
                        CB_keyCode_27.Visibility = Visibility.Visible;
                        //numpad add row2 
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        // The run stops at CB_keyCode_39 in this form. The suffix 40 is shown
                        // through CB_keyCode_UK_40 at the end of the branch.
                        CB_keyCode_39.Visibility = Visibility.Visible;
                        //numpad add row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_51.Visibility = Visibility.Visible;
                        CB_keyCode_52.Visibility = Visibility.Visible;
                        CB_keyCode_53.Visibility = Visibility.Visible;
                        //numpad add row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // The three-column and full-size forms of layout 2 show the plain
                        // CB_keyCode_57437 next to CB_keyCode_57400. The compact form of layout 2
                        // leaves 57437 out.
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_57437.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;

                        // main keyboard row1  
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        // This row has no CB_keyCode_41 or CB_keyCode_42, because layout 2 takes
                        // those suffixes from CB_keyCode_UK_41 and CB_keyCode_UK_42 below.
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        // main keyboard row2
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;

                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;
                        // CB_keyCode_86 is shown only by layouts 2 and 12, in all three forms of
                        // each. Layouts 1, 6, 18 and default never set it visible.
                        CB_keyCode_86.Visibility = Visibility.Visible;

                        //3col keyboard

                        //main keyboard extra row6                         
                        CB_keyCode_3Col_54.Visibility = Visibility.Visible;
                        // Layout 2 reuses layout 1's 21 CB_keyCode_3Col_ controls unchanged, with
                        // no UK-specific copy. So any change to one of those controls shows up in
                        // both layouts' three-column forms.
                        CB_keyCode_3Col_57416.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57419.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57424.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57421.Visibility = Visibility.Visible;
                        //main keyboard extra row7                                       
                        CB_keyCode_3Col_69.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57397.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_55.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_74.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_78.Visibility = Visibility.Visible;
                        //main keyboard extra row8                         
                        CB_keyCode_3Col_71.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_72.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_73.Visibility = Visibility.Visible;
                        //main keyboard extra row9                         
                        CB_keyCode_3Col_75.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_76.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_77.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_79.Visibility = Visibility.Visible;
                        //main keyboard extra row10                  
                        CB_keyCode_3Col_80.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_81.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57372.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57417.Visibility = Visibility.Visible;

                        // These five UK_ controls are set identically in all three layout 2
                        // branches, so whether they appear does not depend on the form factor once
                        // KB_LANG is 2.
                        CB_keyCode_UK_42.Visibility = Visibility.Visible;
                        CB_keyCode_UK_40.Visibility = Visibility.Visible;
                        CB_keyCode_UK_43.Visibility = Visibility.Visible;
                        CB_keyCode_UK_28.Visibility = Visibility.Visible;
                        CB_keyCode_UK_41.Visibility = Visibility.Visible;

                    }
                    else if (Is14Inch||GarneliaID==NV40ME_MB)
                    {
                        // The Tag is written again here because only one branch of the if chain
                        // runs. Each form has to set it on its own for the Alt Gr value to be
                        // present in every layout 2 form.
                        CB_keyCode_57400.Tag = "Alt Gr";
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // main row1
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        CB_keyCode_26.Visibility = Visibility.Visible;
                        CB_keyCode_27.Visibility = Visibility.Visible;
                        //main row2
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_39.Visibility = Visibility.Visible;
                        //main row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_51.Visibility = Visibility.Visible;
                        CB_keyCode_52.Visibility = Visibility.Visible;
                        CB_keyCode_53.Visibility = Visibility.Visible;
                        //main extra row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // The plain CB_keyCode_57400 is visible in this compact form, unlike
                        // layout 1's compact form. CB_keyCode_57437, 82 and 83 stay off.
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        //main row5  
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        // This row has only 15, 29, 57 and 14. The suffix 57373 comes from
                        // CB_keyCode_UK_14Inch_57373 below rather than from the plain button.
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        //main row6
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        // main extra row7
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;

                        CB_keyCode_86.Visibility = Visibility.Visible;
                        // There are eight UK_14Inch_ controls: 54, 57373, 57416, 57417, 57419,
                        // 57421, 57424 and 57425. BR_14Inch_ in layout 12 and JA_EP_14Inch_ in
                        // layout 18 use the same eight suffixes on their own controls.
                        CB_keyCode_UK_14Inch_54.Visibility = Visibility.Visible;
                        CB_keyCode_UK_14Inch_57373.Visibility = Visibility.Visible;
                        CB_keyCode_UK_14Inch_57417.Visibility = Visibility.Visible;
                        CB_keyCode_UK_14Inch_57425.Visibility = Visibility.Visible;
                        CB_keyCode_UK_14Inch_57416.Visibility = Visibility.Visible;
                        CB_keyCode_UK_14Inch_57419.Visibility = Visibility.Visible;
                        CB_keyCode_UK_14Inch_57424.Visibility = Visibility.Visible;
                        CB_keyCode_UK_14Inch_57421.Visibility = Visibility.Visible;

                        // These are the same five UK_ controls as in the three-column branch, so
                        // they appear regardless of which layout 2 form is chosen.
                        CB_keyCode_UK_42.Visibility = Visibility.Visible;
                        CB_keyCode_UK_40.Visibility = Visibility.Visible;
                        CB_keyCode_UK_43.Visibility = Visibility.Visible;
                        CB_keyCode_UK_28.Visibility = Visibility.Visible;
                        CB_keyCode_UK_41.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // This is the full-size form of layout 2. It sets the Tag first, like the
                        // other two branches, but its place among the Visibility assignments makes
                        // no difference to the outcome.
                        CB_keyCode_57400.Tag = "Alt Gr";
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // main row0  
                        CB_keyCode_69.Visibility = Visibility.Visible;
                        CB_keyCode_57397.Visibility = Visibility.Visible;
                        CB_keyCode_55.Visibility = Visibility.Visible;
                        CB_keyCode_74.Visibility = Visibility.Visible;
                        // main row1
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        CB_keyCode_26.Visibility = Visibility.Visible;
                        CB_keyCode_27.Visibility = Visibility.Visible;
                        //main row1  
                        CB_keyCode_71.Visibility = Visibility.Visible;
                        CB_keyCode_72.Visibility = Visibility.Visible;
                        CB_keyCode_73.Visibility = Visibility.Visible;
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_39.Visibility = Visibility.Visible;
                        CB_keyCode_40.Visibility = Visibility.Visible;
                        //main row2
                        CB_keyCode_75.Visibility = Visibility.Visible;
                        CB_keyCode_76.Visibility = Visibility.Visible;
                        CB_keyCode_77.Visibility = Visibility.Visible;
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_51.Visibility = Visibility.Visible;
                        CB_keyCode_52.Visibility = Visibility.Visible;
                        CB_keyCode_53.Visibility = Visibility.Visible;
                        CB_keyCode_57416.Visibility = Visibility.Visible;
                        //main extra row3  
                        CB_keyCode_79.Visibility = Visibility.Visible;
                        CB_keyCode_80.Visibility = Visibility.Visible;
                        CB_keyCode_81.Visibility = Visibility.Visible;

                        //main extra row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // Like layout 1's full-size form, full-size UK keeps CB_keyCode_57437, 82
                        // and 83 as plain buttons next to CB_keyCode_57400.
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_57437.Visibility = Visibility.Visible;
                        CB_keyCode_57419.Visibility = Visibility.Visible;
                        CB_keyCode_57424.Visibility = Visibility.Visible;
                        CB_keyCode_57421.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        // main row5
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        // main extra row55  
                        CB_keyCode_78.Visibility = Visibility.Visible;
                        CB_keyCode_57372.Visibility = Visibility.Visible;
                        // CB_keyCode_54 is plain only in this layout 2 form. The three-column form
                        // uses CB_keyCode_3Col_54 and the compact form uses
                        // CB_keyCode_UK_14Inch_54.
                        CB_keyCode_54.Visibility = Visibility.Visible;

                        CB_keyCode_1.Visibility = Visibility.Visible;
                        // main row6
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        // main extra row7
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;
                        CB_keyCode_57415.Visibility = Visibility.Visible;
                        CB_keyCode_57423.Visibility = Visibility.Visible;
                        CB_keyCode_57417.Visibility = Visibility.Visible;
                        CB_keyCode_57425.Visibility = Visibility.Visible;
                        // This form shows CB_keyCode_86 and then the five UK_ controls, the same
                        // ones that the three-column and compact branches of layout 2 turn on.
                        CB_keyCode_86.Visibility = Visibility.Visible;
                        CB_keyCode_UK_42.Visibility = Visibility.Visible;
                        CB_keyCode_UK_40.Visibility = Visibility.Visible;
                        CB_keyCode_UK_43.Visibility = Visibility.Visible;
                        CB_keyCode_UK_28.Visibility = Visibility.Visible;
                        CB_keyCode_UK_41.Visibility = Visibility.Visible;




                    }
                    break;
                // Layout 6, labelled JP, is reached only from firmware code 6. All three of its
                // forms share a shortened plain set: the run from 2 to 11, rows ending at 25, 38
                // and 50, and 15 and 29 beside 1. The missing suffixes return through JP_,
                // JP_3Col_ or JP_14Inch_ controls, alongside 112, 121, 123 and 125, which no
                // layout 1 or 2 branch shows.
                case 6:
                    // JP Model keyboard layout

                    if (IsNumPad3Col)
                    {
                        // Only CB_keyCode_2 to CB_keyCode_11 are shown here. The suffixes 12 and
                        // 13 come from CB_keyCode_JP_12 and CB_keyCode_JP_13, which every layout 6
                        // and layout 18 branch shows.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        // numpad add row3
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        // The row ends at CB_keyCode_25. The suffixes 26 and 27 come from
                        // CB_keyCode_JP_26 and CB_keyCode_JP_27 further down.
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        //numpad add row4
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        // The row ends at CB_keyCode_38. The suffixes 39 and 40 come from
                        // CB_keyCode_JP_39 and CB_keyCode_JP_40.
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        //numpad add row5
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        // The row ends at CB_keyCode_50. This three-column form takes 51 to 53
                        // from JP_3Col_ controls, not from the JP_51 to JP_53 that the full-size
                        // JP form and layout 18 use.
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        //numpad add row6
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        // No plain 57400 or 57437 is shown in layout 6. This form takes both
                        // suffixes from CB_keyCode_JP_57400 and CB_keyCode_JP_57437.
                        CB_keyCode_58.Visibility = Visibility.Visible;

                        // main keyboard row3  
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        // Only 15, 29 and 1 are shown from this group. The suffix 57 comes from
                        // CB_keyCode_JP_57 and 57373 from CB_keyCode_JP_57373.
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        // main keyboard row2
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        // This group stops at CB_keyCode_57426, and 57427 is taken from
                        // CB_keyCode_JP_3Col_57427. That makes this the only three-column branch
                        // in the method without a plain CB_keyCode_57427.
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        //3col main keyboard

                        //main keyboard extra row1
                        CB_keyCode_JP_3Col_69.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_57397.Visibility = Visibility.Visible;
                        // The JP_3Col_ block has 28 controls. It holds all 21 suffixes of the
                        // other three-column blocks plus 14, 28, 51, 52, 53, 115 and 57427, so
                        // this form needs no plain or JP_ button for those seven.
                        CB_keyCode_JP_3Col_55.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_74.Visibility = Visibility.Visible;
                        //main keyboard extra row2
                        CB_keyCode_JP_3Col_71.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_72.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_73.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_78.Visibility = Visibility.Visible;
                        //main keyboard extra row3                         
                        CB_keyCode_JP_3Col_75.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_76.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_77.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_79.Visibility = Visibility.Visible;
                        //main keyboard extra row4                  
                        CB_keyCode_JP_3Col_80.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_81.Visibility = Visibility.Visible;
                        //main keyboard extra row5                  
                        CB_keyCode_JP_3Col_57416.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_57419.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_57424.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_57421.Visibility = Visibility.Visible;
                        //main keyboard extra row6
                        CB_keyCode_JP_3Col_57372.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_57417.Visibility = Visibility.Visible;
                        //main keyboard extra row7
                        CB_keyCode_JP_3Col_14.Visibility = Visibility.Visible;
                        // Layout 18's three-column form takes 14, 28 and 115 from the shared JP_
                        // controls and 54 from JA_EP_3Col_54. Layout 6 uses its own JP_3Col_
                        // variants for all four.
                        CB_keyCode_JP_3Col_54.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_115.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_28.Visibility = Visibility.Visible;
                        //main keyboard extra row10
                        CB_keyCode_JP_3Col_51.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_52.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_53.Visibility = Visibility.Visible;
                        CB_keyCode_JP_3Col_57427.Visibility = Visibility.Visible;




                        // Fifteen JP_ controls are common to all three layout 6 forms: 12, 13, 26,
                        // 27, 39, 40, 41, 42, 43, 57, 112, 121, 123, 125 and 57400. The
                        // three-column form also shows JP_57373 and JP_57437, and the full-size
                        // form shows nine more.
                        CB_keyCode_JP_41.Visibility = Visibility.Visible;
                        CB_keyCode_JP_125.Visibility = Visibility.Visible;
                        CB_keyCode_JP_12.Visibility = Visibility.Visible;
                        //main extra row6
                        CB_keyCode_JP_13.Visibility = Visibility.Visible;
                        CB_keyCode_JP_123.Visibility = Visibility.Visible;
                        CB_keyCode_JP_121.Visibility = Visibility.Visible;
                        CB_keyCode_JP_112.Visibility = Visibility.Visible;
                        //main extra row7
                        CB_keyCode_JP_57373.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57437.Visibility = Visibility.Visible;
                        // CB_keyCode_JP_57373 and CB_keyCode_JP_57437 are turned on in this
                        // three-column form and in the full-size JP form, but not in the compact
                        // JP form below.
                        CB_keyCode_JP_57.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57400.Visibility = Visibility.Visible;
                        //main extra row8
                        CB_keyCode_JP_43.Visibility = Visibility.Visible;
                        CB_keyCode_JP_26.Visibility = Visibility.Visible;
                        CB_keyCode_JP_27.Visibility = Visibility.Visible;
                        //main extra row10
                        CB_keyCode_JP_39.Visibility = Visibility.Visible;
                        CB_keyCode_JP_40.Visibility = Visibility.Visible;
                        CB_keyCode_JP_42.Visibility = Visibility.Visible;





                    }
                    else if (Is14Inch|| GarneliaID == NV40ME_MB)
                    {
                        // The compact form of layout 6 shows the same plain buttons as the
                        // three-column JP form minus CB_keyCode_82 and CB_keyCode_83. It adds
                        // fifteen JP_14Inch_ controls and the fifteen JP_ controls shared by all
                        // JP forms.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        // numpad add row3
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        //numpad add row4
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        //numpad add row5
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        //numpad add row6
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // This group ends at CB_keyCode_58, with no plain 57400, 57437, 82 or 83.
                        // The suffix 57400 is restored by CB_keyCode_JP_57400 further down.
                        CB_keyCode_58.Visibility = Visibility.Visible;

                        // main keyboard row3  
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        // main keyboard row4
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;



                        //JP keyboard extra keys row1,2

                        //main extra row1  
                        CB_keyCode_JP_14Inch_57373.Visibility = Visibility.Visible;
                        //main extra row2
                        CB_keyCode_JP_14Inch_57417.Visibility = Visibility.Visible;
                        // CB_keyCode_JP_14Inch_57373 is the only control with suffix 57373 in this
                        // form, so CB_keyCode_JP_57373 stays off for compact JP keyboards.
                        CB_keyCode_JP_14Inch_57425.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14Inch_57416.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14Inch_57419.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14Inch_57424.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14Inch_57421.Visibility = Visibility.Visible;
                        //main extra row3
                        CB_keyCode_JP_14Inch_14.Visibility = Visibility.Visible;
                        // This compact set takes 14, 28, 54 and 115 from JP_14Inch_ controls, in
                        // the same way the three-column form uses JP_3Col_ ones, instead of the
                        // JP_14, JP_28, JP_54 and JP_115 shown by the full-size form.
                        CB_keyCode_JP_14Inch_54.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14Inch_115.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14Inch_28.Visibility = Visibility.Visible;
                        //main extra row4
                        CB_keyCode_JP_14Inch_51.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14Inch_52.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14Inch_53.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14Inch_57427.Visibility = Visibility.Visible;
                        //main extra row5
                        CB_keyCode_JP_41.Visibility = Visibility.Visible;
                        // These are the shared JP_ controls. Because layout 18 turns on the same
                        // controls, any change to them affects both JP-style layouts in every
                        // form.
                        CB_keyCode_JP_125.Visibility = Visibility.Visible;
                        CB_keyCode_JP_12.Visibility = Visibility.Visible;
                        //main extra row7
                        CB_keyCode_JP_13.Visibility = Visibility.Visible;
                        CB_keyCode_JP_123.Visibility = Visibility.Visible;
                        CB_keyCode_JP_121.Visibility = Visibility.Visible;
                        CB_keyCode_JP_112.Visibility = Visibility.Visible;
                        //main extra row8
                        CB_keyCode_JP_57.Visibility = Visibility.Visible;
                        // CB_keyCode_JP_57 and CB_keyCode_JP_57400 supply the suffixes 57 and
                        // 57400, which layout 6 never shows as plain buttons.
                        CB_keyCode_JP_57400.Visibility = Visibility.Visible;
                        CB_keyCode_JP_43.Visibility = Visibility.Visible;
                        CB_keyCode_JP_26.Visibility = Visibility.Visible;
                        //main extra row9
                        CB_keyCode_JP_27.Visibility = Visibility.Visible;
                        CB_keyCode_JP_39.Visibility = Visibility.Visible;
                        CB_keyCode_JP_40.Visibility = Visibility.Visible;
                        //main extra row10
                        CB_keyCode_JP_42.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // The full-size form of layout 6 follows layout 1's full-size form without
                        // the plain 12, 13, 14, 26, 27, 28, 39 to 43, 51 to 54, 57, 57373, 57400
                        // and 57437. All of those suffixes come back through the 24 JP_ controls
                        // at the end.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        // main keyboard row2  
                        CB_keyCode_69.Visibility = Visibility.Visible;
                        // Unlike the three-column and compact JP forms, this one shows the plain
                        // 69, 57397, 55 and 74 group, as the full-size branches of all layouts do.
                        CB_keyCode_57397.Visibility = Visibility.Visible;
                        CB_keyCode_55.Visibility = Visibility.Visible;
                        CB_keyCode_74.Visibility = Visibility.Visible;
                        // main keyboard row3
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        //main keyboard row4  
                        CB_keyCode_71.Visibility = Visibility.Visible;
                        CB_keyCode_72.Visibility = Visibility.Visible;
                        CB_keyCode_73.Visibility = Visibility.Visible;
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        //main keyboard row5
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        //main keyboard row6  
                        CB_keyCode_75.Visibility = Visibility.Visible;
                        CB_keyCode_76.Visibility = Visibility.Visible;
                        CB_keyCode_77.Visibility = Visibility.Visible;
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        //main keyboard row7
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        // CB_keyCode_57416 plus 79, 80 and 81 are plain here, matching every other
                        // full-size branch.
                        CB_keyCode_57416.Visibility = Visibility.Visible;
                        CB_keyCode_79.Visibility = Visibility.Visible;
                        CB_keyCode_80.Visibility = Visibility.Visible;
                        CB_keyCode_81.Visibility = Visibility.Visible;
                        //main keyboard row8
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // The full-size forms of layouts 1, 2, 12 and default show 57400 and 57437
                        // as plain buttons, but this one skips them. CB_keyCode_JP_57400 and
                        // CB_keyCode_JP_57437 stand in for them below.
                        CB_keyCode_57419.Visibility = Visibility.Visible;
                        CB_keyCode_57424.Visibility = Visibility.Visible;
                        CB_keyCode_57421.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        // main keyboard row9
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        // Only 15 and 29 are shown from this group. The suffixes 14, 57 and 57373
                        // come from JP_ controls.
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        // main keyboard extra row1
                        CB_keyCode_78.Visibility = Visibility.Visible;
                        CB_keyCode_57372.Visibility = Visibility.Visible;
                        // CB_keyCode_78 and CB_keyCode_57372 are plain here as in other full-size
                        // forms, while the suffix 54 comes from CB_keyCode_JP_54.
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        // main keyboard row10
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        //main keyboard extra row2
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;
                        CB_keyCode_57415.Visibility = Visibility.Visible;
                        CB_keyCode_57423.Visibility = Visibility.Visible;
                        CB_keyCode_57417.Visibility = Visibility.Visible;
                        CB_keyCode_57425.Visibility = Visibility.Visible;

                        // All 24 JP_ controls are turned on here. Layout 18's full-size branch
                        // shows the same 24 and the same plain set, so full-size keyboards for
                        // layouts 6 and 18 end up with identical visible buttons.
                        CB_keyCode_JP_41.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14.Visibility = Visibility.Visible;
                        CB_keyCode_JP_125.Visibility = Visibility.Visible;
                        CB_keyCode_JP_12.Visibility = Visibility.Visible;
                        CB_keyCode_JP_13.Visibility = Visibility.Visible;
                        CB_keyCode_JP_54.Visibility = Visibility.Visible;
                        CB_keyCode_JP_115.Visibility = Visibility.Visible;
                        CB_keyCode_JP_123.Visibility = Visibility.Visible;
                        CB_keyCode_JP_121.Visibility = Visibility.Visible;
                        CB_keyCode_JP_112.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57373.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57437.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57400.Visibility = Visibility.Visible;
                        CB_keyCode_JP_43.Visibility = Visibility.Visible;
                        CB_keyCode_JP_26.Visibility = Visibility.Visible;
                        CB_keyCode_JP_27.Visibility = Visibility.Visible;
                        CB_keyCode_JP_39.Visibility = Visibility.Visible;
                        CB_keyCode_JP_40.Visibility = Visibility.Visible;
                        CB_keyCode_JP_28.Visibility = Visibility.Visible;
                        CB_keyCode_JP_42.Visibility = Visibility.Visible;
                        CB_keyCode_JP_51.Visibility = Visibility.Visible;
                        CB_keyCode_JP_52.Visibility = Visibility.Visible;
                        CB_keyCode_JP_53.Visibility = Visibility.Visible;
                    }
                    // This break leaves the JP layout. Nothing after the switch runs, so
                    // visibility for layout 6 is final at this point.
                    break;
                // Layout 12, labelled BR, keeps the run from 2 to 13 and plain 14, 57 and 57400 in
                // every form. Twelve suffixes come from BR_ controls that are identical in its
                // three forms: 26, 27, 28, 39 to 43, 51 to 53, and 115.
                case 12: //BR keyboard layout

                    if (IsNumPad3Col)
                    {
                        // This form shows the full twelve of CB_keyCode_2 to CB_keyCode_13, unlike
                        // layouts 6 and 18, which stop at 11.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        //numpad add row1      
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        // The row ends at CB_keyCode_25. The suffixes 26 and 27 come from
                        // CB_keyCode_BR_26 and CB_keyCode_BR_27.
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        //numpad add row2   
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        //numpad add row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        // Unlike layout 6, this three-column form keeps 57400, 57437, 57 and 57373
                        // as plain buttons. Layout 12 has no BR_ control for those suffixes.
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_57437.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        //main keyboard
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        //main special keyboard
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;
                        // CB_keyCode_86 is set in each layout 12 form, as in layout 2.
                        CB_keyCode_86.Visibility = Visibility.Visible;

                        //3col main keyboard
                        CB_keyCode_BR_3Col_54.Visibility = Visibility.Visible;
                        // The BR_3Col_ group has the same 21 suffixes as CB_keyCode_3Col_ in
                        // layouts 1 and 2, but its controls are separate. Changing a 3Col_ control
                        // does not change the BR three-column form, and the reverse holds too.
                        CB_keyCode_BR_3Col_57416.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_57419.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_57424.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_57421.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_69.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_57397.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_55.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_74.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_78.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_71.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_72.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_73.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_75.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_76.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_77.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_79.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_80.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_81.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_57372.Visibility = Visibility.Visible;
                        CB_keyCode_BR_3Col_57417.Visibility = Visibility.Visible;
                        // These twelve BR_ controls are set identically in all three BR branches,
                        // so their presence depends only on KB_LANG being 12.
                        CB_keyCode_BR_28.Visibility = Visibility.Visible;
                        CB_keyCode_BR_39.Visibility = Visibility.Visible;
                        CB_keyCode_BR_40.Visibility = Visibility.Visible;
                        CB_keyCode_BR_43.Visibility = Visibility.Visible;
                        CB_keyCode_BR_27.Visibility = Visibility.Visible;
                        CB_keyCode_BR_26.Visibility = Visibility.Visible;
                        CB_keyCode_BR_51.Visibility = Visibility.Visible;
                        CB_keyCode_BR_52.Visibility = Visibility.Visible;
                        CB_keyCode_BR_115.Visibility = Visibility.Visible;
                        CB_keyCode_BR_53.Visibility = Visibility.Visible;
                        CB_keyCode_BR_42.Visibility = Visibility.Visible;
                        CB_keyCode_BR_41.Visibility = Visibility.Visible;
                    }
                    else if (Is14Inch || GarneliaID == NV40ME_MB)
                    {
                        // The compact form of layout 12 is the three-column BR plain set minus
                        // CB_keyCode_57373, 57437, 82 and 83. It adds eight BR_14Inch_ controls
                        // and the twelve shared BR_ controls.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        //numpad add row1      
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        //numpad add row2   
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        //numpad add row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // CB_keyCode_57400 stays plain in the compact form here, as in layout 2,
                        // while CB_keyCode_57437 is left out.
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        // This group has 15, 29, 57, 14 and 1. The suffix 57373 comes from
                        // CB_keyCode_BR_14Inch_57373 below.
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        //main keyboard
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        //main special keyboard
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;
                        CB_keyCode_86.Visibility = Visibility.Visible;

                        //14 inch keyboard
                        CB_keyCode_BR_14Inch_57373.Visibility = Visibility.Visible;
                        // These eight BR_14Inch_ controls share their suffixes with the UK_14Inch_
                        // and JA_EP_14Inch_ groups: 54, 57373, 57416, 57417, 57419, 57421, 57424
                        // and 57425.
                        CB_keyCode_BR_14Inch_57417.Visibility = Visibility.Visible;
                        CB_keyCode_BR_14Inch_57425.Visibility = Visibility.Visible;
                        CB_keyCode_BR_14Inch_57416.Visibility = Visibility.Visible;
                        CB_keyCode_BR_14Inch_57419.Visibility = Visibility.Visible;
                        CB_keyCode_BR_14Inch_57424.Visibility = Visibility.Visible;
                        CB_keyCode_BR_14Inch_57421.Visibility = Visibility.Visible;
                        CB_keyCode_BR_14Inch_54.Visibility = Visibility.Visible;
                        // These are the same twelve BR_ controls as the three-column branch,
                        // repeated so the compact form keeps the BR-specific keys.
                        CB_keyCode_BR_28.Visibility = Visibility.Visible;
                        CB_keyCode_BR_39.Visibility = Visibility.Visible;
                        CB_keyCode_BR_40.Visibility = Visibility.Visible;
                        CB_keyCode_BR_43.Visibility = Visibility.Visible;
                        CB_keyCode_BR_27.Visibility = Visibility.Visible;
                        CB_keyCode_BR_26.Visibility = Visibility.Visible;
                        CB_keyCode_BR_51.Visibility = Visibility.Visible;
                        CB_keyCode_BR_52.Visibility = Visibility.Visible;
                        CB_keyCode_BR_115.Visibility = Visibility.Visible;
                        CB_keyCode_BR_53.Visibility = Visibility.Visible;
                        CB_keyCode_BR_42.Visibility = Visibility.Visible;
                        CB_keyCode_BR_41.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // The full-size form of layout 12 is layout 1's full-size plain set
                        // without 26, 27, 28, 39 to 43 and 51 to 53, plus CB_keyCode_86 and the
                        // twelve BR_ controls.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // main row1                  
                        CB_keyCode_69.Visibility = Visibility.Visible;
                        CB_keyCode_57397.Visibility = Visibility.Visible;
                        CB_keyCode_55.Visibility = Visibility.Visible;
                        CB_keyCode_74.Visibility = Visibility.Visible;
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        //main row2
                        CB_keyCode_71.Visibility = Visibility.Visible;
                        CB_keyCode_72.Visibility = Visibility.Visible;
                        CB_keyCode_73.Visibility = Visibility.Visible;
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_75.Visibility = Visibility.Visible;
                        CB_keyCode_76.Visibility = Visibility.Visible;
                        CB_keyCode_77.Visibility = Visibility.Visible;
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        // CB_keyCode_57416, 79, 80 and 81 are plain as in every full-size branch.
                        // The run before them ends at CB_keyCode_50.
                        CB_keyCode_57416.Visibility = Visibility.Visible;
                        CB_keyCode_79.Visibility = Visibility.Visible;
                        CB_keyCode_80.Visibility = Visibility.Visible;
                        CB_keyCode_81.Visibility = Visibility.Visible;
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // Full-size BR keeps the plain CB_keyCode_57400 and CB_keyCode_57437, like
                        // layouts 1 and 2 and unlike layouts 6 and 18.
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_57437.Visibility = Visibility.Visible;
                        CB_keyCode_57419.Visibility = Visibility.Visible;
                        CB_keyCode_57424.Visibility = Visibility.Visible;
                        CB_keyCode_57421.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        CB_keyCode_78.Visibility = Visibility.Visible;
                        CB_keyCode_57372.Visibility = Visibility.Visible;
                        CB_keyCode_54.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        //main keyboard extra row2
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;
                        CB_keyCode_57415.Visibility = Visibility.Visible;
                        CB_keyCode_57423.Visibility = Visibility.Visible;
                        CB_keyCode_57417.Visibility = Visibility.Visible;
                        CB_keyCode_57425.Visibility = Visibility.Visible;
                        // CB_keyCode_86 closes the plain buttons here, the same as in layout 12's
                        // other two forms.
                        CB_keyCode_86.Visibility = Visibility.Visible;




                        // These are the same twelve BR_ controls again, so all three BR forms show
                        // identical BR-specific keys.
                        CB_keyCode_BR_28.Visibility = Visibility.Visible;
                        CB_keyCode_BR_39.Visibility = Visibility.Visible;
                        CB_keyCode_BR_40.Visibility = Visibility.Visible;
                        CB_keyCode_BR_43.Visibility = Visibility.Visible;
                        CB_keyCode_BR_27.Visibility = Visibility.Visible;
                        CB_keyCode_BR_26.Visibility = Visibility.Visible;
                        CB_keyCode_BR_51.Visibility = Visibility.Visible;
                        CB_keyCode_BR_52.Visibility = Visibility.Visible;
                        CB_keyCode_BR_115.Visibility = Visibility.Visible;
                        CB_keyCode_BR_53.Visibility = Visibility.Visible;
                        CB_keyCode_BR_42.Visibility = Visibility.Visible;
                        CB_keyCode_BR_41.Visibility = Visibility.Visible;


                    }
                    // This break leaves the BR layout.
                    break;
                // Layout 18, labelled JA_EP, is reached only from firmware code 18. Its plain set
                // follows layout 6's cuts. Its three-column and compact forms add JA_EP_3Col_ or
                // JA_EP_14Inch_ controls, and all three forms reuse the JP_ controls of layout 6,
                // so those controls serve both layouts.
                case 18: //JA_EP keyboard layout with JP keys

                    if (IsNumPad3Col)
                    {
                        // Only CB_keyCode_2 to CB_keyCode_11 are shown here, as in layout 6. The
                        // suffixes 12 and 13 come from the shared JP_12 and JP_13.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        //numpad add row1      
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        //numpad add row2   
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        //numpad add row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        //numpad add row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // No plain 57400 or 57437 is shown in this layout. CB_keyCode_JP_57400 and
                        // CB_keyCode_JP_57437 below supply them in the three-column form.
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        //main keyboard
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        //main special keyboard
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        // The plain CB_keyCode_57427 is shown here. Layout 6's three-column form
                        // uses CB_keyCode_JP_3Col_57427 instead, which is one of the places where
                        // the two three-column sets differ.
                        CB_keyCode_57427.Visibility = Visibility.Visible;

                        //3col main keyboard
                        CB_keyCode_JA_EP_3Col_54.Visibility = Visibility.Visible;
                        // The JA_EP_3Col_ group carries the same 21 suffixes as the 3Col_ and
                        // BR_3Col_ blocks, including 54. So this form needs no JP_54, which the
                        // full-size JP-style forms use.
                        CB_keyCode_JA_EP_3Col_57416.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_57419.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_57424.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_57421.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_69.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_57397.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_55.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_74.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_78.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_71.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_72.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_73.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_75.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_76.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_77.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_79.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_80.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_81.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_57372.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_3Col_57417.Visibility = Visibility.Visible;


                        //JP keyboard extra keys row1
                        CB_keyCode_JP_41.Visibility = Visibility.Visible;
                        // The three-column form of layout 18 takes 14, 28, 51, 52, 53 and 115 from
                        // the shared JP_ controls. Layout 6 uses JP_3Col_ variants for those in
                        // its three-column form.
                        CB_keyCode_JP_14.Visibility = Visibility.Visible;
                        //JP keyboard extra keys row2
                        CB_keyCode_JP_125.Visibility = Visibility.Visible;
                        CB_keyCode_JP_12.Visibility = Visibility.Visible;
                        CB_keyCode_JP_13.Visibility = Visibility.Visible;
                        CB_keyCode_JP_115.Visibility = Visibility.Visible;
                        CB_keyCode_JP_123.Visibility = Visibility.Visible;
                        CB_keyCode_JP_121.Visibility = Visibility.Visible;
                        CB_keyCode_JP_112.Visibility = Visibility.Visible;
                        //JP keyboard extra keys row3
                        CB_keyCode_JP_57373.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57437.Visibility = Visibility.Visible;
                        // JP_57373 and JP_57437 are shown in this three-column form but not in
                        // layout 18's compact form, which matches how layout 6 treats these two
                        // controls.
                        CB_keyCode_JP_57.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57400.Visibility = Visibility.Visible;
                        CB_keyCode_JP_43.Visibility = Visibility.Visible;
                        CB_keyCode_JP_26.Visibility = Visibility.Visible;
                        CB_keyCode_JP_27.Visibility = Visibility.Visible;

                        //JP keyboard extra keys row4
                        CB_keyCode_JP_39.Visibility = Visibility.Visible;
                        CB_keyCode_JP_40.Visibility = Visibility.Visible;
                        // CB_keyCode_JP_28 appears in every layout 18 form and in the full-size JP
                        // form. Layout 6's three-column and compact forms use JP_3Col_28 and
                        // JP_14Inch_28 instead.
                        CB_keyCode_JP_28.Visibility = Visibility.Visible;
                        CB_keyCode_JP_42.Visibility = Visibility.Visible;
                        CB_keyCode_JP_51.Visibility = Visibility.Visible;
                        CB_keyCode_JP_52.Visibility = Visibility.Visible;
                        CB_keyCode_JP_53.Visibility = Visibility.Visible;


                    }
                    else if (Is14Inch || GarneliaID == NV40ME_MB)
                    {
                        // The compact form of layout 18 has the same plain set as its three-column
                        // form minus CB_keyCode_82 and CB_keyCode_83. It adds the eight
                        // JA_EP_14Inch_ controls and 21 JP_ controls, leaving out JP_57373 and
                        // JP_57437.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        //numpad add row1      
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        //numpad add row2   
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        //numpad add row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        //numpad add row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        //main keyboard
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        //main special keyboard
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;

                        //14inch keyboard
                        CB_keyCode_JA_EP_14Inch_57373.Visibility = Visibility.Visible;
                        // These eight JA_EP_14Inch_ controls share their suffixes with the
                        // UK_14Inch_ and BR_14Inch_ groups, including 54 and 57373, so this form
                        // shows no JP_54 and no JP_57373.
                        CB_keyCode_JA_EP_14Inch_57417.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_14Inch_57425.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_14Inch_57416.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_14Inch_57419.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_14Inch_57424.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_14Inch_57421.Visibility = Visibility.Visible;
                        CB_keyCode_JA_EP_14Inch_54.Visibility = Visibility.Visible;

                        //JP keyboard extra keys row1
                        CB_keyCode_JP_41.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14.Visibility = Visibility.Visible;
                        //JP keyboard extra keys row2
                        CB_keyCode_JP_125.Visibility = Visibility.Visible;
                        CB_keyCode_JP_12.Visibility = Visibility.Visible;
                        CB_keyCode_JP_13.Visibility = Visibility.Visible;
                        CB_keyCode_JP_115.Visibility = Visibility.Visible;
                        CB_keyCode_JP_123.Visibility = Visibility.Visible;
                        CB_keyCode_JP_121.Visibility = Visibility.Visible;
                        CB_keyCode_JP_112.Visibility = Visibility.Visible;
                        //JP keyboard extra keys row3
                        CB_keyCode_JP_57.Visibility = Visibility.Visible;
                        // CB_keyCode_JP_57400 supplies the suffix 57400 here too. No layout 18
                        // branch shows the plain CB_keyCode_57400.
                        CB_keyCode_JP_57400.Visibility = Visibility.Visible;
                        CB_keyCode_JP_43.Visibility = Visibility.Visible;
                        CB_keyCode_JP_26.Visibility = Visibility.Visible;

                        //JP keyboard extra keys row4
                        CB_keyCode_JP_27.Visibility = Visibility.Visible;
                        CB_keyCode_JP_39.Visibility = Visibility.Visible;
                        CB_keyCode_JP_40.Visibility = Visibility.Visible;
                        CB_keyCode_JP_28.Visibility = Visibility.Visible;
                        CB_keyCode_JP_42.Visibility = Visibility.Visible;
                        CB_keyCode_JP_51.Visibility = Visibility.Visible;
                        CB_keyCode_JP_52.Visibility = Visibility.Visible;
                        CB_keyCode_JP_53.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // This full-size form matches layout 6's full-size branch button for
                        // button. Changing one of the two without the other makes full-size
                        // keyboards for layouts 6 and 18 start to differ.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        // main row1                  
                        CB_keyCode_69.Visibility = Visibility.Visible;
                        CB_keyCode_57397.Visibility = Visibility.Visible;
                        CB_keyCode_55.Visibility = Visibility.Visible;
                        CB_keyCode_74.Visibility = Visibility.Visible;
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        //main row2
                        CB_keyCode_71.Visibility = Visibility.Visible;
                        CB_keyCode_72.Visibility = Visibility.Visible;
                        CB_keyCode_73.Visibility = Visibility.Visible;
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_75.Visibility = Visibility.Visible;
                        CB_keyCode_76.Visibility = Visibility.Visible;
                        CB_keyCode_77.Visibility = Visibility.Visible;
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_57416.Visibility = Visibility.Visible;
                        CB_keyCode_79.Visibility = Visibility.Visible;
                        CB_keyCode_80.Visibility = Visibility.Visible;
                        CB_keyCode_81.Visibility = Visibility.Visible;
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        CB_keyCode_57419.Visibility = Visibility.Visible;
                        CB_keyCode_57424.Visibility = Visibility.Visible;
                        CB_keyCode_57421.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_78.Visibility = Visibility.Visible;
                        CB_keyCode_57372.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;

                        // The plain 57399, 57426, 57427, 57415, 57423, 57417 and 57425 close the
                        // plain set, the same seven that every full-size branch shows.
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;
                        CB_keyCode_57415.Visibility = Visibility.Visible;
                        CB_keyCode_57423.Visibility = Visibility.Visible;
                        CB_keyCode_57417.Visibility = Visibility.Visible;
                        CB_keyCode_57425.Visibility = Visibility.Visible;
                        // These are all 24 JP_ controls, the same list that layout 6's full-size
                        // branch sets, including JP_54, which neither three-column nor compact
                        // layout 18 shows.
                        CB_keyCode_JP_41.Visibility = Visibility.Visible;
                        CB_keyCode_JP_14.Visibility = Visibility.Visible;
                        CB_keyCode_JP_125.Visibility = Visibility.Visible;
                        CB_keyCode_JP_12.Visibility = Visibility.Visible;
                        CB_keyCode_JP_13.Visibility = Visibility.Visible;
                        CB_keyCode_JP_54.Visibility = Visibility.Visible;
                        CB_keyCode_JP_115.Visibility = Visibility.Visible;
                        CB_keyCode_JP_123.Visibility = Visibility.Visible;
                        CB_keyCode_JP_121.Visibility = Visibility.Visible;
                        CB_keyCode_JP_112.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57373.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57437.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57.Visibility = Visibility.Visible;
                        CB_keyCode_JP_57400.Visibility = Visibility.Visible;
                        CB_keyCode_JP_43.Visibility = Visibility.Visible;
                        CB_keyCode_JP_26.Visibility = Visibility.Visible;
                        CB_keyCode_JP_27.Visibility = Visibility.Visible;
                        CB_keyCode_JP_39.Visibility = Visibility.Visible;
                        CB_keyCode_JP_40.Visibility = Visibility.Visible;
                        CB_keyCode_JP_28.Visibility = Visibility.Visible;
                        CB_keyCode_JP_42.Visibility = Visibility.Visible;
                        CB_keyCode_JP_51.Visibility = Visibility.Visible;
                        CB_keyCode_JP_52.Visibility = Visibility.Visible;
                        CB_keyCode_JP_53.Visibility = Visibility.Visible;
                    }

                    // This break leaves layout 18. The only value still unhandled is a
                    // system-language result outside the five named cases.
                    break;
                // This branch is reached only when GetLanguageFromSystem returned something other
                // than 1, 2, 6, 12 or 18, because the first switch maps every firmware code to one
                // of those five. Its three-column and full-size branches set exactly the buttons
                // of case 1's. Only its compact branch differs.
                default: //EN keyboard layout by default

                    // This three-column form repeats case 1's three-column branch, with the same
                    // plain buttons and the same 21 CB_keyCode_3Col_ controls.
                    if (IsNumPad3Col)
                    {
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // numpad add row1
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        CB_keyCode_26.Visibility = Visibility.Visible;
                        CB_keyCode_27.Visibility = Visibility.Visible;
                        //numpad add row2 
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_39.Visibility = Visibility.Visible;
                        CB_keyCode_40.Visibility = Visibility.Visible;
                        //numpad add row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_51.Visibility = Visibility.Visible;
                        CB_keyCode_52.Visibility = Visibility.Visible;
                        CB_keyCode_53.Visibility = Visibility.Visible;
                        //numpad add row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // The plain CB_keyCode_57400 and CB_keyCode_57437 are shown here, as in
                        // case 1's three-column form.
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_57437.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;

                        // main keyboard row1  
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_41.Visibility = Visibility.Visible;
                        CB_keyCode_42.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        // main keyboard row2
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;

                        //3col keyboard

                        CB_keyCode_28.Visibility = Visibility.Visible;
                        CB_keyCode_43.Visibility = Visibility.Visible;
                        //main keyboard extra row3
                        CB_keyCode_3Col_54.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57416.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57419.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57424.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57421.Visibility = Visibility.Visible;
                        //main keyboard extra row4                         
                        CB_keyCode_3Col_69.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57397.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_55.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_74.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_78.Visibility = Visibility.Visible;
                        //main keyboard extra row5                         
                        CB_keyCode_3Col_71.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_72.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_73.Visibility = Visibility.Visible;
                        //main keyboard extra row6                         
                        CB_keyCode_3Col_75.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_76.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_77.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_79.Visibility = Visibility.Visible;
                        //main keyboard extra row7                  
                        CB_keyCode_3Col_80.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_81.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57372.Visibility = Visibility.Visible;
                        CB_keyCode_3Col_57417.Visibility = Visibility.Visible;
                    }
                    else if (Is14Inch || GarneliaID == NV40ME_MB)
                    {
                        // Compared with case 1's compact branch, this compact form shows
                        // CB_keyCode_57400 and CB_keyCode_57437 and omits CB_keyCode_14Inch_57400.
                        // Every other button it turns on matches case 1's compact branch.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // numpad row1
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        CB_keyCode_26.Visibility = Visibility.Visible;
                        CB_keyCode_27.Visibility = Visibility.Visible;
                        //numpad row2 
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_39.Visibility = Visibility.Visible;
                        CB_keyCode_40.Visibility = Visibility.Visible;
                        //numpad row3
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_51.Visibility = Visibility.Visible;
                        CB_keyCode_52.Visibility = Visibility.Visible;
                        CB_keyCode_53.Visibility = Visibility.Visible;
                        //numpad row4
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        // These two lines are the visible difference from case 1's compact form,
                        // where this group holds only 162, 163, 56 and 58.
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_57437.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;


                        // main row1  
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_41.Visibility = Visibility.Visible;
                        CB_keyCode_42.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        // main row2
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        CB_keyCode_57399.Visibility = Visibility.Visible;

                        //14inch extra keyboard
                        CB_keyCode_14Inch_54.Visibility = Visibility.Visible;
                        // This sets thirteen 14Inch_ controls: the case 1 list without
                        // CB_keyCode_14Inch_57400, which this branch replaces with the plain
                        // CB_keyCode_57400 above.
                        CB_keyCode_14Inch_14.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_28.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57427.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57629.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57426.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_43.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57417.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57425.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57416.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57419.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57424.Visibility = Visibility.Visible;
                        CB_keyCode_14Inch_57421.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        // This full-size form repeats case 1's full-size branch. Only the grouping
                        // of the assignments differs, which has no effect on the result.
                        CB_keyCode_2.Visibility = Visibility.Visible;
                        CB_keyCode_3.Visibility = Visibility.Visible;
                        CB_keyCode_4.Visibility = Visibility.Visible;
                        CB_keyCode_5.Visibility = Visibility.Visible;
                        CB_keyCode_6.Visibility = Visibility.Visible;
                        CB_keyCode_7.Visibility = Visibility.Visible;
                        CB_keyCode_8.Visibility = Visibility.Visible;
                        CB_keyCode_9.Visibility = Visibility.Visible;
                        CB_keyCode_10.Visibility = Visibility.Visible;
                        CB_keyCode_11.Visibility = Visibility.Visible;
                        CB_keyCode_12.Visibility = Visibility.Visible;
                        CB_keyCode_13.Visibility = Visibility.Visible;
                        // main row0  
                        CB_keyCode_69.Visibility = Visibility.Visible;
                        CB_keyCode_57397.Visibility = Visibility.Visible;
                        CB_keyCode_55.Visibility = Visibility.Visible;
                        CB_keyCode_74.Visibility = Visibility.Visible;
                        // main row1
                        CB_keyCode_16.Visibility = Visibility.Visible;
                        CB_keyCode_17.Visibility = Visibility.Visible;
                        CB_keyCode_18.Visibility = Visibility.Visible;
                        CB_keyCode_19.Visibility = Visibility.Visible;
                        CB_keyCode_20.Visibility = Visibility.Visible;
                        CB_keyCode_21.Visibility = Visibility.Visible;
                        CB_keyCode_22.Visibility = Visibility.Visible;
                        CB_keyCode_23.Visibility = Visibility.Visible;
                        CB_keyCode_24.Visibility = Visibility.Visible;
                        CB_keyCode_25.Visibility = Visibility.Visible;
                        CB_keyCode_26.Visibility = Visibility.Visible;
                        CB_keyCode_27.Visibility = Visibility.Visible;
                        //main row2
                        CB_keyCode_71.Visibility = Visibility.Visible;
                        CB_keyCode_72.Visibility = Visibility.Visible;
                        CB_keyCode_73.Visibility = Visibility.Visible;
                        CB_keyCode_30.Visibility = Visibility.Visible;
                        CB_keyCode_31.Visibility = Visibility.Visible;
                        CB_keyCode_32.Visibility = Visibility.Visible;
                        CB_keyCode_33.Visibility = Visibility.Visible;
                        CB_keyCode_34.Visibility = Visibility.Visible;
                        CB_keyCode_35.Visibility = Visibility.Visible;
                        CB_keyCode_36.Visibility = Visibility.Visible;
                        CB_keyCode_37.Visibility = Visibility.Visible;
                        CB_keyCode_38.Visibility = Visibility.Visible;
                        CB_keyCode_39.Visibility = Visibility.Visible;
                        CB_keyCode_40.Visibility = Visibility.Visible;
                        CB_keyCode_75.Visibility = Visibility.Visible;
                        CB_keyCode_76.Visibility = Visibility.Visible;
                        CB_keyCode_77.Visibility = Visibility.Visible;
                        CB_keyCode_44.Visibility = Visibility.Visible;
                        CB_keyCode_45.Visibility = Visibility.Visible;
                        CB_keyCode_46.Visibility = Visibility.Visible;
                        CB_keyCode_47.Visibility = Visibility.Visible;
                        CB_keyCode_48.Visibility = Visibility.Visible;
                        CB_keyCode_49.Visibility = Visibility.Visible;
                        CB_keyCode_50.Visibility = Visibility.Visible;
                        CB_keyCode_51.Visibility = Visibility.Visible;
                        CB_keyCode_52.Visibility = Visibility.Visible;
                        CB_keyCode_53.Visibility = Visibility.Visible;
                        CB_keyCode_57416.Visibility = Visibility.Visible;
                        CB_keyCode_79.Visibility = Visibility.Visible;
                        CB_keyCode_80.Visibility = Visibility.Visible;
                        CB_keyCode_81.Visibility = Visibility.Visible;
                        CB_keyCode_162.Visibility = Visibility.Visible;
                        CB_keyCode_163.Visibility = Visibility.Visible;
                        CB_keyCode_56.Visibility = Visibility.Visible;
                        CB_keyCode_57400.Visibility = Visibility.Visible;
                        CB_keyCode_57437.Visibility = Visibility.Visible;
                        CB_keyCode_57419.Visibility = Visibility.Visible;
                        CB_keyCode_57424.Visibility = Visibility.Visible;
                        CB_keyCode_57421.Visibility = Visibility.Visible;
                        CB_keyCode_82.Visibility = Visibility.Visible;
                        CB_keyCode_83.Visibility = Visibility.Visible;
                        CB_keyCode_58.Visibility = Visibility.Visible;
                        CB_keyCode_15.Visibility = Visibility.Visible;
                        CB_keyCode_41.Visibility = Visibility.Visible;
                        CB_keyCode_42.Visibility = Visibility.Visible;
                        CB_keyCode_29.Visibility = Visibility.Visible;
                        CB_keyCode_57.Visibility = Visibility.Visible;
                        CB_keyCode_57373.Visibility = Visibility.Visible;
                        CB_keyCode_14.Visibility = Visibility.Visible;
                        CB_keyCode_78.Visibility = Visibility.Visible;
                        CB_keyCode_57372.Visibility = Visibility.Visible;
                        CB_keyCode_54.Visibility = Visibility.Visible;
                        CB_keyCode_1.Visibility = Visibility.Visible;
                        CB_keyCode_59.Visibility = Visibility.Visible;
                        CB_keyCode_60.Visibility = Visibility.Visible;
                        CB_keyCode_61.Visibility = Visibility.Visible;
                        CB_keyCode_62.Visibility = Visibility.Visible;
                        CB_keyCode_63.Visibility = Visibility.Visible;
                        CB_keyCode_64.Visibility = Visibility.Visible;
                        CB_keyCode_65.Visibility = Visibility.Visible;
                        CB_keyCode_66.Visibility = Visibility.Visible;
                        CB_keyCode_67.Visibility = Visibility.Visible;
                        CB_keyCode_68.Visibility = Visibility.Visible;
                        CB_keyCode_87.Visibility = Visibility.Visible;
                        CB_keyCode_88.Visibility = Visibility.Visible;
                        CB_keyCode_57399.Visibility = Visibility.Visible;
                        CB_keyCode_57426.Visibility = Visibility.Visible;
                        CB_keyCode_57427.Visibility = Visibility.Visible;
                        CB_keyCode_57415.Visibility = Visibility.Visible;
                        CB_keyCode_57423.Visibility = Visibility.Visible;
                        CB_keyCode_57417.Visibility = Visibility.Visible;
                        CB_keyCode_57425.Visibility = Visibility.Visible;
                        // CB_keyCode_28 and CB_keyCode_43 end the plain set, as in case 1's
                        // full-size form. No layout-specific replacement is shown for them in this
                        // branch.
                        CB_keyCode_28.Visibility = Visibility.Visible;
                        CB_keyCode_43.Visibility = Visibility.Visible;
                    }
                    // This break ends the default case. After it the method returns, leaving the
                    // visible buttons that HideAllKey and the chosen branch together produced.
                    break;

            }


        }
    }
}
