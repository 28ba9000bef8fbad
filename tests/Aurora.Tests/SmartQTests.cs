/*
 * Checks the order in which SmartQueue hands out commands: highest priority first, first in first
 * out within one priority, and null when empty. A CSetValueCmd for a property that is already
 * pending replaces the pending one in its place and is counted in RemoveCount. Commands of a kind
 * the queue has no rule for are queued side by side.
 */
using SmartQ;
using WeldeNor;
using Xunit;

namespace Aurora.Tests {
    public class SmartQTests {
        private static CSetValueCmd SetValue(uint propertyId, object value) {
            return new CSetValueCmd { PropertyID = propertyId, ObjectData = value };
        }

        [Fact]
        public void HandsOutCommandsByPriorityAndInOrderWithinOnePriority() {
            var queue = new SmartQueue();
            // Property IDs 1 to 4 differ, so none of these replaces another.
            ICmd low = SetValue(1, 1), firstHigh = SetValue(2, 1), normal = SetValue(3, 1), secondHigh = SetValue(4, 1);
            queue.AddItem(low, SmartQueue.EPriority.Low);
            queue.AddItem(firstHigh, SmartQueue.EPriority.HIGH);
            queue.AddItem(normal, SmartQueue.EPriority.NORMAL);
            queue.AddItem(secondHigh, SmartQueue.EPriority.HIGH);

            Assert.Same(firstHigh, queue.GetNextCommand());
            Assert.Same(secondHigh, queue.GetNextCommand());
            Assert.Same(normal, queue.GetNextCommand());
            Assert.Same(low, queue.GetNextCommand());
            Assert.Null(queue.GetNextCommand());
        }

        [Fact]
        public void ANewValueForAPendingPropertyTakesThePendingCommandsPlace() {
            var queue = new SmartQueue();
            ICmd volume = SetValue(7, 10), mute = SetValue(8, 1), newVolume = SetValue(7, 20);
            queue.AddItem(volume);
            queue.AddItem(mute);
            queue.AddItem(newVolume);

            // volume and newVolume share property 7: two commands remain and one was removed, and
            // newVolume takes volume's place ahead of mute.
            Assert.Equal(2, queue.GetCount());
            Assert.Equal(1UL, queue.RemoveCount);
            Assert.Same(newVolume, queue.GetNextCommand());
            Assert.Same(mute, queue.GetNextCommand());
        }

        [Fact]
        public void QueuesASecondCommandOfAKindItHasNoRuleFor() {
            var queue = new SmartQueue();
            // Two CSetValueObjectCmd instances with default fields; both are expected to stay
            // queued.
            queue.AddItem(new CSetValueObjectCmd(), SmartQueue.EPriority.NORMAL);
            queue.AddItem(new CSetValueObjectCmd(), SmartQueue.EPriority.NORMAL);

            Assert.Equal(2, queue.GetCount(SmartQueue.EPriority.NORMAL));
        }
    }
}
