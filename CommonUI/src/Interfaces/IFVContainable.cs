/*
 * Nested interfaces define a member container: the model reports a member count, and the view
 * model adds, removes, tests and clears members by CLocationID or by node view model.
 */
using WeldeNor;

namespace CommonUI.Interfaces
{
    public class IFVContainable
    {
        public interface Model
        {
            int MemberCount { get; }
        }

        public interface ViewModel
        {
            bool HasChild();
            void AddMember(CLocationID id);
            void AddMember(ViewModels.FVNodeBaseVM member);
            void RemoveMember(CLocationID id);
            void RemoveMember(ViewModels.FVNodeBaseVM member);
            bool Contains(CLocationID member);
            void RemoveAllMembers();
        }
    }
}
