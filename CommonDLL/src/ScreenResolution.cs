/*
 * Holds layout sizes for the main-screen time panel, the action button panel and the
 * time-selection panel, plus an orientation flag. They are mutable statics, so any code can
 * overwrite them, and every later reader sees the new values.
 */
using System;
using System.Drawing;

namespace CommonDLL
{
    public class ScreenResolution
    {
        

        /// <summary>
        /// A panel 160 high with rows 20 high fits 8 rows.
        /// </summary>
        public static Rectangle MS_Time_Panel = new Rectangle(0, 0, 220, 160);
        public static int MS_TP_RowHeight = 20;
        public static int MS_TP_TimeScreen_Width = 30;
        public static int MS_TP_TimeLable_Width = 44;
        public static int MS_TP_ControlGap_Horizonatal = 0;
        

        //Set size parameters for the Action Panel(All the buttons)
        public static Rectangle MS_Action_Panel = new Rectangle(0, 0, 0, 0);
        public static int MS_AP_Button_Left_Padding = 10;
        public static int MS_AP_Button_top = 40;
        public static int MS_AP_Button_left = 40;
        public static int MS_AP_Button_Width = 40;
        public static int MS_AP_Button_Height = 35;

        public static bool bPortrait = false;
        public static int cmdMainScreenTimeViewHeight = 0;

        //Set size parameters for the Time Selection Panel
        public static Rectangle TS_Time_Panel = new Rectangle(0, 0, 220, 160);
       
        /// <summary>
        /// Rectangle is a struct, so this time-selection panel is a separate copy; changing
        /// MS_Time_Panel leaves it unchanged.
        /// </summary>
        public static int TS_TP_RowHeight = 20;
        

        public static int TS_TP_TimeLable_Width = 44;
        

        
    }

    
}
