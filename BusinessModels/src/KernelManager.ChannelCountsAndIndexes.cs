/*
 * Answers capacity and numbering questions for KernelManager when objects are added to a project.
 * GetMaxChannelCount maps a device type and an object kind to how many such channels the device
 * offers. It gets that number by reading an array length on a device-properties object built with
 * no arguments, or by returning a literal 0 or 1, and it logs an error when the pair has no
 * mapping. The three GetNextIndex methods each count upward from 0 to the lowest index not yet
 * used in one collection: the crosspoints of a config, the property entries of one device type, or
 * the dividers of one physical room. The device and divider lookups dereference
 * _CurrentProject.Kernel, so that field and its Kernel must be set before they are called.
 */
using System;
using System.Linq;
using WeldeNor;
using C1Logger;
using Common;
using Constants = WeldeNor.Constants;


namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
        #region - Int32 GetMaxChannelCount(...) -

        /// <summary>
        /// Returns the number of channelType objects a devType device can hold. An explicit 0 from
        /// a case means the device lacks that kind, and no log entry is written. A pair that falls
        /// out of the outer switch is logged as an error and also returns 0, so a caller cannot
        /// tell the two apart from the return value. Most counts are the length of an array on a
        /// properties object built fresh on each call, so changing an array size in that class's
        /// constructor changes the limit reported here.
        /// </summary>
        private int GetMaxChannelCount(Constants.EDevice devType, Constants.EObject channelType)
        {
            switch (channelType)
            {
                // The first five object kinds never look at devType: every device, including ones
                // missing from the later lists, gets the length of the matching CCP2DeviceProps
                // array.
                case Constants.EObject.EOT_FADER:
                    CCP2DeviceProps Cp2DevProps_Fader = new CCP2DeviceProps();
                    return Cp2DevProps_Fader.Faders.Length;
                   
                case Constants.EObject.EOT_GPIO_PIN:
                    CCP2DeviceProps Cp2DevProps_Gpio = new CCP2DeviceProps();
                    return Cp2DevProps_Gpio.GPIOPin.Length;
                    
                case Constants.EObject.EOT_PROCBLOCK:
                    CCP2DeviceProps Cp2DevProps_Proc = new CCP2DeviceProps();
                    return Cp2DevProps_Proc.ProcBlocks.Length;
                    
                case Constants.EObject.EOT_USB_RX_CHANNEL:
                    CCP2DeviceProps Cp2DevProps_UsbRx = new CCP2DeviceProps();
                    return Cp2DevProps_UsbRx.UsbReceives.Length;
                    
                case Constants.EObject.EOT_USB_TX_CHANNEL:
                    CCP2DeviceProps Cp2DevProps_UsbTx = new CCP2DeviceProps();
                    return Cp2DevProps_UsbTx.UsbTransmits.Length;
                    
                // Only the models whose enum name ends in D have Dante capture channels, and all
                // of them read the count from CTimp48VTDDeviceProps. So every D model reports the
                // same number, whichever D variant was passed.
                case Constants.EObject.EOT_CHANNEL_CAPTURE:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP012:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP48VT:
                            return 0;

                        // Example: ED_TIMP128SRD lands here and returns
                        // CTimp48VTDDeviceProps.DanteProps.DanteInputs.Length, not a count taken
                        // from a 128SRD class.
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VTD:
                            CTimp48VTDDeviceProps timpDevProps_Capture = new CTimp48VTDDeviceProps();
                            return timpDevProps_Capture.DanteProps.DanteInputs.Length;                    
                    }
                    // Reached only when devType is in neither list above, for example
                    // ED_HUDDLE_CHAIN or ED_KANAB. Control then goes to the error log at the end
                    // of the method instead of returning a silent 0.
                    break;

                // Mirrors the capture case but reads DanteOutputs. The two device lists must be
                // kept identical so the input and output counts stay paired.
                case Constants.EObject.EOT_CHANNEL_PLAYBACK:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP012:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP48VT:
                            return 0;

                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VTD:
                            CTimp48VTDDeviceProps timpDevProps_Playback = new CTimp48VTDDeviceProps();
                            return timpDevProps_Playback.DanteProps.DanteOutputs.Length;
                    }
                    break;

                // ED_TIMP012 has no microphone inputs. The 128 and 120 families take their count
                // from CTimp128DDeviceProps.Microphones, and the 48 family takes it from
                // CTimp48TDeviceProps.Microphones.
                case Constants.EObject.EOT_TIMP_AUD_IN:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP012:
                            return 0;

                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                            CTimp128DDeviceProps timpDevProps_TimpAudIn = new CTimp128DDeviceProps();
                            return timpDevProps_TimpAudIn.Microphones.Length;
                            
                        // Example: ED_TIMP48VTD is counted from CTimp48TDeviceProps, not from a
                        // VTD-specific class, so all four 48 models report one shared microphone
                        // count.
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:
                            CTimp48TDeviceProps timpDevProps_TimpAudInV = new CTimp48TDeviceProps();
                            return timpDevProps_TimpAudInV.Microphones.Length;                            
                    }
                    break;

                // ED_TIMP120 has no matrix outputs, and ED_TIMP012 uses its own properties class.
                // Every other listed model, including all the 128 variants, reads Outputs from
                // CTimp48TDeviceProps.
                case Constants.EObject.EOT_TIMP_MATRIX_OUT_CHANNEL:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP120:
                            return 0;
                        
                        case Constants.EDevice.ED_TIMP012:
                            CTimp012DeviceProps timpDevProps_TimpMatOut_Kanab = new CTimp012DeviceProps();
                            return timpDevProps_TimpMatOut_Kanab.Outputs.Length;

                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:
                            CTimp48TDeviceProps timpDevProps_TimpMatOut = new CTimp48TDeviceProps();
                            return timpDevProps_TimpMatOut.Outputs.Length;
                     }
                    break;

                // Only the four 48 models expose speaker outputs, counted from
                // CTimp48TDeviceProps.SpeakerOutputs. Every other listed model returns 0 without
                // logging.
                case Constants.EObject.EOT_TIMP_SPKR_OUT_CHANNEL:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP012:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                            return 0;

                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:
                            CTimp48TDeviceProps timpDevProps_TimpSpkrOut = new CTimp48TDeviceProps();
                            return timpDevProps_TimpSpkrOut.SpeakerOutputs.Length;
                    }
                    break;

                // Standard microphones exist only on ED_TIMP128SR and ED_TIMP128SRD, and both are
                // counted from CTimp128SRDDeviceProps. All other listed models return 0.
                case Constants.EObject.EOT_SIMPLE_MIC:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                            CTimp128SRDDeviceProps timpDevProps_SimpMic = new CTimp128SRDDeviceProps();
                            return timpDevProps_SimpMic.StandardMicrophones.Length;

                        case Constants.EDevice.ED_TIMP128T:                            
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP012:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:                      
                            return 0;

                    }
                    // Only device types missing from both lists above get here, and they are
                    // logged as errors below.
                    break;

                // Telco receive is a literal count rather than an array length. Models whose enum
                // name contains T have exactly one, and every other listed model has none.
                case Constants.EObject.EOT_TELCO_RX:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP012:
                            return 0;

                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:
                            return 1;
                    }
                    break;

                // Uses the same device split as EOT_TELCO_RX, so a model that gains a telco
                // receive should also be added here to keep transmit and receive paired.
                case Constants.EObject.EOT_TELCO_TX:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP012:
                            return 0;

                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:
                            return 1;
                    }
                    break;

                // Every listed model except ED_TIMP120 reads VirtualReferences from
                // CTimp48TDeviceProps, ED_TIMP012 included. So this count does not vary by model.
                case Constants.EObject.EOT_VIRT_REFS:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP120:
                            return 0;

                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP012:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:
                            CTimp48TDeviceProps timpDevProps_VirtRefs = new CTimp48TDeviceProps();
                            return timpDevProps_VirtRefs.VirtualReferences.Length;
                    }
                    break;

                // VoIP phones exist only on models whose enum name contains V, counted from
                // CTimp48VDeviceProps.VoipProps. The receive and transmit cases below use the same
                // device lists, so a model added to one needs adding to all three.
                case Constants.EObject.EOT_VOIP:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP012:
                            return 0;

                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:
                            CTimp48VDeviceProps timpDevProps_VoIP = new CTimp48VDeviceProps();
                            return timpDevProps_VoIP.VoipProps.VoipPhones.Length;
                    }
                    break;

                // VoIP receive channels come from the same CTimp48VDeviceProps.VoipProps as the
                // phone count, here VoipReceives.
                case Constants.EObject.EOT_VOIP_RX:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP012:
                            return 0;

                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:
                            CTimp48VDeviceProps timpDevProps_VoipRx = new CTimp48VDeviceProps();
                            return timpDevProps_VoipRx.VoipProps.VoipReceives.Length;
                    }
                    break;

                // VoIP transmit channels use the same split, reading VoipTransmits.
                case Constants.EObject.EOT_VOIP_TX:
                    switch (devType)
                    {
                        case Constants.EDevice.ED_TIMP128T:
                        case Constants.EDevice.ED_TIMP128:
                        case Constants.EDevice.ED_TIMP128D:
                        case Constants.EDevice.ED_TIMP128TD:
                        case Constants.EDevice.ED_TIMP120:
                        case Constants.EDevice.ED_TIMP48T:
                        case Constants.EDevice.ED_TIMP128SR:
                        case Constants.EDevice.ED_TIMP128SRD:
                        case Constants.EDevice.ED_TIMP012:
                            return 0;

                        case Constants.EDevice.ED_TIMP128V:
                        case Constants.EDevice.ED_TIMP128VD:
                        case Constants.EDevice.ED_TIMP48V:
                        case Constants.EDevice.ED_TIMP128VT:
                        case Constants.EDevice.ED_TIMP128VTD:
                        case Constants.EDevice.ED_TIMP48VT:
                        case Constants.EDevice.ED_TIMP48VTD:
                            CTimp48VDeviceProps timpDevProps_VoipTx = new CTimp48VDeviceProps();
                            return timpDevProps_VoipTx.VoipProps.VoipTransmits.Length;
                    }
                    break;
            }

            // Reached when an inner switch did not match the device, or when channelType has no
            // case at all. The pair is logged so the unmapped combination can be traced, and 0
            // keeps callers from creating any objects of that kind.
            _Logger.LogIt(ELogLevels.ELL_ERROR, $"Could not find a match for {devType} and {channelType}");
            return 0;
        }

        #endregion


        #region - UInt32 GetNextIndexForCrosspoint(...) -

        /// <summary>
        /// Returns the smallest crosspoint ObjectIndex that is not taken in config, so gaps left by
        /// removed crosspoints are reused before new numbers are issued. Each step rescans the
        /// whole list, so the cost grows with the square of the crosspoint count. config and its
        /// Crosspoints must be non-null, because Any throws on a null source.
        /// </summary>
        private static uint GetNextIndexForCrosspoint(CConfig config)
        {
            uint index = 0;

            // Example: existing indexes 0, 1 and 3 stop the loop at 2. An empty list returns 0,
            // and indexes 0, 1 and 2 return 3. Duplicate indexes do not change the result.
            while (config.Crosspoints.Any(x => x.ObjectIndex == index))
            {
                index++;
            }

            return index;
        }

        #endregion


        #region - UInt32 GetNextIndexForDevice(...) -

        /// <summary>
        /// Returns the lowest ObjectID not used in the properties list that belongs to type in the
        /// current project's kernel. IDs are only unique within one device type, because each case
        /// searches only its own list.
        /// </summary>
        private uint GetNextIndexForDevice(Constants.EDevice type)
        {
            uint index = 0;

            // Each case scans a separate collection, so an ED_TIMP128 and an ED_TIMP128D can both
            // get 0. Example: Timp48TDeviceProps holding IDs 0 and 2 gives 1 for ED_TIMP48T.
            switch (type)
            {
                // Huddle chains and Kanab devices have their own property lists and are numbered
                // independently of the TIMP models.
                case Constants.EDevice.ED_HUDDLE_CHAIN:
                    while (_CurrentProject.Kernel.DeviceProperties.HuddleDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;

                case Constants.EDevice.ED_KANAB:
                    while (_CurrentProject.Kernel.DeviceProperties.KanabDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;

                // Like every case below, this one stops at the first gap, so an ID freed by
                // deleting a device is handed out again before higher IDs.
                case Constants.EDevice.ED_TIMP012:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp012DeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP120:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp120DeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128DeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128D:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128DDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128SR:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128SRDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128SRD:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128SRDDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128T:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128TDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128TD:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128TDDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128V:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128VDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128VD:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128VDDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128VT:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128VTDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP128VTD:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp128VTDDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP48T:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp48TDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP48V:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp48VDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                case Constants.EDevice.ED_TIMP48VT:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp48VTDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
                    
                // ED_TIMP48VTD is the last type with a list here. Other device types have no case
                // and skip scanning.
                case Constants.EDevice.ED_TIMP48VTD:
                    while (_CurrentProject.Kernel.DeviceProperties.Timp48VTDDeviceProps.Any(x => x.ObjectID == index))
                    {
                        index++;
                    }
                    break;
            }

            // For a device type with no case, index is still 0, so the caller gets 0 whether or
            // not a device of that type already uses it.
            return index;
        }

        #endregion


        #region - UInt32 GetNextIndexForDivider(...) -

        /// <summary>
        /// Returns the lowest divider ObjectIndex not used in the physical room whose ObjectIndex
        /// is roomindex. Divider indexes are unique only within one room.
        /// </summary>
        private uint GetNextIndexForDivider(uint roomindex)
        {
            uint index = 0;

            // If more than one room shares roomindex, only the first match is searched.
            CPhysicalRoom foundroom = _CurrentProject.Kernel.PhysicalRooms.FirstOrDefault(x => x.ObjectIndex == roomindex);
            // When no room matches, 0 is returned without logging, which is the same value as a
            // room with no dividers yet.
            if (foundroom != null)
            {
                // Example: a room with dividers 1 and 2 returns 0, because 0 is free, and dividers
                // 0 and 1 give 2.
                while (foundroom.Dividers.Any(x => x.ObjectIndex == index))
                {
                    index++;
                }
            }

            return index;
        }

        #endregion
    }
}
