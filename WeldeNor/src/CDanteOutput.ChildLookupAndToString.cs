/*
 * Adds child-object lookups that simply return whatever the base channel finds, and a ToString
 * that labels the output by its name and both location paths.
 */
namespace WeldeNor
{
   #region

   using System;
   using System.ComponentModel;
   using System.Linq;

   #endregion


   public partial class CDanteOutput : CChannel, IChannel, INotifyPropertyChanged, IOutput
   {

      // Override default functions
      protected override CBaseObject GetObjectFromChild(CLocationID locationid)
      {
         // GetObject calls this only when the requested path extends this object's own path; the
         // deeper lookup is left entirely to the base channel.
         CBaseObject ret = null;

         // Check if we've been call from a parent.
         ret = base.GetObjectFromChild(locationid);

         return ret;
      }

      protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
      {
         object ret = null;

         // Check if we've been call from a parent.
         ret = base.GetRoomObjectFromChild(roomlocationid);

         return ret;
      }

      public override string ToString()
      {

         // With a name "Out1" and LocationID nodes (3,5) and (7,12), the first group becomes "Out1
         // (3|5 7|12 )", and the room path is appended the same way; an empty name falls back to
         // the base text with no paths.
         var ret = Name;

         if (string.IsNullOrEmpty(ret))
         {

            ret = base.ToString();

         }
         else
         {

            ret += " (";

            for (var i = 0; i < LocationID.IDNode.Length; i++)
            {

               ret += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";

            }

            ret += ")";


            ret += " (";

            for (var i = 0; i < RoomLocationID.IDNode.Length; i++)
            {

               ret += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";

            }

            ret += ")";

         }

         return ret;
      }
   }
}
