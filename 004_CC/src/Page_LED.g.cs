using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Ribbon;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;
using System.Windows.Shell;

namespace CC {
    /// <summary>
    /// Page_LED_Device
    /// </summary>
    public partial class Page_LED_Device : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        internal CC.Page_LED_Device userControl;
        
        internal System.Windows.Controls.Grid main;
        
        internal System.Windows.Controls.Image image_Copy;
        
        internal System.Windows.Controls.Grid grid_LED_Mode;
        
        internal System.Windows.Controls.Image image;
        
        internal System.Windows.Controls.TextBlock T_LedMode;
        
        internal System.Windows.Shapes.Path PathLedModeLeftTop;
        
        internal System.Windows.Shapes.Path PathLedModeMidTop;
        
        internal System.Windows.Shapes.Path PathLedModeRightTop;
        
        internal System.Windows.Controls.ScrollViewer SV_LED_Mode;
        
        internal System.Windows.Controls.StackPanel SP_LED_Mode;
        
        internal System.Windows.Controls.StackPanel SP_RB_Keyboard_PerKey;
        
        internal System.Windows.Controls.RadioButton RB_LEDMode_Perkey_static;
        
        internal System.Windows.Controls.RadioButton RB_LEDMode_Perkey_Effect;
        
        internal System.Windows.Controls.StackPanel SP_RB_X170_Device;
        
        internal System.Windows.Controls.RadioButton RB_LEDMode_LightBarX170;
        
        internal System.Windows.Controls.StackPanel SP_RB_Keyboard_RGB;
        
        internal System.Windows.Controls.RadioButton RB_LEDMode_KB_ALL;
        
        internal System.Windows.Controls.RadioButton RB_LEDMode_KB_Partial;
        
        internal System.Windows.Controls.RadioButton RB_LEDMode_KB_Effect;
        
        internal System.Windows.Controls.StackPanel SP_RB_Keyboard_White;
        
        internal System.Windows.Controls.RadioButton RB_LEDMode_White;
        
        internal System.Windows.Controls.StackPanel SP_RB_Around_Device;
        
        internal System.Windows.Controls.RadioButton RB_LEDMode_LOGO;
        
        internal System.Windows.Controls.RadioButton RB_LEDMode_LightBar;
        
        internal System.Windows.Shapes.Path PathLedModeLeftBottom;
        
        internal System.Windows.Shapes.Path PathLedModeMidBottom;
        
        internal System.Windows.Shapes.Path PathLedModeRightBottom;
        
        internal System.Windows.Controls.StackPanel ModeRectTop;
        
        internal System.Windows.Shapes.Path PathLedEffectLeftTop;
        
        internal System.Windows.Shapes.Path PathLedEffectMidTop;
        
        internal System.Windows.Shapes.Path PathLedEffectRightTop;
        
        internal System.Windows.Shapes.Rectangle ModeRect;
        
        internal System.Windows.Controls.StackPanel ModeRectBottom;
        
        internal System.Windows.Shapes.Path PathLedEffectLeftBottom;
        
        internal System.Windows.Shapes.Path PathLedEffectMidBottom;
        
        internal System.Windows.Shapes.Path PathLedEffectRightBottom;
        
        internal System.Windows.Controls.Grid grid_KB_ALL;
        
        internal System.Windows.Controls.Grid grid_KB_Partial;
        
        internal System.Windows.Controls.RadioButton RB_KB_Partial_left;
        
        internal System.Windows.Controls.RadioButton RB_KB_Partial_Mid;
        
        internal System.Windows.Controls.RadioButton RB_KB_Partial_right;
        
        internal System.Windows.Controls.Canvas canvas_KB_layout;
        
        internal System.Windows.Controls.Canvas canvas_kb;
        
        internal System.Windows.Controls.CheckBox checkBox_key_21;
        
        internal System.Windows.Controls.CheckBox checkBox_key_22;
        
        internal System.Windows.Controls.CheckBox checkBox_key_23;
        
        internal System.Windows.Controls.CheckBox checkBox_key_24;
        
        internal System.Windows.Controls.CheckBox checkBox_key_25;
        
        internal System.Windows.Controls.CheckBox checkBox_key_26;
        
        internal System.Windows.Controls.CheckBox checkBox_key_27;
        
        internal System.Windows.Controls.CheckBox checkBox_key_28;
        
        internal System.Windows.Controls.CheckBox checkBox_key_29;
        
        internal System.Windows.Controls.CheckBox checkBox_key_2a;
        
        internal System.Windows.Controls.CheckBox checkBox_key_2b;
        
        internal System.Windows.Controls.CheckBox checkBox_key_2d;
        
        internal System.Windows.Controls.CheckBox checkBox_key_30;
        
        internal System.Windows.Controls.CheckBox checkBox_key_31;
        
        internal System.Windows.Controls.CheckBox checkBox_key_32;
        
        internal System.Windows.Controls.CheckBox checkBox_key_33;
        
        internal System.Windows.Controls.CheckBox checkBox_key_42;
        
        internal System.Windows.Controls.CheckBox checkBox_key_43;
        
        internal System.Windows.Controls.CheckBox checkBox_key_44;
        
        internal System.Windows.Controls.CheckBox checkBox_key_45;
        
        internal System.Windows.Controls.CheckBox checkBox_key_46;
        
        internal System.Windows.Controls.CheckBox checkBox_key_47;
        
        internal System.Windows.Controls.CheckBox checkBox_key_48;
        
        internal System.Windows.Controls.CheckBox checkBox_key_49;
        
        internal System.Windows.Controls.CheckBox checkBox_key_4a;
        
        internal System.Windows.Controls.CheckBox checkBox_key_4b;
        
        internal System.Windows.Controls.CheckBox checkBox_key_4c;
        
        internal System.Windows.Controls.CheckBox checkBox_key_50;
        
        internal System.Windows.Controls.CheckBox checkBox_key_51;
        
        internal System.Windows.Controls.CheckBox checkBox_key_52;
        
        internal System.Windows.Controls.CheckBox checkBox_key_62;
        
        internal System.Windows.Controls.CheckBox checkBox_key_63;
        
        internal System.Windows.Controls.CheckBox checkBox_key_64;
        
        internal System.Windows.Controls.CheckBox checkBox_key_65;
        
        internal System.Windows.Controls.CheckBox checkBox_key_66;
        
        internal System.Windows.Controls.CheckBox checkBox_key_67;
        
        internal System.Windows.Controls.CheckBox checkBox_key_68;
        
        internal System.Windows.Controls.CheckBox checkBox_key_69;
        
        internal System.Windows.Controls.CheckBox checkBox_key_6a;
        
        internal System.Windows.Controls.CheckBox checkBox_key_6b;
        
        internal System.Windows.Controls.CheckBox checkBox_key_6c;
        
        internal System.Windows.Controls.CheckBox checkBox_key_70;
        
        internal System.Windows.Controls.CheckBox checkBox_key_71;
        
        internal System.Windows.Controls.CheckBox checkBox_key_72;
        
        internal System.Windows.Controls.CheckBox checkBox_key_83;
        
        internal System.Windows.Controls.CheckBox checkBox_key_84;
        
        internal System.Windows.Controls.CheckBox checkBox_key_85;
        
        internal System.Windows.Controls.CheckBox checkBox_key_86;
        
        internal System.Windows.Controls.CheckBox checkBox_key_87;
        
        internal System.Windows.Controls.CheckBox checkBox_key_88;
        
        internal System.Windows.Controls.CheckBox checkBox_key_89;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8a;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8b;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8c;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8f;
        
        internal System.Windows.Controls.CheckBox checkBox_key_90;
        
        internal System.Windows.Controls.CheckBox checkBox_key_91;
        
        internal System.Windows.Controls.CheckBox checkBox_key_92;
        
        internal System.Windows.Controls.CheckBox checkBox_key_a2;
        
        internal System.Windows.Controls.CheckBox checkBox_key_a3;
        
        internal System.Windows.Controls.CheckBox checkBox_key_a4;
        
        internal System.Windows.Controls.CheckBox checkBox_key_ae;
        
        internal System.Windows.Controls.CheckBox checkBox_key_af;
        
        internal System.Windows.Controls.CheckBox checkBox_key_b0;
        
        internal System.Windows.Controls.CheckBox checkBox_key_b1;
        
        internal System.Windows.Controls.CheckBox checkBox_key_b2;
        
        internal System.Windows.Controls.CheckBox checkBox_key_6061;
        
        internal System.Windows.Controls.CheckBox checkBox_key_4041;
        
        internal System.Windows.Controls.CheckBox checkBox_key_20;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8082;
        
        internal System.Windows.Controls.CheckBox checkBox_key_a0a1;
        
        internal System.Windows.Controls.CheckBox checkBox_key_5373;
        
        internal System.Windows.Controls.CheckBox checkBox_key_93b3;
        
        internal System.Windows.Controls.CheckBox checkBox_key_0;
        
        internal System.Windows.Controls.CheckBox checkBox_key_1;
        
        internal System.Windows.Controls.CheckBox checkBox_key_2;
        
        internal System.Windows.Controls.CheckBox checkBox_key_3;
        
        internal System.Windows.Controls.CheckBox checkBox_key_4;
        
        internal System.Windows.Controls.CheckBox checkBox_key_5;
        
        internal System.Windows.Controls.CheckBox checkBox_key_6;
        
        internal System.Windows.Controls.CheckBox checkBox_key_7;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8;
        
        internal System.Windows.Controls.CheckBox checkBox_key_9;
        
        internal System.Windows.Controls.CheckBox checkBox_key_a;
        
        internal System.Windows.Controls.CheckBox checkBox_key_b;
        
        internal System.Windows.Controls.CheckBox checkBox_key_c;
        
        internal System.Windows.Controls.CheckBox checkBox_key_d;
        
        internal System.Windows.Controls.CheckBox checkBox_key_e;
        
        internal System.Windows.Controls.CheckBox checkBox_key_f;
        
        internal System.Windows.Controls.CheckBox checkBox_key_10;
        
        internal System.Windows.Controls.CheckBox checkBox_key_11;
        
        internal System.Windows.Controls.CheckBox checkBox_key_12;
        
        internal System.Windows.Controls.CheckBox checkBox_key_13;
        
        internal System.Windows.Controls.CheckBox checkBox_key_a5a9;
        
        internal System.Windows.Controls.CheckBox checkBox_key_aa;
        
        internal System.Windows.Controls.CheckBox checkBox_key_ab;
        
        internal System.Windows.Controls.CheckBox checkBox_key_acad;
        
        internal System.Windows.Controls.CheckBox checkBox_key_a5;
        
        internal System.Windows.Controls.CheckBox checkBox_key_a6a8;
        
        internal System.Windows.Controls.CheckBox checkBox_key_a9;
        
        internal System.Windows.Controls.CheckBox checkBox_key_aa1;
        
        internal System.Windows.Controls.CheckBox checkBox_key_ab1;
        
        internal System.Windows.Controls.CheckBox checkBox_key_ac;
        
        internal System.Windows.Controls.CheckBox checkBox_key_ad;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8d8e;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8d_JP;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8e;
        
        internal System.Windows.Controls.CheckBox checkBox_key_6d6f;
        
        internal System.Windows.Controls.CheckBox checkBox_key_6f;
        
        internal System.Windows.Controls.CheckBox checkBox_key_4d;
        
        internal System.Windows.Controls.CheckBox checkBox_key_4e4f;
        
        internal System.Windows.Controls.CheckBox checkBox_key_6e;
        
        internal System.Windows.Controls.CheckBox checkBox_key_2e2f;
        
        internal System.Windows.Controls.CheckBox checkBox_key_2e;
        
        internal System.Windows.Controls.CheckBox checkBox_key_2f;
        
        internal System.Windows.Controls.CheckBox checkBox_key_82;
        
        internal System.Windows.Controls.CheckBox checkBox_key_80;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8a_BR;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8b_BR;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8c_BR;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8e_BR;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8d_BR;
        
        internal System.Windows.Controls.CheckBox checkBox_key_53;
        
        internal System.Windows.Controls.CheckBox checkBox_key_73;
        
        internal System.Windows.Controls.CheckBox checkBox_key_10_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_11_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_12_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_30_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_31_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_32_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_b1_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_b2_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_b3_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8f_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_ae_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_af_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_b0_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8d8e_JP3C;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8f_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_ae_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_af_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_b0_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_acad_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_12_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_13_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_8d8e_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_d_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_e_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_f_14;
        
        internal System.Windows.Controls.CheckBox checkBox_key_12_1_14;
        
        internal System.Windows.Controls.Grid grid_perkey_static;
        
        internal System.Windows.Controls.Button BTN_Restore_PerKey_static;
        
        internal System.Windows.Controls.Canvas Canvas_KB_Effect;
        
        internal System.Windows.Shapes.Rectangle rectangle1;
        
        internal System.Windows.Controls.Canvas canvas_KBEffect_text;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png4;
        
        internal System.Windows.Controls.TextBlock T_KB_Effect_mode;
        
        internal System.Windows.Controls.RadioButton RB_KB_Effect_wave;
        
        internal System.Windows.Controls.RadioButton RB_KB_Effect_Breath;
        
        internal System.Windows.Controls.RadioButton RB_KB_Effect_cycle;
        
        internal System.Windows.Controls.RadioButton RB_KB_Effect_random;
        
        internal System.Windows.Controls.RadioButton RB_KB_Effect_Flash;
        
        internal System.Windows.Controls.RadioButton RB_KB_Effect_Dance;
        
        internal System.Windows.Controls.RadioButton RB_KB_Effect_Tempo;
        
        internal System.Windows.Controls.Grid grid_LED_Speed;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_LED_Speed_ic_led_speed_png;
        
        internal System.Windows.Controls.Label label_kb_LedSpeed;
        
        internal System.Windows.Shapes.Path path_sw5_Copy5;
        
        internal System.Windows.Shapes.Path path_sw_Copy3;
        
        internal System.Windows.Shapes.Path path_sw5_Copy8;
        
        internal System.Windows.Controls.Grid brightness_tb_grid1;
        
        internal System.Windows.Controls.TextBlock KbSpeed_1_tb;
        
        internal System.Windows.Controls.TextBlock KbSpeed_2_tb;
        
        internal System.Windows.Controls.TextBlock KbSpeed_3_tb;
        
        internal System.Windows.Controls.Slider KbSpeedSlider;
        
        internal System.Windows.Shapes.Path path_sw5_Copy7;
        
        internal System.Windows.Shapes.Path path_sw_Copy2;
        
        internal System.Windows.Shapes.Path path_sw5_Copy6;
        
        internal System.Windows.Controls.StackPanel SP_BR;
        
        internal System.Windows.Controls.StackPanel SP_BR_KB;
        
        internal System.Windows.Controls.Grid grid_KB_Brightness;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_KB_Brightness_ic_kb_brightness_png;
        
        internal System.Windows.Controls.Label label_kb_brightness;
        
        internal System.Windows.Shapes.Path path_sw5_Copy9;
        
        internal System.Windows.Shapes.Path path_sw_Copy4;
        
        internal System.Windows.Shapes.Path path_sw5_Copy10;
        
        internal System.Windows.Controls.Grid brightness_tb_grid;
        
        internal System.Windows.Controls.TextBlock brightness_0_tb;
        
        internal System.Windows.Controls.TextBlock brightness_1_tb;
        
        internal System.Windows.Controls.TextBlock brightness_2_tb;
        
        internal System.Windows.Controls.TextBlock brightness_3_tb;
        
        internal System.Windows.Controls.TextBlock brightness_4_tb;
        
        internal System.Windows.Controls.TextBlock brightness_5_tb;
        
        internal System.Windows.Controls.Slider KbBrightnessSlider;
        
        internal System.Windows.Shapes.Path path_sw5_Copy11;
        
        internal System.Windows.Shapes.Path path_sw_Copy5;
        
        internal System.Windows.Shapes.Path path_sw5_Copy12;
        
        internal System.Windows.Controls.StackPanel SP_BR_X170LB;
        
        internal System.Windows.Controls.Grid grid_X170LB_Brightness;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_KB_Brightness_ic_kb_brightness_png1;
        
        internal System.Windows.Controls.Label label_kb_brightness1;
        
        internal System.Windows.Shapes.Path path_sw5_Copy1;
        
        internal System.Windows.Shapes.Path path_sw_Copy1;
        
        internal System.Windows.Shapes.Path path_sw5_Copy2;
        
        internal System.Windows.Controls.Grid brightness_tb_grid2;
        
        internal System.Windows.Controls.TextBlock brightness_0_tb1;
        
        internal System.Windows.Controls.TextBlock brightness_1_tb1;
        
        internal System.Windows.Controls.TextBlock brightness_2_tb1;
        
        internal System.Windows.Controls.TextBlock brightness_3_tb1;
        
        internal System.Windows.Controls.TextBlock brightness_4_tb1;
        
        internal System.Windows.Controls.Slider X170LB_BrightnessSlider;
        
        internal System.Windows.Shapes.Path path_sw5_Copy3;
        
        internal System.Windows.Shapes.Path path_sw_Copy6;
        
        internal System.Windows.Shapes.Path path_sw5_Copy4;
        
        internal System.Windows.Controls.Canvas Canvas_Perkey_Effect;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Wave;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png;
        
        internal System.Windows.Controls.TextBlock textBlock_WSS;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Ripple;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Ripple_Ripple;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Ripple_Reactive;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Ripple_custom;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Ripple_random;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Breath;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Breath_custom;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Breath_random;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Scan;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png1;
        
        internal System.Windows.Controls.TextBlock textBlock_WSS1;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Snake;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png2;
        
        internal System.Windows.Controls.TextBlock textBlock_WSS2;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Random;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png3;
        
        internal System.Windows.Controls.TextBlock textBlock_WSS3;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Blink;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Blink_custom;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Blink_random;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Wave_V1p19;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Wave_Arrow4;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Wave_Arrow6;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Wave_Arrow3;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Wave_Arrow7;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Wave_Arrow1;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Wave_Arrow5;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Wave_Arrow2;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Wave_Arrow8;
        
        internal System.Windows.Controls.RadioButton RB_Wave_Custom;
        
        internal System.Windows.Controls.RadioButton RB_Wave_Default;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Scan_V1p19;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Scan_Random;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Scan_Custom;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Scan_Color_V1p19;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Scan_Color2;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Scan_Color1;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Random_V1p19;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Random_custom;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Random_random;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Snake_V1p19;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Snake_Arrow1;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Snake_Arrow2;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Snake_Arrow4;
        
        internal System.Windows.Controls.RadioButton RB_Perkey_Snake_Arrow3;
        
        internal System.Windows.Controls.RadioButton RB_Snake_Custom;
        
        internal System.Windows.Controls.RadioButton RB_Snake_Random;
        
        internal System.Windows.Controls.Canvas canvas_perkey_Fn;
        
        internal System.Windows.Controls.ScrollViewer SV_EffectMode;
        
        internal System.Windows.Controls.RadioButton RB_PerKey_Effect_wave;
        
        internal System.Windows.Controls.RadioButton RB_PerKey_Effect_ripple;
        
        internal System.Windows.Controls.RadioButton RB_PerKey_Effect_Scan;
        
        internal System.Windows.Controls.RadioButton RB_PerKey_Effect_Snake;
        
        internal System.Windows.Controls.RadioButton RB_PerKey_Effect_Random;
        
        internal System.Windows.Controls.RadioButton RB_PerKey_Effect_Breath;
        
        internal System.Windows.Controls.RadioButton RB_PerKey_Effect_Blink;
        
        internal System.Windows.Controls.RadioButton RB_PerKey_Effect_Fn;
        
        internal System.Windows.Controls.Viewbox GridLightBar_X170;
        
        internal System.Windows.Controls.Grid GridLightBar_X170_;
        
        internal System.Windows.Shapes.Rectangle Show_LightBar_x170;
        
        internal System.Windows.Controls.Canvas Canvas_X170LightBar_Effect;
        
        internal System.Windows.Controls.Canvas canvas_x170_Static;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png5;
        
        internal System.Windows.Controls.TextBlock T_Effect_name_Static;
        
        internal System.Windows.Controls.Canvas canvas_x170_Breath;
        
        internal System.Windows.Controls.RadioButton RB_X170_Breath_custom;
        
        internal System.Windows.Controls.RadioButton RB_X170_Breath_random;
        
        internal System.Windows.Controls.Canvas canvas_x170_Blink;
        
        internal System.Windows.Controls.RadioButton RB_X170_Blink_custom;
        
        internal System.Windows.Controls.RadioButton RB_X170_Blink_random;
        
        internal System.Windows.Controls.Canvas canvas_x170_ColorCycle;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png7;
        
        internal System.Windows.Controls.TextBlock T_Effect_name_ColorCycle;
        
        internal System.Windows.Controls.Canvas canvas_x170_Meteor;
        
        internal System.Windows.Controls.RadioButton RB_X170_Meteor_custom;
        
        internal System.Windows.Controls.RadioButton RB_X170_Meteor_random;
        
        internal System.Windows.Controls.Canvas canvas_x170_Wave;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png9_Copy;
        
        internal System.Windows.Controls.TextBlock T_Effect_name_Wave;
        
        internal System.Windows.Controls.Canvas canvas_x170_Ripple;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png9;
        
        internal System.Windows.Controls.TextBlock T_Effect_name_Ripple;
        
        internal System.Windows.Controls.Canvas canvas_x170_Random;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png8;
        
        internal System.Windows.Controls.TextBlock T_Effect_name_Random;
        
        internal System.Windows.Controls.ScrollViewer SV_EffectMode1;
        
        internal System.Windows.Controls.RadioButton RB_x170_Effect_Static;
        
        internal System.Windows.Controls.RadioButton RB_x170_Effect_Breath;
        
        internal System.Windows.Controls.RadioButton RB_x170_Effect_Blink;
        
        internal System.Windows.Controls.RadioButton RB_x170_Effect_ColorCycle;
        
        internal System.Windows.Controls.RadioButton RB_x170_Effect_Meteor;
        
        internal System.Windows.Controls.RadioButton RB_x170_Effect_wave;
        
        internal System.Windows.Controls.RadioButton RB_x170_Effect_ripple;
        
        internal System.Windows.Controls.RadioButton RB_x170_Effect_Random;
        
        internal System.Windows.Controls.Grid grid_KB_Sleep_Timer;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_KB_Sleep_Timer_ic_kb_sleep_timer_png;
        
        internal System.Windows.Controls.Label label_kb_sleep_timer;
        
        internal System.Windows.Shapes.Path PathSleepTimerLeftTop;
        
        internal System.Windows.Shapes.Path PathSleepTimerMidTop;
        
        internal System.Windows.Shapes.Path PathSleepTimerRightTop;
        
        internal System.Windows.Shapes.Path PathSleepTimerLeftBottom;
        
        internal System.Windows.Shapes.Path PathSleepTimerMidBottom;
        
        internal System.Windows.Shapes.Path PathSleepTimerRightBottom;
        
        internal System.Windows.Controls.RadioButton RB_KBSleepTimer_OFF;
        
        internal System.Windows.Controls.RadioButton RB_KBSleepTimer_ON;
        
        internal System.Windows.Controls.Canvas Canvas_sleep_timer_btn;
        
        internal System.Windows.Controls.ComboBox SleepTimerSecCustom;
        
        internal System.Windows.Controls.ComboBox SleepTimerMinCustom;
        
        internal System.Windows.Controls.ComboBox SleepTimerHourCustom;
        
        internal System.Windows.Controls.Grid grid_color;
        
        internal System.Windows.Controls.Grid grid_color_text;
        
        internal System.Windows.Controls.Canvas canvas_color__picker_text;
        
        internal System.Windows.Controls.ComboBox txt_color_red;
        
        internal System.Windows.Controls.ComboBox txt_color_green;
        
        internal System.Windows.Controls.ComboBox txt_color_blue;
        
        internal System.Windows.Controls.TextBlock T_Read;
        
        internal System.Windows.Controls.TextBlock T_Green;
        
        internal System.Windows.Controls.TextBlock T_Blue;
        
        internal System.Windows.Controls.Grid grid_color_picker;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Color_Picker_ic_color_picker_png;
        
        internal System.Windows.Controls.Image image_color_picker;
        
        internal System.Windows.Controls.Button BTN_color_picker;
        
        internal System.Windows.Controls.Grid grud_10_color_picker;
        
        internal System.Windows.Controls.Button BTN_color_plate_red;
        
        internal System.Windows.Controls.Button BTN_color_plate_orange;
        
        internal System.Windows.Controls.Button BTN_color_plate_yellow;
        
        internal System.Windows.Controls.Button BTN_color_plate_green;
        
        internal System.Windows.Controls.Button BTN_color_plate_sky_blue;
        
        internal System.Windows.Controls.Button BTN_color_plate_bule;
        
        internal System.Windows.Controls.Button BTN_color_plate_purple;
        
        internal System.Windows.Controls.Button BTN_color_plate_pink;
        
        internal System.Windows.Controls.Button BTN_color_plate_white;
        
        internal System.Windows.Controls.Button BTN_color_plate_black;
        
        internal System.Windows.Shapes.Rectangle R_color_plate_layer;
        
        internal System.Windows.Controls.Grid grid_color_picker_Whole;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Color_Picker_ic_color_picker_png_Copy;
        
        internal System.Windows.Controls.Image image_color_picker_whole;
        
        internal System.Windows.Controls.Button BTN_color_picker_whole;
        
        internal System.Windows.Controls.Grid grud_9_color_picker;
        
        internal System.Windows.Controls.Grid grid_color_picker_Copy;
        
        internal System.Windows.Controls.Image Image_Page_LEDdevice_Color_Picker_ic_color_picker_png1;
        
        internal System.Windows.Controls.Image image_color_picker1;
        
        internal System.Windows.Controls.Button BTN_color_picker1;
        
        internal System.Windows.Shapes.Rectangle R_color_plate_layer_9;
        
        internal System.Windows.Controls.Button BTN_color_plate_red1;
        
        internal System.Windows.Controls.Button BTN_color_plate_orange1;
        
        internal System.Windows.Controls.Button BTN_color_plate_yellow1;
        
        internal System.Windows.Controls.Button BTN_color_plate_green1;
        
        internal System.Windows.Controls.Button BTN_color_plate_sky_blue1;
        
        internal System.Windows.Controls.Button BTN_color_plate_bule1;
        
        internal System.Windows.Controls.Button BTN_color_plate_purple1;
        
        internal System.Windows.Controls.Button BTN_color_plate_pink1;
        
        internal System.Windows.Controls.Button BTN_color_plate_9;
        
        internal System.Windows.Controls.Grid GridLogo;
        
        internal System.Windows.Shapes.Path ShowLogoColor;
        
        internal System.Windows.Shapes.Rectangle LogoImage;
        
        internal System.Windows.Controls.Grid GridLightBar;
        
        internal System.Windows.Shapes.Rectangle LightBarImage;
        
        internal System.Windows.Shapes.Rectangle ShowLightBar;
        
        internal System.Windows.Controls.CheckBox ChkKBSelectBootEffect;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/LedKeyboardSetting;component/cc/page_led.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.userControl = ((CC.Page_LED_Device)(target));
            return;
            case 3:
            this.main = ((System.Windows.Controls.Grid)(target));
            this.main.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.main_MouseLeftButtonDown);
            this.main.MouseMove += new System.Windows.Input.MouseEventHandler(this.main_MouseMove);
            this.main.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.main_PreviewMouseLeftButtonUp);
            this.main.Loaded += new System.Windows.RoutedEventHandler(this.main_Loaded);
            return;
            case 4:
            this.image_Copy = ((System.Windows.Controls.Image)(target));
            return;
            case 5:
            this.grid_LED_Mode = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.image = ((System.Windows.Controls.Image)(target));
            return;
            case 7:
            this.T_LedMode = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 8:
            this.PathLedModeLeftTop = ((System.Windows.Shapes.Path)(target));
            return;
            case 9:
            this.PathLedModeMidTop = ((System.Windows.Shapes.Path)(target));
            return;
            case 10:
            this.PathLedModeRightTop = ((System.Windows.Shapes.Path)(target));
            return;
            case 11:
            this.SV_LED_Mode = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 12:
            this.SP_LED_Mode = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 13:
            this.SP_RB_Keyboard_PerKey = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 14:
            this.RB_LEDMode_Perkey_static = ((System.Windows.Controls.RadioButton)(target));
            this.RB_LEDMode_Perkey_static.Click += new System.Windows.RoutedEventHandler(this.RB_LEDMode_Perkey_static_Click);
            this.RB_LEDMode_Perkey_static.Checked += new System.Windows.RoutedEventHandler(this.RB_LEDMode_Perkey_static_Checked);
            this.RB_LEDMode_Perkey_static.Unchecked += new System.Windows.RoutedEventHandler(this.RB_LEDMode_Perkey_static_Unchecked);
            return;
            case 15:
            this.RB_LEDMode_Perkey_Effect = ((System.Windows.Controls.RadioButton)(target));
            this.RB_LEDMode_Perkey_Effect.Click += new System.Windows.RoutedEventHandler(this.RB_LEDMode_Perkey_Effect_Click);
            return;
            case 16:
            this.SP_RB_X170_Device = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 17:
            this.RB_LEDMode_LightBarX170 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_LEDMode_LightBarX170.Click += new System.Windows.RoutedEventHandler(this.RB_LEDMode_LightBarX170_Click);
            this.RB_LEDMode_LightBarX170.Unchecked += new System.Windows.RoutedEventHandler(this.RB_LEDMode_LightBarX170_Unchecked);
            return;
            case 18:
            this.SP_RB_Keyboard_RGB = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 19:
            this.RB_LEDMode_KB_ALL = ((System.Windows.Controls.RadioButton)(target));
            this.RB_LEDMode_KB_ALL.Click += new System.Windows.RoutedEventHandler(this.RB_LEDMode_KB_ALL_Click);
            return;
            case 20:
            this.RB_LEDMode_KB_Partial = ((System.Windows.Controls.RadioButton)(target));
            this.RB_LEDMode_KB_Partial.Click += new System.Windows.RoutedEventHandler(this.RB_LEDMode_KB_Partial_Click);
            return;
            case 21:
            this.RB_LEDMode_KB_Effect = ((System.Windows.Controls.RadioButton)(target));
            this.RB_LEDMode_KB_Effect.Click += new System.Windows.RoutedEventHandler(this.RB_LEDMode_KB_Effect_Click);
            return;
            case 22:
            this.SP_RB_Keyboard_White = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 23:
            this.RB_LEDMode_White = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 24:
            this.SP_RB_Around_Device = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 25:
            this.RB_LEDMode_LOGO = ((System.Windows.Controls.RadioButton)(target));
            this.RB_LEDMode_LOGO.Click += new System.Windows.RoutedEventHandler(this.RB_LEDMode_LOGO_Click);
            this.RB_LEDMode_LOGO.Unchecked += new System.Windows.RoutedEventHandler(this.RB_LEDMode_LOGO_Unchecked);
            return;
            case 26:
            this.RB_LEDMode_LightBar = ((System.Windows.Controls.RadioButton)(target));
            this.RB_LEDMode_LightBar.Click += new System.Windows.RoutedEventHandler(this.RB_LEDMode_LightBar_Click);
            this.RB_LEDMode_LightBar.Unchecked += new System.Windows.RoutedEventHandler(this.RB_LEDMode_LightBar_Unchecked);
            return;
            case 27:
            this.PathLedModeLeftBottom = ((System.Windows.Shapes.Path)(target));
            return;
            case 28:
            this.PathLedModeMidBottom = ((System.Windows.Shapes.Path)(target));
            return;
            case 29:
            this.PathLedModeRightBottom = ((System.Windows.Shapes.Path)(target));
            return;
            case 30:
            this.ModeRectTop = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 31:
            this.PathLedEffectLeftTop = ((System.Windows.Shapes.Path)(target));
            return;
            case 32:
            this.PathLedEffectMidTop = ((System.Windows.Shapes.Path)(target));
            return;
            case 33:
            this.PathLedEffectRightTop = ((System.Windows.Shapes.Path)(target));
            return;
            case 34:
            this.ModeRect = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 35:
            this.ModeRectBottom = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 36:
            this.PathLedEffectLeftBottom = ((System.Windows.Shapes.Path)(target));
            return;
            case 37:
            this.PathLedEffectMidBottom = ((System.Windows.Shapes.Path)(target));
            return;
            case 38:
            this.PathLedEffectRightBottom = ((System.Windows.Shapes.Path)(target));
            return;
            case 39:
            this.grid_KB_ALL = ((System.Windows.Controls.Grid)(target));
            return;
            case 40:
            this.grid_KB_Partial = ((System.Windows.Controls.Grid)(target));
            return;
            case 41:
            this.RB_KB_Partial_left = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Partial_left.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Partial_left_Click);
            this.RB_KB_Partial_left.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RB_KB_Partial_MouseLeave);
            this.RB_KB_Partial_left.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RB_KB_Partial_MouseEnter);
            return;
            case 42:
            this.RB_KB_Partial_Mid = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Partial_Mid.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Partial_Mid_Click);
            this.RB_KB_Partial_Mid.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RB_KB_Partial_MouseLeave);
            this.RB_KB_Partial_Mid.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RB_KB_Partial_MouseEnter);
            return;
            case 43:
            this.RB_KB_Partial_right = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Partial_right.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Partial_right_Click);
            this.RB_KB_Partial_right.MouseLeave += new System.Windows.Input.MouseEventHandler(this.RB_KB_Partial_MouseLeave);
            this.RB_KB_Partial_right.MouseEnter += new System.Windows.Input.MouseEventHandler(this.RB_KB_Partial_MouseEnter);
            return;
            case 44:
            this.canvas_KB_layout = ((System.Windows.Controls.Canvas)(target));
            return;
            case 45:
            this.canvas_kb = ((System.Windows.Controls.Canvas)(target));
            return;
            case 46:
            this.checkBox_key_21 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 47:
            this.checkBox_key_22 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 48:
            this.checkBox_key_23 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 49:
            this.checkBox_key_24 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 50:
            this.checkBox_key_25 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 51:
            this.checkBox_key_26 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 52:
            this.checkBox_key_27 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 53:
            this.checkBox_key_28 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 54:
            this.checkBox_key_29 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 55:
            this.checkBox_key_2a = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 56:
            this.checkBox_key_2b = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 57:
            this.checkBox_key_2d = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 58:
            this.checkBox_key_30 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 59:
            this.checkBox_key_31 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 60:
            this.checkBox_key_32 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 61:
            this.checkBox_key_33 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 62:
            this.checkBox_key_42 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 63:
            this.checkBox_key_43 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 64:
            this.checkBox_key_44 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 65:
            this.checkBox_key_45 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 66:
            this.checkBox_key_46 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 67:
            this.checkBox_key_47 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 68:
            this.checkBox_key_48 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 69:
            this.checkBox_key_49 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 70:
            this.checkBox_key_4a = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 71:
            this.checkBox_key_4b = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 72:
            this.checkBox_key_4c = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 73:
            this.checkBox_key_50 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 74:
            this.checkBox_key_51 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 75:
            this.checkBox_key_52 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 76:
            this.checkBox_key_62 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 77:
            this.checkBox_key_63 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 78:
            this.checkBox_key_64 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 79:
            this.checkBox_key_65 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 80:
            this.checkBox_key_66 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 81:
            this.checkBox_key_67 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 82:
            this.checkBox_key_68 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 83:
            this.checkBox_key_69 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 84:
            this.checkBox_key_6a = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 85:
            this.checkBox_key_6b = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 86:
            this.checkBox_key_6c = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 87:
            this.checkBox_key_70 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 88:
            this.checkBox_key_71 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 89:
            this.checkBox_key_72 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 90:
            this.checkBox_key_83 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 91:
            this.checkBox_key_84 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 92:
            this.checkBox_key_85 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 93:
            this.checkBox_key_86 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 94:
            this.checkBox_key_87 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 95:
            this.checkBox_key_88 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 96:
            this.checkBox_key_89 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 97:
            this.checkBox_key_8a = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 98:
            this.checkBox_key_8b = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 99:
            this.checkBox_key_8c = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 100:
            this.checkBox_key_8f = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 101:
            this.checkBox_key_90 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 102:
            this.checkBox_key_91 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 103:
            this.checkBox_key_92 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 104:
            this.checkBox_key_a2 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 105:
            this.checkBox_key_a3 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 106:
            this.checkBox_key_a4 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 107:
            this.checkBox_key_ae = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 108:
            this.checkBox_key_af = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 109:
            this.checkBox_key_b0 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 110:
            this.checkBox_key_b1 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 111:
            this.checkBox_key_b2 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 112:
            this.checkBox_key_6061 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 113:
            this.checkBox_key_4041 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 114:
            this.checkBox_key_20 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 115:
            this.checkBox_key_8082 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 116:
            this.checkBox_key_a0a1 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 117:
            this.checkBox_key_5373 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 118:
            this.checkBox_key_93b3 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 119:
            this.checkBox_key_0 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 120:
            this.checkBox_key_1 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 121:
            this.checkBox_key_2 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 122:
            this.checkBox_key_3 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 123:
            this.checkBox_key_4 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 124:
            this.checkBox_key_5 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 125:
            this.checkBox_key_6 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 126:
            this.checkBox_key_7 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 127:
            this.checkBox_key_8 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 128:
            this.checkBox_key_9 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 129:
            this.checkBox_key_a = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 130:
            this.checkBox_key_b = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 131:
            this.checkBox_key_c = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 132:
            this.checkBox_key_d = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 133:
            this.checkBox_key_e = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 134:
            this.checkBox_key_f = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 135:
            this.checkBox_key_10 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 136:
            this.checkBox_key_11 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 137:
            this.checkBox_key_12 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 138:
            this.checkBox_key_13 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 139:
            this.checkBox_key_a5a9 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 140:
            this.checkBox_key_aa = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 141:
            this.checkBox_key_ab = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 142:
            this.checkBox_key_acad = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 143:
            this.checkBox_key_a5 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 144:
            this.checkBox_key_a6a8 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 145:
            this.checkBox_key_a9 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 146:
            this.checkBox_key_aa1 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 147:
            this.checkBox_key_ab1 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 148:
            this.checkBox_key_ac = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 149:
            this.checkBox_key_ad = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 150:
            this.checkBox_key_8d8e = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 151:
            this.checkBox_key_8d_JP = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 152:
            this.checkBox_key_8e = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 153:
            this.checkBox_key_6d6f = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 154:
            this.checkBox_key_6f = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 155:
            this.checkBox_key_4d = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 156:
            this.checkBox_key_4e4f = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 157:
            this.checkBox_key_6e = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 158:
            this.checkBox_key_2e2f = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 159:
            this.checkBox_key_2e = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 160:
            this.checkBox_key_2f = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 161:
            this.checkBox_key_82 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 162:
            this.checkBox_key_80 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 163:
            this.checkBox_key_8a_BR = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 164:
            this.checkBox_key_8b_BR = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 165:
            this.checkBox_key_8c_BR = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 166:
            this.checkBox_key_8e_BR = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 167:
            this.checkBox_key_8d_BR = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 168:
            this.checkBox_key_53 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 169:
            this.checkBox_key_73 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 170:
            this.checkBox_key_10_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 171:
            this.checkBox_key_11_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 172:
            this.checkBox_key_12_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 173:
            this.checkBox_key_30_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 174:
            this.checkBox_key_31_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 175:
            this.checkBox_key_32_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 176:
            this.checkBox_key_b1_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 177:
            this.checkBox_key_b2_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 178:
            this.checkBox_key_b3_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 179:
            this.checkBox_key_8f_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 180:
            this.checkBox_key_ae_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 181:
            this.checkBox_key_af_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 182:
            this.checkBox_key_b0_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 183:
            this.checkBox_key_8d8e_JP3C = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 184:
            this.checkBox_key_8f_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 185:
            this.checkBox_key_ae_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 186:
            this.checkBox_key_af_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 187:
            this.checkBox_key_b0_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 188:
            this.checkBox_key_acad_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 189:
            this.checkBox_key_12_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 190:
            this.checkBox_key_13_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 191:
            this.checkBox_key_8d8e_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 192:
            this.checkBox_key_d_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 193:
            this.checkBox_key_e_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 194:
            this.checkBox_key_f_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 195:
            this.checkBox_key_12_1_14 = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 196:
            this.grid_perkey_static = ((System.Windows.Controls.Grid)(target));
            return;
            case 197:
            this.BTN_Restore_PerKey_static = ((System.Windows.Controls.Button)(target));
            this.BTN_Restore_PerKey_static.Click += new System.Windows.RoutedEventHandler(this.BTN_Restore_PerKey_static_Click);
            return;
            case 198:
            this.Canvas_KB_Effect = ((System.Windows.Controls.Canvas)(target));
            return;
            case 199:
            this.rectangle1 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 200:
            this.canvas_KBEffect_text = ((System.Windows.Controls.Canvas)(target));
            return;
            case 201:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png4 = ((System.Windows.Controls.Image)(target));
            return;
            case 202:
            this.T_KB_Effect_mode = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 203:
            this.RB_KB_Effect_wave = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Effect_wave.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Effect_wave_Click);
            return;
            case 204:
            this.RB_KB_Effect_Breath = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Effect_Breath.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Effect_Breath_Click);
            return;
            case 205:
            this.RB_KB_Effect_cycle = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Effect_cycle.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Effect_cycle_Click);
            return;
            case 206:
            this.RB_KB_Effect_random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Effect_random.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Effect_random_Click);
            return;
            case 207:
            this.RB_KB_Effect_Flash = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Effect_Flash.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Effect_Flash_Click);
            return;
            case 208:
            this.RB_KB_Effect_Dance = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Effect_Dance.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Effect_Dance_Click);
            return;
            case 209:
            this.RB_KB_Effect_Tempo = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KB_Effect_Tempo.Click += new System.Windows.RoutedEventHandler(this.RB_KB_Effect_Tempo_Click);
            return;
            case 210:
            this.grid_LED_Speed = ((System.Windows.Controls.Grid)(target));
            return;
            case 211:
            this.Image_Page_LEDdevice_LED_Speed_ic_led_speed_png = ((System.Windows.Controls.Image)(target));
            return;
            case 212:
            this.label_kb_LedSpeed = ((System.Windows.Controls.Label)(target));
            return;
            case 213:
            this.path_sw5_Copy5 = ((System.Windows.Shapes.Path)(target));
            return;
            case 214:
            this.path_sw_Copy3 = ((System.Windows.Shapes.Path)(target));
            return;
            case 215:
            this.path_sw5_Copy8 = ((System.Windows.Shapes.Path)(target));
            return;
            case 216:
            this.brightness_tb_grid1 = ((System.Windows.Controls.Grid)(target));
            return;
            case 217:
            this.KbSpeed_1_tb = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 218:
            this.KbSpeed_2_tb = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 219:
            this.KbSpeed_3_tb = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 220:
            this.KbSpeedSlider = ((System.Windows.Controls.Slider)(target));
            this.KbSpeedSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.KbSpeedSlider_ValueChanged);
            return;
            case 221:
            this.path_sw5_Copy7 = ((System.Windows.Shapes.Path)(target));
            return;
            case 222:
            this.path_sw_Copy2 = ((System.Windows.Shapes.Path)(target));
            return;
            case 223:
            this.path_sw5_Copy6 = ((System.Windows.Shapes.Path)(target));
            return;
            case 224:
            this.SP_BR = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 225:
            this.SP_BR_KB = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 226:
            this.grid_KB_Brightness = ((System.Windows.Controls.Grid)(target));
            return;
            case 227:
            this.Image_Page_LEDdevice_KB_Brightness_ic_kb_brightness_png = ((System.Windows.Controls.Image)(target));
            return;
            case 228:
            this.label_kb_brightness = ((System.Windows.Controls.Label)(target));
            return;
            case 229:
            this.path_sw5_Copy9 = ((System.Windows.Shapes.Path)(target));
            return;
            case 230:
            this.path_sw_Copy4 = ((System.Windows.Shapes.Path)(target));
            return;
            case 231:
            this.path_sw5_Copy10 = ((System.Windows.Shapes.Path)(target));
            return;
            case 232:
            this.brightness_tb_grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 233:
            this.brightness_0_tb = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 234:
            this.brightness_1_tb = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 235:
            this.brightness_2_tb = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 236:
            this.brightness_3_tb = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 237:
            this.brightness_4_tb = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 238:
            this.brightness_5_tb = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 239:
            this.KbBrightnessSlider = ((System.Windows.Controls.Slider)(target));
            this.KbBrightnessSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.KbBrightnessSlider_ValueChanged);
            return;
            case 240:
            this.path_sw5_Copy11 = ((System.Windows.Shapes.Path)(target));
            return;
            case 241:
            this.path_sw_Copy5 = ((System.Windows.Shapes.Path)(target));
            return;
            case 242:
            this.path_sw5_Copy12 = ((System.Windows.Shapes.Path)(target));
            return;
            case 243:
            this.SP_BR_X170LB = ((System.Windows.Controls.StackPanel)(target));
            return;
            case 244:
            this.grid_X170LB_Brightness = ((System.Windows.Controls.Grid)(target));
            return;
            case 245:
            this.Image_Page_LEDdevice_KB_Brightness_ic_kb_brightness_png1 = ((System.Windows.Controls.Image)(target));
            return;
            case 246:
            this.label_kb_brightness1 = ((System.Windows.Controls.Label)(target));
            return;
            case 247:
            this.path_sw5_Copy1 = ((System.Windows.Shapes.Path)(target));
            return;
            case 248:
            this.path_sw_Copy1 = ((System.Windows.Shapes.Path)(target));
            return;
            case 249:
            this.path_sw5_Copy2 = ((System.Windows.Shapes.Path)(target));
            return;
            case 250:
            this.brightness_tb_grid2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 251:
            this.brightness_0_tb1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 252:
            this.brightness_1_tb1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 253:
            this.brightness_2_tb1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 254:
            this.brightness_3_tb1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 255:
            this.brightness_4_tb1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 256:
            this.X170LB_BrightnessSlider = ((System.Windows.Controls.Slider)(target));
            this.X170LB_BrightnessSlider.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.X170LB_BrightnessSlider_ValueChanged);
            return;
            case 257:
            this.path_sw5_Copy3 = ((System.Windows.Shapes.Path)(target));
            return;
            case 258:
            this.path_sw_Copy6 = ((System.Windows.Shapes.Path)(target));
            return;
            case 259:
            this.path_sw5_Copy4 = ((System.Windows.Shapes.Path)(target));
            return;
            case 260:
            this.Canvas_Perkey_Effect = ((System.Windows.Controls.Canvas)(target));
            return;
            case 261:
            this.canvas_perkey_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 262:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png = ((System.Windows.Controls.Image)(target));
            return;
            case 263:
            this.textBlock_WSS = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 264:
            this.canvas_perkey_Ripple = ((System.Windows.Controls.Canvas)(target));
            return;
            case 265:
            this.RB_Perkey_Ripple_Ripple = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Ripple_Ripple.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Ripple_Ripple_Click);
            return;
            case 266:
            this.RB_Perkey_Ripple_Reactive = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Ripple_Reactive.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Ripple_Reactive_Click);
            return;
            case 267:
            this.RB_Perkey_Ripple_custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Ripple_custom.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Ripple_custom_Click);
            return;
            case 268:
            this.RB_Perkey_Ripple_random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Ripple_random.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Ripple_random_Click);
            return;
            case 269:
            this.canvas_perkey_Breath = ((System.Windows.Controls.Canvas)(target));
            return;
            case 270:
            this.RB_Perkey_Breath_custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Breath_custom.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Breath_custom_Click);
            return;
            case 271:
            this.RB_Perkey_Breath_random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Breath_random.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Breath_random_Click);
            return;
            case 272:
            this.canvas_perkey_Scan = ((System.Windows.Controls.Canvas)(target));
            return;
            case 273:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png1 = ((System.Windows.Controls.Image)(target));
            return;
            case 274:
            this.textBlock_WSS1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 275:
            this.canvas_perkey_Snake = ((System.Windows.Controls.Canvas)(target));
            return;
            case 276:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png2 = ((System.Windows.Controls.Image)(target));
            return;
            case 277:
            this.textBlock_WSS2 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 278:
            this.canvas_perkey_Random = ((System.Windows.Controls.Canvas)(target));
            return;
            case 279:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png3 = ((System.Windows.Controls.Image)(target));
            return;
            case 280:
            this.textBlock_WSS3 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 281:
            this.canvas_perkey_Blink = ((System.Windows.Controls.Canvas)(target));
            return;
            case 282:
            this.RB_Perkey_Blink_custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Blink_custom.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Blink_custom_Click);
            return;
            case 283:
            this.RB_Perkey_Blink_random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Blink_random.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Blink_random_Click);
            return;
            case 284:
            this.canvas_perkey_Wave_V1p19 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 285:
            this.RB_Perkey_Wave_Arrow4 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Wave_Arrow4.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Wave_Arrow_Click);
            return;
            case 286:
            this.RB_Perkey_Wave_Arrow6 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Wave_Arrow6.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Wave_Arrow_Click);
            return;
            case 287:
            this.RB_Perkey_Wave_Arrow3 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Wave_Arrow3.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Wave_Arrow_Click);
            return;
            case 288:
            this.RB_Perkey_Wave_Arrow7 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Wave_Arrow7.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Wave_Arrow_Click);
            return;
            case 289:
            this.RB_Perkey_Wave_Arrow1 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Wave_Arrow1.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Wave_Arrow_Click);
            return;
            case 290:
            this.RB_Perkey_Wave_Arrow5 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Wave_Arrow5.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Wave_Arrow_Click);
            return;
            case 291:
            this.RB_Perkey_Wave_Arrow2 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Wave_Arrow2.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Wave_Arrow_Click);
            return;
            case 292:
            this.RB_Perkey_Wave_Arrow8 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Wave_Arrow8.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Wave_Arrow_Click);
            return;
            case 293:
            this.RB_Wave_Custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Wave_Custom.Click += new System.Windows.RoutedEventHandler(this.RB_Wave_Custom_Click);
            return;
            case 294:
            this.RB_Wave_Default = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Wave_Default.Click += new System.Windows.RoutedEventHandler(this.RB_Wave_Default_Click);
            return;
            case 295:
            this.canvas_perkey_Scan_V1p19 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 296:
            this.RB_Perkey_Scan_Random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Scan_Random.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Scan_Random_Click);
            return;
            case 297:
            this.RB_Perkey_Scan_Custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Scan_Custom.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Scan_Custom_Click);
            return;
            case 298:
            this.canvas_perkey_Scan_Color_V1p19 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 299:
            this.RB_Perkey_Scan_Color2 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Scan_Color2.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Scan_Color2_Click);
            return;
            case 300:
            this.RB_Perkey_Scan_Color1 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Scan_Color1.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Scan_Color1_Click);
            return;
            case 301:
            this.canvas_perkey_Random_V1p19 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 302:
            this.RB_Perkey_Random_custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Random_custom.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Random_custom_Click);
            return;
            case 303:
            this.RB_Perkey_Random_random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Random_random.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Random_random_Click);
            return;
            case 304:
            this.canvas_perkey_Snake_V1p19 = ((System.Windows.Controls.Canvas)(target));
            return;
            case 305:
            this.RB_Perkey_Snake_Arrow1 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Snake_Arrow1.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Snake_Arrow_Click);
            return;
            case 306:
            this.RB_Perkey_Snake_Arrow2 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Snake_Arrow2.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Snake_Arrow_Click);
            return;
            case 307:
            this.RB_Perkey_Snake_Arrow4 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Snake_Arrow4.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Snake_Arrow_Click);
            return;
            case 308:
            this.RB_Perkey_Snake_Arrow3 = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Perkey_Snake_Arrow3.Click += new System.Windows.RoutedEventHandler(this.RB_Perkey_Snake_Arrow_Click);
            return;
            case 309:
            this.RB_Snake_Custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Snake_Custom.Click += new System.Windows.RoutedEventHandler(this.RB_Snake_Custom_Click);
            return;
            case 310:
            this.RB_Snake_Random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_Snake_Random.Click += new System.Windows.RoutedEventHandler(this.RB_Snake_Random_Click);
            return;
            case 311:
            this.canvas_perkey_Fn = ((System.Windows.Controls.Canvas)(target));
            return;
            case 312:
            this.SV_EffectMode = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 313:
            this.RB_PerKey_Effect_wave = ((System.Windows.Controls.RadioButton)(target));
            this.RB_PerKey_Effect_wave.Click += new System.Windows.RoutedEventHandler(this.RB_PerKey_Effect_wave_Click);
            return;
            case 314:
            this.RB_PerKey_Effect_ripple = ((System.Windows.Controls.RadioButton)(target));
            this.RB_PerKey_Effect_ripple.Click += new System.Windows.RoutedEventHandler(this.RB_PerKey_Effect_ripple_Click);
            return;
            case 315:
            this.RB_PerKey_Effect_Scan = ((System.Windows.Controls.RadioButton)(target));
            this.RB_PerKey_Effect_Scan.Click += new System.Windows.RoutedEventHandler(this.RB_PerKey_Effect_Scan_Click);
            return;
            case 316:
            this.RB_PerKey_Effect_Snake = ((System.Windows.Controls.RadioButton)(target));
            this.RB_PerKey_Effect_Snake.Click += new System.Windows.RoutedEventHandler(this.RB_PerKey_Effect_Snake_Click);
            return;
            case 317:
            this.RB_PerKey_Effect_Random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_PerKey_Effect_Random.Click += new System.Windows.RoutedEventHandler(this.RB_PerKey_Effect_Random_Click);
            return;
            case 318:
            this.RB_PerKey_Effect_Breath = ((System.Windows.Controls.RadioButton)(target));
            this.RB_PerKey_Effect_Breath.Click += new System.Windows.RoutedEventHandler(this.RB_PerKey_Effect_breath_Click);
            return;
            case 319:
            this.RB_PerKey_Effect_Blink = ((System.Windows.Controls.RadioButton)(target));
            this.RB_PerKey_Effect_Blink.Click += new System.Windows.RoutedEventHandler(this.RB_PerKey_Effect_Blink_Click);
            return;
            case 320:
            this.RB_PerKey_Effect_Fn = ((System.Windows.Controls.RadioButton)(target));
            this.RB_PerKey_Effect_Fn.Click += new System.Windows.RoutedEventHandler(this.RB_PerKey_Effect_Fn_Click);
            return;
            case 321:
            this.GridLightBar_X170 = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 322:
            this.GridLightBar_X170_ = ((System.Windows.Controls.Grid)(target));
            return;
            case 323:
            this.Show_LightBar_x170 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 324:
            this.Canvas_X170LightBar_Effect = ((System.Windows.Controls.Canvas)(target));
            return;
            case 325:
            this.canvas_x170_Static = ((System.Windows.Controls.Canvas)(target));
            return;
            case 326:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png5 = ((System.Windows.Controls.Image)(target));
            return;
            case 327:
            this.T_Effect_name_Static = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 328:
            this.canvas_x170_Breath = ((System.Windows.Controls.Canvas)(target));
            return;
            case 329:
            this.RB_X170_Breath_custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_X170_Breath_custom.Checked += new System.Windows.RoutedEventHandler(this.RB_X170_Breath_custom_Checked);
            return;
            case 330:
            this.RB_X170_Breath_random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_X170_Breath_random.Checked += new System.Windows.RoutedEventHandler(this.RB_X170_Breath_random_Checked);
            return;
            case 331:
            this.canvas_x170_Blink = ((System.Windows.Controls.Canvas)(target));
            return;
            case 332:
            this.RB_X170_Blink_custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_X170_Blink_custom.Checked += new System.Windows.RoutedEventHandler(this.RB_X170_Blink_custom_Checked);
            return;
            case 333:
            this.RB_X170_Blink_random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_X170_Blink_random.Checked += new System.Windows.RoutedEventHandler(this.RB_X170_Blink_random_Checked);
            return;
            case 334:
            this.canvas_x170_ColorCycle = ((System.Windows.Controls.Canvas)(target));
            return;
            case 335:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png7 = ((System.Windows.Controls.Image)(target));
            return;
            case 336:
            this.T_Effect_name_ColorCycle = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 337:
            this.canvas_x170_Meteor = ((System.Windows.Controls.Canvas)(target));
            return;
            case 338:
            this.RB_X170_Meteor_custom = ((System.Windows.Controls.RadioButton)(target));
            this.RB_X170_Meteor_custom.Checked += new System.Windows.RoutedEventHandler(this.RB_X170_Meteor_custom_Checked);
            return;
            case 339:
            this.RB_X170_Meteor_random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_X170_Meteor_random.Checked += new System.Windows.RoutedEventHandler(this.RB_X170_Meteor_random_Checked);
            return;
            case 340:
            this.canvas_x170_Wave = ((System.Windows.Controls.Canvas)(target));
            return;
            case 341:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png9_Copy = ((System.Windows.Controls.Image)(target));
            return;
            case 342:
            this.T_Effect_name_Wave = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 343:
            this.canvas_x170_Ripple = ((System.Windows.Controls.Canvas)(target));
            return;
            case 344:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png9 = ((System.Windows.Controls.Image)(target));
            return;
            case 345:
            this.T_Effect_name_Ripple = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 346:
            this.canvas_x170_Random = ((System.Windows.Controls.Canvas)(target));
            return;
            case 347:
            this.Image_Page_LEDdevice_Per_Key_Effect_bg_per_key_effect_line_png8 = ((System.Windows.Controls.Image)(target));
            return;
            case 348:
            this.T_Effect_name_Random = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 349:
            this.SV_EffectMode1 = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 350:
            this.RB_x170_Effect_Static = ((System.Windows.Controls.RadioButton)(target));
            this.RB_x170_Effect_Static.Checked += new System.Windows.RoutedEventHandler(this.RB_x170_Effect_Static_Checked);
            return;
            case 351:
            this.RB_x170_Effect_Breath = ((System.Windows.Controls.RadioButton)(target));
            this.RB_x170_Effect_Breath.Checked += new System.Windows.RoutedEventHandler(this.RB_x170_Effect_Breath_Checked);
            return;
            case 352:
            this.RB_x170_Effect_Blink = ((System.Windows.Controls.RadioButton)(target));
            this.RB_x170_Effect_Blink.Checked += new System.Windows.RoutedEventHandler(this.RB_x170_Effect_Blink_Checked);
            return;
            case 353:
            this.RB_x170_Effect_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            this.RB_x170_Effect_ColorCycle.Checked += new System.Windows.RoutedEventHandler(this.RB_x170_Effect_ColorCycle_Checked);
            return;
            case 354:
            this.RB_x170_Effect_Meteor = ((System.Windows.Controls.RadioButton)(target));
            this.RB_x170_Effect_Meteor.Checked += new System.Windows.RoutedEventHandler(this.RB_x170_Effect_Meteor_Checked);
            return;
            case 355:
            this.RB_x170_Effect_wave = ((System.Windows.Controls.RadioButton)(target));
            this.RB_x170_Effect_wave.Checked += new System.Windows.RoutedEventHandler(this.RB_x170_Effect_wave_Checked);
            return;
            case 356:
            this.RB_x170_Effect_ripple = ((System.Windows.Controls.RadioButton)(target));
            this.RB_x170_Effect_ripple.Checked += new System.Windows.RoutedEventHandler(this.RB_x170_Effect_ripple_Checked);
            return;
            case 357:
            this.RB_x170_Effect_Random = ((System.Windows.Controls.RadioButton)(target));
            this.RB_x170_Effect_Random.Checked += new System.Windows.RoutedEventHandler(this.RB_x170_Effect_Random_Checked);
            return;
            case 358:
            this.grid_KB_Sleep_Timer = ((System.Windows.Controls.Grid)(target));
            return;
            case 359:
            this.Image_Page_LEDdevice_KB_Sleep_Timer_ic_kb_sleep_timer_png = ((System.Windows.Controls.Image)(target));
            return;
            case 360:
            this.label_kb_sleep_timer = ((System.Windows.Controls.Label)(target));
            return;
            case 361:
            this.PathSleepTimerLeftTop = ((System.Windows.Shapes.Path)(target));
            return;
            case 362:
            this.PathSleepTimerMidTop = ((System.Windows.Shapes.Path)(target));
            return;
            case 363:
            this.PathSleepTimerRightTop = ((System.Windows.Shapes.Path)(target));
            return;
            case 364:
            this.PathSleepTimerLeftBottom = ((System.Windows.Shapes.Path)(target));
            return;
            case 365:
            this.PathSleepTimerMidBottom = ((System.Windows.Shapes.Path)(target));
            return;
            case 366:
            this.PathSleepTimerRightBottom = ((System.Windows.Shapes.Path)(target));
            return;
            case 367:
            this.RB_KBSleepTimer_OFF = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KBSleepTimer_OFF.Click += new System.Windows.RoutedEventHandler(this.RB_KBSleepTimer_OFF_Click);
            return;
            case 368:
            this.RB_KBSleepTimer_ON = ((System.Windows.Controls.RadioButton)(target));
            this.RB_KBSleepTimer_ON.Click += new System.Windows.RoutedEventHandler(this.RB_KBSleepTimer_ON_Click);
            return;
            case 369:
            this.Canvas_sleep_timer_btn = ((System.Windows.Controls.Canvas)(target));
            return;
            case 370:
            this.SleepTimerSecCustom = ((System.Windows.Controls.ComboBox)(target));
            this.SleepTimerSecCustom.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SleepTimerCustom_SelectionChanged);
            return;
            case 371:
            this.SleepTimerMinCustom = ((System.Windows.Controls.ComboBox)(target));
            this.SleepTimerMinCustom.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SleepTimerCustom_SelectionChanged);
            return;
            case 372:
            this.SleepTimerHourCustom = ((System.Windows.Controls.ComboBox)(target));
            this.SleepTimerHourCustom.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.SleepTimerCustom_SelectionChanged);
            return;
            case 373:
            this.grid_color = ((System.Windows.Controls.Grid)(target));
            return;
            case 374:
            this.grid_color_text = ((System.Windows.Controls.Grid)(target));
            return;
            case 375:
            this.canvas_color__picker_text = ((System.Windows.Controls.Canvas)(target));
            return;
            case 376:
            this.txt_color_red = ((System.Windows.Controls.ComboBox)(target));
            this.txt_color_red.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.txt_color_selectionChanged);
            this.txt_color_red.KeyDown += new System.Windows.Input.KeyEventHandler(this.txt_color_EnterKeyDown);
            this.txt_color_red.GotKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(this.txt_color_GotKeyboardFocus);
            return;
            case 377:
            this.txt_color_green = ((System.Windows.Controls.ComboBox)(target));
            this.txt_color_green.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.txt_color_selectionChanged);
            this.txt_color_green.KeyDown += new System.Windows.Input.KeyEventHandler(this.txt_color_EnterKeyDown);
            this.txt_color_green.GotKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(this.txt_color_GotKeyboardFocus);
            return;
            case 378:
            this.txt_color_blue = ((System.Windows.Controls.ComboBox)(target));
            this.txt_color_blue.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.txt_color_selectionChanged);
            this.txt_color_blue.KeyDown += new System.Windows.Input.KeyEventHandler(this.txt_color_EnterKeyDown);
            this.txt_color_blue.GotKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(this.txt_color_GotKeyboardFocus);
            return;
            case 379:
            this.T_Read = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 380:
            this.T_Green = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 381:
            this.T_Blue = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 382:
            this.grid_color_picker = ((System.Windows.Controls.Grid)(target));
            return;
            case 383:
            this.Image_Page_LEDdevice_Color_Picker_ic_color_picker_png = ((System.Windows.Controls.Image)(target));
            return;
            case 384:
            this.image_color_picker = ((System.Windows.Controls.Image)(target));
            return;
            case 385:
            this.BTN_color_picker = ((System.Windows.Controls.Button)(target));
            this.BTN_color_picker.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseMove);
            this.BTN_color_picker.Click += new System.Windows.RoutedEventHandler(this.BTN_color_picker_Click);
            this.BTN_color_picker.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 386:
            this.grud_10_color_picker = ((System.Windows.Controls.Grid)(target));
            return;
            case 387:
            this.BTN_color_plate_red = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_red.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_red.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_red_MouseMove);
            this.BTN_color_plate_red.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 388:
            this.BTN_color_plate_orange = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_orange.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_orange.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_orange_MouseMove);
            this.BTN_color_plate_orange.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 389:
            this.BTN_color_plate_yellow = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_yellow.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_yellow.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_yellow_MouseMove);
            this.BTN_color_plate_yellow.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 390:
            this.BTN_color_plate_green = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_green.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_green.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_green_MouseMove);
            this.BTN_color_plate_green.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 391:
            this.BTN_color_plate_sky_blue = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_sky_blue.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_sky_blue.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_sky_blue_MouseMove);
            this.BTN_color_plate_sky_blue.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 392:
            this.BTN_color_plate_bule = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_bule.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_bule.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_bule_MouseMove);
            this.BTN_color_plate_bule.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 393:
            this.BTN_color_plate_purple = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_purple.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_purple.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_purple_MouseMove);
            this.BTN_color_plate_purple.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 394:
            this.BTN_color_plate_pink = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_pink.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_pink.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_pink_MouseMove);
            this.BTN_color_plate_pink.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 395:
            this.BTN_color_plate_white = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_white.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_white.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_white_MouseMove);
            this.BTN_color_plate_white.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 396:
            this.BTN_color_plate_black = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_black.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_black.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_black_MouseMove);
            this.BTN_color_plate_black.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 397:
            this.R_color_plate_layer = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 398:
            this.grid_color_picker_Whole = ((System.Windows.Controls.Grid)(target));
            return;
            case 399:
            this.Image_Page_LEDdevice_Color_Picker_ic_color_picker_png_Copy = ((System.Windows.Controls.Image)(target));
            return;
            case 400:
            this.image_color_picker_whole = ((System.Windows.Controls.Image)(target));
            return;
            case 401:
            this.BTN_color_picker_whole = ((System.Windows.Controls.Button)(target));
            this.BTN_color_picker_whole.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_whole_MouseMove);
            this.BTN_color_picker_whole.Click += new System.Windows.RoutedEventHandler(this.BTN_color_picker_Click);
            this.BTN_color_picker_whole.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 402:
            this.grud_9_color_picker = ((System.Windows.Controls.Grid)(target));
            return;
            case 403:
            this.grid_color_picker_Copy = ((System.Windows.Controls.Grid)(target));
            return;
            case 404:
            this.Image_Page_LEDdevice_Color_Picker_ic_color_picker_png1 = ((System.Windows.Controls.Image)(target));
            return;
            case 405:
            this.image_color_picker1 = ((System.Windows.Controls.Image)(target));
            return;
            case 406:
            this.BTN_color_picker1 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_picker1.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseMove);
            this.BTN_color_picker1.Click += new System.Windows.RoutedEventHandler(this.BTN_color_picker_Click);
            this.BTN_color_picker1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 407:
            this.R_color_plate_layer_9 = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 408:
            this.BTN_color_plate_red1 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_red1.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_red1.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_red_MouseMove);
            this.BTN_color_plate_red1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 409:
            this.BTN_color_plate_orange1 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_orange1.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_orange1.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_orange_MouseMove);
            this.BTN_color_plate_orange1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 410:
            this.BTN_color_plate_yellow1 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_yellow1.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_yellow1.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_yellow_MouseMove);
            this.BTN_color_plate_yellow1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 411:
            this.BTN_color_plate_green1 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_green1.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_green1.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_green_MouseMove);
            this.BTN_color_plate_green1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 412:
            this.BTN_color_plate_sky_blue1 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_sky_blue1.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_sky_blue1.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_sky_blue1_MouseMove);
            this.BTN_color_plate_sky_blue1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 413:
            this.BTN_color_plate_bule1 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_bule1.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_bule1.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_bule1_MouseMove);
            this.BTN_color_plate_bule1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 414:
            this.BTN_color_plate_purple1 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_purple1.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_purple1.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_purple1_MouseMove);
            this.BTN_color_plate_purple1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 415:
            this.BTN_color_plate_pink1 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_pink1.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_pink1.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_pink1_MouseMove);
            this.BTN_color_plate_pink1.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 416:
            this.BTN_color_plate_9 = ((System.Windows.Controls.Button)(target));
            this.BTN_color_plate_9.Click += new System.Windows.RoutedEventHandler(this.BTN_color_plate_red_Click);
            this.BTN_color_plate_9.MouseMove += new System.Windows.Input.MouseEventHandler(this.BTN_color_plate_9_MouseMove);
            this.BTN_color_plate_9.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BTN_color_picker_MouseLeave);
            return;
            case 417:
            this.GridLogo = ((System.Windows.Controls.Grid)(target));
            return;
            case 418:
            this.ShowLogoColor = ((System.Windows.Shapes.Path)(target));
            return;
            case 419:
            this.LogoImage = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 420:
            this.GridLightBar = ((System.Windows.Controls.Grid)(target));
            return;
            case 421:
            this.LightBarImage = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 422:
            this.ShowLightBar = ((System.Windows.Shapes.Rectangle)(target));
            return;
            case 423:
            this.ChkKBSelectBootEffect = ((System.Windows.Controls.CheckBox)(target));
            this.ChkKBSelectBootEffect.Click += new System.Windows.RoutedEventHandler(this.ChkKBSelectBootEffect_Click);
            return;
            }
            this._contentLoaded = true;
        }
    }
}
