/*
 * Maps numeric property codes to this config's Name, IsActive and NextOrphanID, for reading
 * through a stack location and for writing through a general, room or stack location. Each method
 * first resolves an object from the location id and gives null or false if nothing is found. If
 * that object is a CConfig, codes 0x0000, 0x00FF and 0x021D are handled on this instance, and any
 * other code goes to the base class. If the object is of another type, the same call is forwarded
 * to it. Clone builds a new CConfig from this one through its copy constructor.
 */
using System;

namespace WeldeNor
{
    /// <summary>
    /// This is the config class
    /// </summary>
    /// <inheritdoc/>
    public partial class CConfig : CBaseObject
    {
        /// <summary>
        /// This function is used to retrieve the value of properties from the deep stack
        /// </summary>
        /// <param name="stacklocationid">The location id of the object in the stack</param>
        /// <param name="propertyid">The config class property id</param>
        /// <returns>The value of the requested property</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            // Stays null, the default for object, when no object exists at the stack location, so
            // callers get null rather than an exception.
            object value = default;
            // Because target is dynamic, the forwarding call below binds at runtime to the override
            // of whatever object was found.
            dynamic target = GetStackObject(stacklocationid);
            if (target != null)
            {
                // The three codes below are read from this instance's properties, not from
                // target's.
                if (target is CConfig)
                {
                    // Unlisted property codes fall through to the base class, as in the setters.
                    switch (propertyid)
                    {
                        case 0x0000:
                            {
                                value = Name;
                                break;
                            }

                        case 0x00FF:
                            {
                                value = IsActive;
                                break;
                            }

                        case 0x021D:
                            {
                                value = NextOrphanID;
                                break;
                            }

                        default:
                            {
                                value = base.GetStackValue(stacklocationid, propertyid);
                                break;
                            }
                    }
                }
                else
                {
                    value = target.GetStackValue(stacklocationid, propertyid);
                }
            }

            return value;
        }

        /// <inheritdoc/>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // Only a completed assignment, or true from the base or forwarded call, turns this to
            // true; a location with no object leaves it false.
            bool is_success = false;
            dynamic target = GetObject(locationid);
            if (target != null)
            {
                if (target is CConfig)
                {
                    switch (propertyid)
                    {
                        case 0x0000:
                            {
                                // Every conversion uses a fixed en-US culture, so parsing does not
                                // depend on the machine's regional settings.
                                Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                                is_success = true;
                                break;
                            }

                        case 0x00FF:
                            {
                                // Convert.ToBoolean accepts "true" or "false" in any letter case
                                // and treats a nonzero number as true. Any other string throws
                                // FormatException, which propagates and leaves the property
                                // unchanged.
                                IsActive = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                                is_success = true;
                                break;
                            }

                        case 0x021D:
                            {
                                // Convert.ToUInt32 turns "42" into 42, but "-1" throws
                                // OverflowException and "abc" throws FormatException. In both
                                // failing cases the exception leaves this method before is_success
                                // is set.
                                NextOrphanID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                                is_success = true;
                                break;
                            }

                        default:
                            {
                                // The base class decides whether it recognises the code, and its
                                // result becomes this method's result.
                                is_success = base.SetValue(locationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    // The located object handles the write with its own codes, and its return
                    // value is passed back unchanged.
                    is_success = target.SetValue(locationid, propertyid, value);
                }
            }

            return is_success;
        }


        /// <inheritdoc/>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool is_success = false;
            // The object is found by room location, but codes, conversions and fallbacks match
            // SetValue exactly, so a change to one case list needs the same change in all three
            // setters.
            dynamic target = GetRoomObject(roomlocationid);
            if (target != null)
            {
                if (target is CConfig)
                {
                    switch (propertyid)
                    {
                        case 0x0000:
                            {
                                Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                                is_success = true;
                                break;
                            }

                        case 0x00FF:
                            {
                                IsActive = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                                is_success = true;
                                break;
                            }

                        case 0x021D:
                            {
                                NextOrphanID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                                is_success = true;
                                break;
                            }

                        default:
                            {
                                // Unknown codes go to the room variant of the base setter, keeping
                                // room writes separate from general and stack writes.
                                is_success = base.SetRoomValue(roomlocationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    is_success = target.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return is_success;
        }

        /// <inheritdoc/>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool is_success = false;
            // This uses the same stack lookup as GetStackValue, so for a CConfig target a value
            // written here under 0x0000, 0x00FF or 0x021D can be read back with the same code and
            // location.
            dynamic target = GetStackObject(stacklocationid);
            if (target != null)
            {
                if (target is CConfig)
                {
                    switch (propertyid)
                    {
                        case 0x0000:
                            {
                                Name = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
                                is_success = true;
                                break;
                            }

                        case 0x00FF:
                            {
                                IsActive = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                                is_success = true;
                                break;
                            }

                        case 0x021D:
                            {
                                NextOrphanID = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                                is_success = true;
                                break;
                            }

                        default:
                            {
                                // Falls back to the base stack setter for codes this class does
                                // not list, mirroring the default branch of GetStackValue.
                                is_success = base.SetStackValue(stacklocationid, propertyid, value);
                                break;
                            }
                    }
                }
                else
                {
                    // Forwarded calls keep the original stack location and code, so the located
                    // object sees the request exactly as this method received it.
                    is_success = target.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return is_success;
        }



        /// <summary>
        /// Clones this object to another object
        /// </summary>
        /// <returns>The clone of this object</returns>
        public override CBaseObject Clone()
        {
            // Returned as CBaseObject, so callers that need CConfig members must cast the result
            // back.
            return new CConfig(this);
        }
    }
}
