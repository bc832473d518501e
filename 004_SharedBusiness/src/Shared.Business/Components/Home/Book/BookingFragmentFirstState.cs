/*
 * Extension methods that treat a BookingFragmentFirstState value as a bit flag inside an int
 * state, passing the bit work to BitUtils.
 */
using Shared.Core.Binary;

namespace Shared.Business.Components.Home.Book {
    public static class BookingFragmentFirstStateExtender {
        public static bool IsFlag(this BookingFragmentFirstState value, int state) {
            return BitUtils.IsFlag(state, (int) value);
        }

        /// <summary>
        /// Writes the new value back through ref and also returns it, so the caller's variable and
        /// the return value always match.
        /// </summary>
        public static int AddFlag(this BookingFragmentFirstState mark, ref int state) {
            state = BitUtils.AddFlag(state, (int) mark);
            return state;
        }

        public static int RemoveFlag(this BookingFragmentFirstState mark, ref int state) {
            state = BitUtils.RemoveFlag(state, (int) mark);
            return state;
        }
    }
}
