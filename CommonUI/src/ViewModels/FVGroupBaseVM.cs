/*
 * Base for view models of canvas nodes that hold other nodes. It keeps two lists in the group
 * model in step: member view models in Members and their location IDs in MemberIDs. Adding or
 * removing by view model also adds or removes the ID. The ID-only overloads touch MemberIDs, and
 * on removal any matching view model. Contains and HasChild read MemberIDs only.
 */
using CommonUI.Interfaces;
using CommonUI.Models;

using WeldeNor;

using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonUI.ViewModels
{
    public abstract class FVGroupBaseVM : FVNodeBaseVM, IFVContainable.ViewModel
    {
        public new FVGroupBaseModel Model { get { return base.Model as FVGroupBaseModel; } }

        public FVGroupBaseVM(FVGroupBaseModel model) :base(model) { }

        public virtual void AddMember(FVNodeBaseVM member)
        {
            // The ID goes in first, while the member is still absent from Members; in the reverse
            // order the check in AddMember(CLocationID) would find the member and skip the ID.
            AddMember(member.Model.RoomLocationID);
            if (Model.Members.All(mem => !mem.Model.RoomLocationID.Equals(member.Model.RoomLocationID)))
            {
                Model.Members.Add(member);
                RaisePropertyChanged("");
            }
        }

        public virtual void AddMember(CLocationID id)
        {
            if (Model.Members.All(mem => !mem.Model.RoomLocationID.Equals(id)))
            {
                Model.MemberIDs.Add(id);
            }
        }

        public virtual bool Contains(CLocationID member)
        {
            return Model.MemberIDs.Contains(member);
        }

        public virtual bool HasChild()
        {
            return Model.MemberIDs.Count > 0;
        }

        public virtual void RemoveMember(CLocationID id)
        {
            Model.MemberIDs.Remove(id);
            var mem = Model.Members.FirstOrDefault(mem => mem.Model.RoomLocationID.Equals(id));
            if (mem != null)
            {
                Model.Members.Remove(mem);
                RaisePropertyChanged("");
            }
        }

        public virtual void RemoveMember(FVNodeBaseVM member)
        {
            RemoveMember(member.Model.RoomLocationID);
        }

        public virtual void RemoveAllMembers()
        {
            Model.Members.Clear();
            Model.MemberIDs.Clear();
            RaisePropertyChanged("");
        }
    }
}
