using System;
namespace WeldeNor
{
    /// <summary>-CHuddleDeviceProps.cs-</summary>
    /// <summary>This file is a sub-file to CHuddleDeviceProps.cs.</summary>
    /// <summary>It deals strictly with Equals type methods.</summary>
    public partial class CHuddleDeviceProps
    {
        /// <summary>
        /// Check if the AuxReceive array is equal to another CAuxReceive array.
        /// </summary>
        /// <param name="other">CAuxReceive array to check against.</param>
        /// <returns>True if lengths and all items match.</returns>
        public Boolean AuxReceiveEquals(CAuxReceive[] other)
        {
            // Starts true so that two empty arrays compare equal. The loop never runs for them,
            // and this value is returned unchanged.
            Boolean isEqual = true;

            // A null argument counts as unequal rather than throwing. Checking length first keeps
            // both indexers in range inside the loop.
            if ((null == other) || (this.AuxReceive.Length != other.Length)) //make sure other is not null and lengths are the same.
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++) //iterate over other length.
            {
                // Compares element by element on this side. A null element in this array throws
                // here; a null in other is passed to the element's Equals.
                isEqual = this.AuxReceive[i].Equals(other[i]);

                // Stops at the first mismatch, so isEqual carries false out of the loop.
                if (false == isEqual)
                {
                    break;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Check if AuxTransmit is equal to another CAuxTransmit.
        /// </summary>
        /// <param name="other">CAuxTransmit to check against.</param>
        /// <returns>True if the values match.</returns>
        public Boolean AuxTransmitEquals(CAuxTransmit other)
        {
            // Delegates to the single object's Equals, so the result for a null argument is
            // decided by CAuxTransmit.
            return this.AuxTransmit.Equals(other);
        }

        /// <summary>
        /// Check if the HuddleMicrophone array is equal to another CHuddleMicrophone array.
        /// </summary>
        /// <param name="other">CHuddleMicrophone array to check against.</param>
        /// <returns>True if lengths and all items match.</returns>
        public Boolean HuddleMicrophoneEquals(CHuddleMicrophone[] other)
        {
            // Same rule as AuxReceiveEquals: null or a different length is unequal, and empty
            // arrays are equal.
            Boolean isEqual = true;

            // The length is fixed at three by this class, so a shorter or longer array is never
            // equal.
            if ((null == other) || (this.HuddleMicrophone.Length != other.Length)) //make sure other is not null and lengths are the same.
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++) //iterate over other length.
            {
                isEqual = this.HuddleMicrophone[i].Equals(other[i]);

                if (false == isEqual)
                {
                    break;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Check if the HuddleOutput array is equal to another CHuddleOutput array.
        /// </summary>
        /// <param name="other">CHuddleOutput array to check against.</param>
        /// <returns>True if lengths and all items match.</returns>
        public Boolean HuddleOutputEquals(CHuddleOutput[] other)
        {
            Boolean isEqual = true;

            if ((null == other) || (this.HuddleOutput.Length != other.Length)) //make sure other is not null and lengths are the same.
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++) //iterate over other length.
            {
                isEqual = this.HuddleOutput[i].Equals(other[i]);

                if (false == isEqual)
                {
                    break;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Check if HuddleLineInput is equal to another CHuddleLineInput.
        /// </summary>
        /// <param name="other">CHuddleLineInput to check against.</param>
        /// <returns>True if the values match.</returns>
        public Boolean HuddleLineInputEquals(CHuddleLineInput other)
        {
            // Delegates to CHuddleLineInput.Equals. A null argument is handled there.
            return this.HuddleLineInput.Equals(other);
        }

        /// <summary>
        /// Check if the HuddleSpeakerOutput array is equal to another CHuddleSpeakerOutput array.
        /// </summary>
        /// <param name="other">CHuddleSpeakerOutput array to check against.</param>
        /// <returns>True if lengths and all items match.</returns>
        public Boolean HuddleSpeakerOutputEquals(CHuddleSpeakerOutput[] other)
        {
            Boolean isEqual = true;

            if ((null == other) || (this.HuddleSpeakerOutput.Length != other.Length)) //make sure other is not null and lengths are the same.
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++) //iterate over other length.
            {
                isEqual = this.HuddleSpeakerOutput[i].Equals(other[i]);

                if (false == isEqual)
                {
                    break;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Check if the HuddleProcBlock array is equal to another CHuddleProcBlock array.
        /// </summary>
        /// <param name="other">CHuddleProcBlock array to check against.</param>
        /// <returns>True if lengths and all items match.</returns>
        public Boolean HuddleProcBlockEquals(CHuddleProcBlock[] other)
        {
            Boolean isEqual = true;

            if ((null == other) || (this.HuddleProcBlock.Length != other.Length)) //make sure other is not null and lengths are the same.
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++) //iterate over other length.
            {
                isEqual = this.HuddleProcBlock[i].Equals(other[i]);

                if (false == isEqual)
                {
                    break;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Check if the BMACTHDeviceProps array is equal to another CBMACTHDeviceProps array.
        /// </summary>
        /// <param name="other">CBMACTHDeviceProps array to check against.</param>
        /// <returns>True if lengths and all items match.</returns>
        public Boolean BMACTHDevicePropsEquals(CBMACTHDeviceProps[] other)
        {
            // Used by Equals for the variable-length peripheral array. Two empty arrays, as left
            // by the default constructor, compare equal.
            Boolean isEqual = true;

            if ((null == other) || (this.BMACTHDeviceProps.Length != other.Length)) //make sure other is not null and lengths are the same.
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++) //iterate over other length.
            {
                isEqual = this.BMACTHDeviceProps[i].Equals(other[i]);

                if (false == isEqual)
                {
                    break;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// Check if the BluetoothDeviceProps array is equal to another CBluetoothDeviceProps array.
        /// </summary>
        /// <param name="other">CBluetoothDeviceProps array to check against.</param>
        /// <returns>True if lengths and all items match.</returns>
        public Boolean BluetoothDevicePropsEquals(CBluetoothDeviceProps[] other)
        {
            // Same rule as BMACTHDevicePropsEquals, applied to the Bluetooth peripheral array.
            Boolean isEqual = true;

            if ((null == other) || (this.BluetoothDeviceProps.Length != other.Length)) //make sure other is not null and lengths are the same.
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++) //iterate over other length.
            {
                isEqual = this.BluetoothDeviceProps[i].Equals(other[i]);

                if (false == isEqual)
                {
                    break;
                }
            }

            return isEqual;
        }
    }
} // END namespace WeldeNor
