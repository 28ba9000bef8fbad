/*
 * Wraps a microphone or standard microphone as a row the user can include in feedback setup. It
 * keeps the gate's room location and mode as they were at construction so that they can be
 * restored after setup. Included starts false and raises a change when set.
 */
using BusinessModels;
using WeldeNor;
using System;


namespace CommonUI.Models
{
    public class FeedbackIncludedMicrophone : ViewModelSupport.ViewModelBase
    {   
        private Boolean _Included = false;

        public FeedbackIncludedMicrophone(IChannel micChannel) : base()
        {
            MicChannel = micChannel ?? throw new ArgumentNullException(nameof(micChannel));

            CGate gate;

            // Only the two microphone data types are accepted; any other type throws
            // NotSupportedException.
            switch (MicChannel.DataType)
            {
                case Constants.EDataType.EDataType_Microphone: gate = (MicChannel as CMicrophone).Gate; break;
                case Constants.EDataType.EDataType_StandardMicrophone: gate = (MicChannel as CStandardMicrophone).Gate; break;
                default: throw new NotSupportedException(micChannel.DataType.ToString());
            }

            // A channel without a gate leaves GateRoomLocationID and GateMode at their defaults.
            if (gate != null)
            {
                GateRoomLocationID = gate.RoomLocationID;
                GateMode = gate.GateMode;
            }
        }

        public IChannel MicChannel { get; private set; }

        public Boolean Included 
        { 
            get 
            { 
                return _Included;
            } 
            set 
            { 
                _Included = value;
                RaisePropertyChanged("Included");
            } 
        }

        public String Name { get { return MicChannel.Name; } }
        
        public Byte GateMode { get; private set; }
        public CLocationID GateRoomLocationID { get; private set; }
    }
}
