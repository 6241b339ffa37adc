using System;
using System.Linq;


namespace VelleTra
{
    /// <summary>
    /// Each two-letter command code is packed into a short: the first character sits in the high
    /// byte and the second in the low byte. For example, 'S' &lt;&lt; 8 | 'T' gives 0x5354. ACK,
    /// NAK and None are single byte values, so they cannot collide with any packed pair.
    /// </summary>
    public enum SyvezaCommand : short
	{
        None = 0,
		ACK = 6,
		NAK = 21,

		/// <summary>
		/// The members are grouped by device area: identification, focus and zoom, video, pan-tilt,
		/// buttons and lamps.
		/// </summary>
		Get_Status = 'S' << 8 | 'T',
		Get_Camera_Model = 'W' << 8 | 'O',
		Get_Protocol_Version = 'P' << 8 | 'V',
		Get_Software_Version = 'C' << 8 | 'V',
		Change_ID = 'S' << 8 | 'I',

		Proportional_control = 'P' << 8 | 'C',
		Focus_Manual = 'F' << 8 | 'M',
		Focus_Auto = 'F' << 8 | 'A',
		Focus_Near = 'F' << 8 | 'N',
		Focus_Far = 'F' << 8 | 'F',
		Focus_Stop = 'F' << 8 | 'S',
		Set_Focus_Speed = 'F' << 8 | 'X',

		Zoom_Wide = 'Z' << 8 | 'W',
		Zoom_Tele = 'Z' << 8 | 'T',
		Zoom_Stop = 'Z' << 8 | 'S',
		Set_Zoom_Speed = 'Z' << 8 | 'X',

		Get_Focus_Position = 'F' << 8 | 'P',
		Get_Zoom_Position = 'Z' << 8 | 'P',

		Video_Module_On = 'M' << 8 | 'O',
		Video_Module_Off = 'M' << 8 | 'F',
        Set_Video_Mode = 'S' << 8 | 'V',
        /// <summary>
        /// Flash_On is "OF" and Flash_Off is "NF". The names pair with these letters as declared.
        /// </summary>
        Flash_On = 'O' << 8 | 'F',
        Flash_Off = 'N' << 8 | 'F',
        //  SD input high defination resolutions 0 - 9
        Long_Line_Drive_SD_0 = 'L' << 8 | 0,
        Long_Line_Drive_SD_1 = 'L' << 8 | 1,
        Long_Line_Drive_SD_2 = 'L' << 8 | 2,
        Long_Line_Drive_SD_3 = 'L' << 8 | 3,
        Long_Line_Drive_SD_4 = 'L' << 8 | 4,
        Long_Line_Drive_SD_5 = 'L' << 8 | 5,
        Long_Line_Drive_SD_6 = 'L' << 8 | 6,
        Long_Line_Drive_SD_7 = 'L' << 8 | 7,
        Long_Line_Drive_SD_8 = 'L' << 8 | 8,
        Long_Line_Drive_SD_9 = 'L' << 8 | 9,
        //  HD input high defination resolutions 0 - 9
        Long_Line_Drive_HD_0 = 'L' << 8 | '0',
        Long_Line_Drive_HD_1 = 'L' << 8 | '1',
        Long_Line_Drive_HD_2 = 'L' << 8 | '2',
        Long_Line_Drive_HD_4 = 'L' << 8 | '4',
        Long_Line_Drive_HD_8 = 'L' << 8 | '8',
        Get_Long_Line_Drive_Status = 'L' << 8 | 'S',


        Take_Photograph = 'P' << 8 | 'T',

        Sony_VISCA = 'V' << 8 | 'S',

        Set_Pan_Speed = 'D' << 8 | 'S', 
		Set_Tilt_Speed = 'T' << 8 | 'A',

        Pan_Left = 'P' << 8 | 'L', 
		Pan_Right = 'P' << 8 | 'R',
		Pan_Stop = 'P' << 8 | 'S',


		Tilt_Up = 'T' << 8 | 'U',
		Tilt_Down = 'T' << 8 | 'D',
		Tilt_Stop = 'T' << 8 | 'S',

		Rotate_Stop = 'R' << 8 | 'S',
		Rotate_AntiClockwise = 'R' << 8 | 'A',
		Rotate_Clockwise = 'R' << 8 | 'C',

		Go_To_Tilt_Position = 'T' << 8 | 'P',
		Go_To_Pan_Position = 'P' << 8 | 'P',

		Set_Axis_Speed_Control = 'Z' << 8 | 'Q',
		Go_To_Location = 'G' << 8 | 'L',

		Go_To_Rotate_Position = 'R' << 8 | 'G',

		Set_Pan_AntiClockwise_Soft_End_Stop = 'A' << 8 | 'W',
		Set_Pan_Clockwise_Soft_End_Stop = 'C' << 8 | 'W',

		Set_Tilt_Up_Soft_End_Stop = 'U' << 8 | 'T',
		Set_Tilt_Down_Soft_End_Stop = 'D' << 8 | 'T',

		Use_Pan_and_Tilt_Endstops = 'E' << 8 | 'S',

		Pan_And_Tilt_Status = 'A' << 8 | 'S',
		Rotator_Status = 'R' << 8 | 'R',
		Set_Baud_Rate = 'B' << 8 | 'R',

		/// <summary>
		/// This has the same value as Set_SerialMode ('C' &lt;&lt; 8 | 'F'). Both names map to
		/// 0x4346, so converting that value back to text yields only one of the two names.
		/// </summary>
		Gonfig_Serial_Mode = 'C' << 8 | 'F',

        // 20	MN 4D 4E　Menu button
        Menu_Button = 'M' << 8 | 'N',
        // 21 SP　5350　Shutter half press
        Shutter_Half_Press = 'S' << 8 | 'P',
        // 22 SR　5352　Shutter half press release
        Shutter_Half_Press_Release = 'S' << 8 | 'R',
        // 23 DP 4450　Display control
        Display_Control = 'D' << 8 | 'P',
        // DF 4446 Display off (OE14-212)
        DisplayOff = 'D' << 8 | 'F',
        // 24 ML 4D4C　Metering light
        Metering_Light = 'M' << 8 | 'L',
        // 25 ER　4552 Erase
        Erase = 'E' << 8 | 'R',
        // 26 PB 5042　Playback (used for image review from SD card within stills mode).
        Playback = 'P' << 8 | 'B',
        // 27 FC 4643　Function
        Function = 'F' << 8 | 'C',
        // 28 AR 4152　Arrow buttons, Note: Joystick functionality on plastics, onboard metal buttons).
        Arrow_Buttons = 'A' << 8 | 'R',
        // 29 UB 5542　USB Download.
        USB_Download = 'U' << 8 | 'B',
        // 2A DU　4455　USB Download speed select
        USB_Download_Speed_Select = 'D' << 8 | 'U',
        // 2B JD 4A44　Jog Dial
        Jog_Dial = 'J' << 8 | 'D',
        // 2C LK 4C4B　Auto exposure lock
        Auto_Exposure_Lock = 'L' << 8 | 'K',

        // 30 SC 5343　Get 14-408 Status (if available)
        Get_14_408_Status = 'S' << 8 | 'C',
        // 31 MD 4D44　Stills mode selection
        Stills_Mode_Selection = 'M' << 8 | 'D',
        // 35 IS 4953　ISO speed selection
        ISO_Speed_Selection = 'I' << 8 | 'S',
        // 36 EX 4558　Exposure compensation selection
        Exposure_Compensation_Selection = 'E' << 8 | 'X',
        // 37 EO 454F　Exposure compensation On
        Exposure_Compensation_On = 'E' << 8 | 'O',
        // 38 EF 4546　Exposure compensation Off
        Exposure_Compensation_Off = 'E' << 8 | 'F',
        // 39 TM 544D　Intervalometer 
        Intervalometer = 'T' << 8 | 'M',

        /// <summary>
        /// ● “ZZ” – Set/Clear Pan And Tilt Offsets.
        /// ● Sets or Clears Pan and Tilt Offsets.
        /// ● Response: Camera – Timer Data (ACK)
        /// </summary>
        SetClear_Pan_And_Tilt_Offsets = 'Z' << 8 | 'Z',
        /// <summary>
        /// ● “IC” - Identify Camera Module S > C
        /// </summary>
        Identify_Camera_Module = 'I' << 8 | 'C',
        /// <summary>
        /// ● “BF” – Set Lamp Status
        /// ● Byte 3 : Bit 3:0(0=207watt , 1=288watt, 2=429, 3=575, 4=863, 5=1150, 6=1726, 7=2300, all others reserved)
        ///                  Bit 7:4 (flash lamp type from CP14-505 8=3x207, 9=4x288)
        ///                  Bit 7:4 (CP15-504 8=2x288, 9=3x288)
        /// ● Byte 4: Lamp Trigger Mask
        /// ●   { B0:L1, B1:L2, B2:L3, B3:L4, B4:L1B, B5:L2B, B6:L3B, B7:L4B }
        /// ● Byte 5 : Two Bytes
        /// ●	Byte [4-5] Bit 2:1 (flash selection operating mode)
        ///   Byte [4-5] Bit 3 (zero pad selection)
        ///   Byte [4-5] Bit 7:4 (angular co-ordinates rounding factor)
        ///  Byte [4-5] Bit 15:12 (selects 3x3 or 4x4 matrix)
        /// ● Camera sends DATA response
        /// </summary>
        Set_Lamp_Status = 'B' << 8 | 'F',
        /// <summary>
        /// ● “SF” – Get Lamp Status
        /// </summary>
        Get_Lamp_Status = 'S' << 8 | 'F',
        /// <summary>
        /// ● “LF” – Configure Lamps
        /// </summary>
        Config_Lamps = 'L' << 8 | 'F',
        /// <summary>
        /// ● “FR” – Strobe Set/Clear Enable
        /// </summary>
        Strobe_Set_Clear_Enq = 'F' << 8 | 'R',
        /// <summary>
        /// ● “SD” – Get Lamp System Data
        /// </summary>
        Get_Lamp_System_Data = 'S' << 8 | 'D',
        /// <summary>
        /// ● “WR” – External PWM Set/Clear Enable  
        /// </summary>
        External_PWM_Set_Clear_Enq = 'W' << 8 | 'R',
        /// <summary>
        /// ● “TR” – Get Set Termination
        /// </summary>
        Get_Set_Termination = 'T' << 8 | 'R',
        /// <summary>
        /// ● “CF” – Set serial mode
        /// </summary>
        Set_SerialMode = 'C' << 8 | 'F',
        /// <summary>
        /// ● “CG” – Get Serial mode
        /// </summary>
        Get_SerialMode = 'C' << 8 | 'G',
        /// <summary>
        /// ● “XR” – External Trigger Set/Clear
        /// </summary>
        External_Trigger_Set_Clear_Enq = 'X' << 8 | 'R',
        /// <summary>
        /// ● “LG” – Get Fitted Lamps
        /// </summary>
        Get_Fitted_Lamps = 'L' << 8 | 'G',
        /// <summary>
        /// ● “DB” – Enables/Disables Calibration Debug Mode
        /// </summary>
        Enable_Calibration_Or_Debug_Mode = 'D' << 8 | 'B',
        /// <summary>
        /// ● “BL” – Enable Run Bootloader
        /// </summary>
        EnableRunBootloader = 'B' << 8 | 'L',
        /// <summary>
        /// ● “ED” – Error Diagnosis
        /// </summary>
        Error_Diagnosis = 'E' << 8 | 'D',
        /// <summary>
        /// ● “ZY”– Utility Command
        /// </summary>
        Utility = 'Z' << 8 | 'Y',
        /// <summary>
        /// ● “IP” – Get/Set IP Address
        /// </summary>
        Get_Set_IP_Address = 'I' << 8 | 'P',
        /// <summary>
        /// ● “MA” – Set Mac Address
        /// </summary>
        Set_Mac_Address = 'M' << 8 | 'A',
        /// <summary>
        /// ● “GM” – Get Mac Address
        /// </summary>
        Get_Mac_Address = 'G' << 8 | 'M',
    }
}
