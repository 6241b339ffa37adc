/*
 * Sends camera control commands and inquiries as VISCA payloads and turns each reply into a bool,
 * int or ExposureMode. Reply fields are read only after SyvezaMessage.TryParse succeeds and the
 * reply command is ACK. Setters either accept any ACK or decode a status nibble from Data[3],
 * while inquiries read Data[4]. On a parse failure or a non-ACK reply, each method returns its
 * default (false, 0 or Full_Auto) instead of throwing. Exceptions from SendSyvezaCommand or
 * GetSyvezaReply propagate everywhere except WbOnePushTrigger. One Push white balance is the only
 * setting that sends two commands in one call.
 */
#region

using System;
using VelleTra;

#endregion

namespace ElteTor.Visca
{
    /// <summary>
    /// Driver that sends camera commands as a Serial payload inside a SYVEZA message to unit 1 at
    /// NetworkId; each call sends one command and reads one reply.
    /// </summary>
    public class SyvezaFullDriverWithVisca : SyvezaFullDriver
    {
        /// <summary>
        /// Overwrites whatever white balance and picture effect lists Features held. Callers pass
        /// list positions as indexes, so the order here must match the case numbers in
        /// SetWhiteBalance (0 Auto to 3 One Push) and SetPictureEffect (0 Normal, 1 B &amp; W, 2
        /// Negative).
        /// </summary>
        public SyvezaFullDriverWithVisca()
        {
            Features.WhiteBalanceModes = new[]
            {
                "Auto",
                "Indoor",
                "Outdoor",
                "One Push"
            };

            Features.PictureEffectSupported = true;
            Features.PictureEffects = new[]
            {
                "Normal",
                "B & W",
                "Negative"
            };
        }

        /// <summary>
        /// Inquiry reply: the result is true only when an ACK carries 0x02 in Data[4]. Any other
        /// byte, an unparsable reply or a non-ACK command gives false, so false cannot tell a
        /// powered-off camera from a missing answer.
        /// </summary>
        public bool GetCamPowerVisca()
        {
            var getPowerState = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_POWER_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;
            var result = false;

            SendSyvezaCommand(getPowerState.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    result = returnMessage.Data[4] == 0x02;

            return result;        
        }

        /// <summary>
        /// Chooses the on or off payload, then decodes the reply status from the upper four bits of
        /// Data[3] instead of accepting any ACK.
        /// </summary>
        public override bool DigitalZoomOn(bool active)
        {
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage;
            byte[] bytes;

            var result = false;

            if (active)
                outMessage.Data = ViscaCommand.CAM_DZOOM_ON;
            else
                outMessage.Data = ViscaCommand.CAM_DZOOM_OFF;

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                {
                    // Shifting drops the low nibble. Data[3] = 0x41 gives 0x04 and true, and 0x61
                    // gives 0x06 and an exception. A nibble of 0x3, 0xD or any unlisted value
                    // leaves result false.
                    var completionStatus = (byte) (inMessage.Data[3] >> 4);
                    switch (completionStatus)
                    {
                        case 0x04:
                            result = true;
                            break;
                        case 0x06:
                            throw new Exception("Could not execute the command in the current mode");
                        case 0x03:
                        case 0x0D:
                            result = false;
                            break;
                    }
                }

            return result;
        }
        
        /// <summary>
        ///     Ask camera for current status of Digital Zoom-MIVAREX3000 only
        /// </summary>
        /// <returns></returns>
        public bool GetDigitalZoomStatusVisca()
        {
            // Decoded like GetCamPowerVisca: Data[4] == 0x02 means digital zoom is on, and every
            // other outcome returns false.
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_DZOOM_MODE_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;

            var result = false;

            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    result = returnMessage.Data[4] == 0x02;

            return result;

        }

        /// <summary>
        ///     Set maximum digital zoom level - MIVAREX3000 Only
        /// </summary>
        /// <param name="limit">Maximum Digital Zoom Level</param>
        /// <returns>true if command was acknowledged, else false.</returns>
        public bool SetDigitalZoomLimit(int limit)
        {
            // Byte 4 of the set-limit payload carries the capped value, so 9 is sent as 5 and 3 as
            // 3. Success needs only an ACK, and Data[3] is not checked.
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_DZOOM_SET_LIMIT);
            SyvezaMessage returnMessage;
            byte[] bytes;
            var result = false;

            //Limit is capped at 5
            message.Data[4] = (byte) (limit > 5 ? 5 : limit);

            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    result = true;

            return result;
        }

        /// <summary>
        /// Ask camera for current limit of Digital Zoom - MIVAREX3000 only
        /// </summary>
        /// <returns>Current limit of Digital Zoom. Return 0 if unsuccessful</returns>
        public int GetDigitalZoomLimit()
        {
            // Data[4] of an ACK is returned as is. Because failure also yields 0, a 0 result does
            // not tell a zero limit from a failed inquiry.
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_DZOOM_LIMIT_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;
            byte result = 0;

            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    result = returnMessage.Data[4];

            return result;
        }



        /// <summary>
        ///     Turns the autofocus on or off.  There is no current way to determin if the focus has hit its limits
        ///     nor detect when a if has completed its focus search.
        /// </summary>
        /// <param name="active">sets auto fucus on or off</param>
        /// <returns>true for acknowledged result, false for not acknowledged</returns>
        public bool AutofocusOnVisca(bool active)
        {
            // Selects the auto or manual focus payload. Reply handling is the same three-way
            // status decode as DigitalZoomOn, including the exception on nibble 0x6.
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage;
            byte[] bytes;

            var result = false;

            if (active)
                outMessage.Data = ViscaCommand.CAM_FOCUS_AUTO;
            else
                outMessage.Data = ViscaCommand.CAM_FOCUS_MANUAL;

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                {
                    var completionStatus = (byte) (inMessage.Data[3] >> 4);
                    switch (completionStatus)
                    {
                        case 0x04:
                            result = true;
                            break;
                        case 0x06:
                            throw new Exception("Could not execute the command in the current mode");
                        case 0x03:
                        case 0x0D:
                            result = false;
                            break;
                    }
                }

            return result;
        }

        /// <summary>
        ///     Inquery the current autonfocus status.
        /// </summary>
        /// <returns>true means autofocus is on, false means it is off</returns>
        protected bool GetAutoFocusStatusVisca()
        {
            // True only for an ACK whose Data[4] is 0x02. Other values, a parse failure or a
            // non-ACK reply all read as autofocus off.
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_FOCUS_MODE_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;

            var result = false;

            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    result = returnMessage.Data[4] == 0x02;

            return result;
        }

        /// <summary>
        ///     Set the white balance mode on the camera.  This is presently only supported
        ///     for the MIVAREX2000 camera.
        /// </summary>
        /// <param name="mode">integer mode corrisponding to the white balance modes in the FeatureList</param>
        /// <returns>true for acknowledged, false for not acknowledged</returns>
        /// <remarks>
        ///     WB_MODE_CLASSIC               "Auto"          = 0x00;
        ///     WB_MODE_INDOOR                "Indoor"        = 0x01;
        ///     WB_MODE_OUTDOOR               "Outdoor"       = 0x02;
        ///     WB_MODE_ONE_PUSH              "One Push"      = 0x03;
        /// </remarks>
        public override bool SetWhiteBalance(int mode)
        {
            // A mode outside 0 to 3 matches no case, so Data keeps what the two-argument
            // SyvezaMessage constructor set, and that message is still sent.
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage;
            byte[] bytes;

            var result = false;
            switch (mode)
            {
                case 0:
                    outMessage.Data = ViscaCommand.CAM_WB_AUTO;
                    break;
                case 1:
                    outMessage.Data = ViscaCommand.CAM_WB_INDOOR;
                    break;
                case 2:
                    outMessage.Data = ViscaCommand.CAM_WB_OUTDOOR;
                    break;
                case 3:
                    outMessage.Data = ViscaCommand.CAM_WB_ONE_PUSH;
                    break;
            }

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            // The One Push trigger goes out only when the first reply is an ACK, and it makes a
            // second send and read. A failed or non-ACK first reply returns false without sending
            // the trigger.
            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                {
                    // Compares array references, so this only matches because Data was assigned
                    // from the same CAM_WB_ONE_PUSH array.
                    // A one-push mode counts as set only once its trigger went out.
                    result = outMessage.Data != ViscaCommand.CAM_WB_ONE_PUSH || WbOnePushTrigger();
                }

            return result;
        }

        /// <summary>
        ///     Get the white balance mode on the camera
        /// </summary>
        /// <returns>integer mode corrisponding to the white balance modes in the FeatureList</returns>
        /// <remarks>
        ///     WB_MODE_CLASSIC               "Auto"          = 0x00;
        ///     WB_MODE_INDOOR                "Indoor"        = 0x01;
        ///     WB_MODE_OUTDOOR               "Outdoor"       = 0x02;
        ///     WB_MODE_ONE_PUSH              "One Push"      = 0x03;
        /// </remarks>
        protected int GetWhiteBalanceIndexVisca()
        {
            // Data[4] is returned unmapped and used directly as the FeatureList index, matching
            // the 0x00 to 0x03 mode bytes listed above. Failure returns 0, the same as Auto.
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_WB_MODE_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;
            var result = 0;


            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    result = returnMessage.Data[4];

            return result;
        }

        /// <summary>
        /// An error in the send or the reply read gives false.
        /// </summary>
        private bool WbOnePushTrigger()
        {
            // The reply is read but never parsed, so any reply that arrives without an exception
            // counts as a successful trigger.
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_WB_ONE_PUSH_TRIGGER);
            try
            {
                SendSyvezaCommand(message.GetMessage());
                GetSyvezaReply();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool ExposureCompOnVisca(bool active)
        {
            // Any ACK returns true. Unlike DigitalZoomOn, Data[3] is not inspected, so no status
            // nibble causes an exception.
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage;
            byte[] bytes;

            var result = false;

            if (active)
                outMessage.Data = ViscaCommand.CAM_EXP_COMP_ON;
            else
                outMessage.Data = ViscaCommand.CAM_EXP_COMP_OFF;

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                    result = true;


            return result;
        }

        public override bool ExposureComp(GenAction action)
        {
            // Increase and Decrease step the compensation, and every other GenAction value falls
            // through to the reset payload. Success needs only an ACK.
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage; 
            byte[] bytes;

            var result = false;

            if (action == GenAction.Increase)
                outMessage.Data = ViscaCommand.CAM_EXP_COMP_UP;
            else if (action == GenAction.Decrease)
                outMessage.Data = ViscaCommand.CAM_EXP_COMP_DOWN;
            else
                outMessage.Data = ViscaCommand.CAM_EXP_COMP_RESET;

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                    result = true;

            return result;
        }

        public bool GetExposureCompOnVisca()
        {
            // Reads as on for Data[4] == 0x02 only. An unparsable or non-ACK reply reads as off.
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_EXP_COMP_MODE_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;

            var result = false;

            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    result = returnMessage.Data[4] == 0x02;

            return result;
        }

        protected bool SetManualExposureModeVisca(ExposureMode mode)
        {
            // Starts from the full-auto payload and overwrites byte 4 with the ExposureMode's
            // numeric value, so each member's number must be the mode byte the camera expects. Any
            // ACK returns true.
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_AE_FULL_AUTO);
            SyvezaMessage inMessage;
            byte[] bytes;
            var result = false;

            outMessage.Data[4] = (byte) mode;
            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                    result = true;

            return result;
        }

        protected ExposureMode GetManualExposureModeVisca()
        {
            // Casts Data[4] straight to ExposureMode, so a byte with no named member yields an
            // unnamed enum value. Failure returns Full_Auto, which a real full-auto reply also
            // returns.
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_AE_MODE_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;
            var result = ExposureMode.Full_Auto;


            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    result = (ExposureMode) returnMessage.Data[4];

            return result;
        }

        /// <summary>
        /// Only status nibble 0x4 in Data[3] returns true. Unlike DigitalZoomOn, nibble 0x6 gives
        /// false instead of throwing. Gain, ShutterSpeed and Brightness follow this same shape with
        /// their own payloads.
        /// </summary>
        public override bool Iris(GenAction action)
        {
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage;
            byte[] bytes;

            var result = false;

            switch (action)
            {
                case GenAction.Increase:
                    outMessage.Data = ViscaCommand.CAM_IRIS_UP;
                    break;
                case GenAction.Decrease:
                    outMessage.Data = ViscaCommand.CAM_IRIS_DOWN;
                    break;
                default:
                    outMessage.Data = ViscaCommand.CAM_IRIS_RESET;
                    break;
            }

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                {
                    var completionStatus = (byte) (inMessage.Data[3] >> 4);
                    if (completionStatus == 0x04)
                        result = true;
                }

            return result;
        }

        /// <summary>
        /// Any action other than Increase or Decrease sends the gain reset payload, and the status
        /// check matches Iris.
        /// </summary>
        public override bool Gain(GenAction action)
        {
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage; 
            byte[] bytes;

            var result = false;

            switch (action)
            {
                case GenAction.Increase:
                    outMessage.Data = ViscaCommand.CAM_GAIN_UP;
                    break;
                case GenAction.Decrease:
                    outMessage.Data = ViscaCommand.CAM_GAIN_DOWN;
                    break;
                default:
                    outMessage.Data = ViscaCommand.CAM_GAIN_RESET;
                    break;
            }

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                {
                    var completionStatus = (byte) (inMessage.Data[3] >> 4);
                    if (completionStatus == 0x04)
                        result = true;
                }

            return result;
        }

        /// <summary>
        /// Actions other than Increase or Decrease reset the shutter speed, and the status decode
        /// matches Iris.
        /// </summary>
        public override bool ShutterSpeed(GenAction action)
        {
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage;
            byte[] bytes;
            var result = false;

            switch (action)
            {
                case GenAction.Increase:
                    outMessage.Data = ViscaCommand.CAM_SHUTTER_UP;
                    break;
                case GenAction.Decrease:
                    outMessage.Data = ViscaCommand.CAM_SHUTTER_DOWN;
                    break;
                default:
                    outMessage.Data = ViscaCommand.CAM_SHUTTER_RESET;
                    break;
            }

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                {
                    var completionStatus = (byte) (inMessage.Data[3] >> 4);
                    if (completionStatus == 0x04)
                        result = true;
                }

            return result;
        }

        /// <summary>
        /// Uses the same up, down and reset mapping and status check as Iris, applied to
        /// brightness.
        /// </summary>
        public override bool Brightness(GenAction action)
        {
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage;
            byte[] bytes;
            
            var result = false;

            switch (action)
            {
                case GenAction.Increase:
                    outMessage.Data = ViscaCommand.CAM_BRIGHT_UP;
                    break;
                case GenAction.Decrease:
                    outMessage.Data = ViscaCommand.CAM_BRIGHT_DOWN;
                    break;
                default:
                    outMessage.Data = ViscaCommand.CAM_BRIGHT_RESET;
                    break;
            }

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                {
                    var completionStatus = (byte) (inMessage.Data[3] >> 4);
                    if (completionStatus == 0x04)
                        result = true;
                }

            return result;
        }

        /// <summary>
        /// Uses the three-way status decode from DigitalZoomOn, including the exception on nibble
        /// 0x6.
        /// </summary>
        public override bool BacklightOn(bool active)
        {
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage;
            byte[] bytes;
            
            var result = false;

            if (active)
                outMessage.Data = ViscaCommand.CAM_BACKLIGHT_ON;
            else
                outMessage.Data = ViscaCommand.CAM_BACKLIGHT_OFF;

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                {
                    var completionStatus = (byte) (inMessage.Data[3] >> 4);
                    switch (completionStatus)
                    {
                        case 0x04:
                            result = true;
                            break;
                        case 0x06:
                            throw new Exception("Could not execute the command in the current mode");
                        case 0x03:
                        case 0x0D:
                            result = false;
                            break;
                    }
                }

            return result;
        }

        /// <summary>
        /// Data[4] == 0x02 means backlight compensation is on. Anything else, or no valid ACK,
        /// gives false.
        /// </summary>
        public bool GetBacklightCompOnVisca()
        {
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_BACKLIGHT_MODE_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;

            var result = false;

            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    result = returnMessage.Data[4] == 0x02;

            return result;
        }

        
        /// <summary>
        /// Indexes follow the constructor's PictureEffects list. An index outside 0 to 2 leaves
        /// Data as constructed, and that message is still sent. The status decode throws on nibble
        /// 0x6, as in DigitalZoomOn.
        /// </summary>
        public override bool SetPictureEffect(int selectedEffect)
        {
            var outMessage = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA);
            SyvezaMessage inMessage;
            byte[] bytes;

            var result = false;
            switch (selectedEffect)
            {
                case 0:
                    outMessage.Data = ViscaCommand.CAM_PICTURE_EFFECT_OFF;
                    break;
                case 1:
                    outMessage.Data = ViscaCommand.CAM_PICTURE_EFFECT_BW;
                    break;
                case 2:
                    outMessage.Data = ViscaCommand.CAM_PICTURE_EFFECT_NEG;
                    break;
            }

            SendSyvezaCommand(outMessage.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out inMessage))
                if (inMessage.Command == SyvezaCommand.ACK)
                {
                    var completionStatus = (byte) (inMessage.Data[3] >> 4);
                    switch (completionStatus)
                    {
                        case 0x04:
                            result = true;
                            break;
                        case 0x06:
                            throw new Exception("Could not execute the command in the current mode");
                        case 0x03:
                        case 0x0D:
                            result = false;
                            break;
                    }
                }

            return result;
        }

        public int GetPictureEffectVisca()
        {
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_PICTURE_EFFECT_MODE_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;
            var result = 0;

            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                    switch (returnMessage.Data[4])
                    {
                        case 0x00:
                            result = 0;
                            break;
                        case 0x02:
                            result = 2;
                            break;
                        case 0x04:
                            result = 1;
                            break;
                    }

            return result;
        }

        protected int ViscaRegisterValueEnquiry(int regNumber)
        {
            // Writes the register number into byte 4 of the inquiry payload. A failed inquiry
            // returns 0, the same as a register holding 0.
            var message = new SyvezaMessage(NetworkId, 1, SyvezaCommand.Sony_VISCA, ViscaCommand.CAM_REGISTER_VALUE_INQ);
            SyvezaMessage returnMessage;
            byte[] bytes;
            var result = 0;

            message.Data[4] = (byte)regNumber;

            SendSyvezaCommand(message.GetMessage());
            bytes = GetSyvezaReply();

            if (SyvezaMessage.TryParse(bytes, out returnMessage))
                if (returnMessage.Command == SyvezaCommand.ACK)
                {
                    var values = new[] {returnMessage.Data[4], returnMessage.Data[5]};
                    // Joins the two reply bytes as high and low nibble, so Data[4] = 0x03 and
                    // Data[5] = 0x0A give 0x3A, which is 58.
                    result = (values[0] << 4 | values[1]);
                }

            return result; 
        }

       
    }
}
