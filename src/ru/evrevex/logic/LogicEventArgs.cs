/*
 * Carries an event name and a loose argument array for DLogicEvent handlers.
 */
namespace ru.evrevex.logic
{
    using System;

    /// <summary>
    /// LogicEventArgs - имя события и его аргументы.
    /// </summary>
    public class LogicEventArgs : EventArgs
    {
        public LogicEventArgs(string eventName, params object[] args)
        {
            EventName = eventName;
            Args = args;
        }

        /// <summary>
        /// Empty name and empty array, so Args starts non-null.
        /// </summary>
        public LogicEventArgs() : this(string.Empty, new object[0])
        {
        }

        public object[] Args { get; set; }

        public string EventName { get; set; }

        public object this[int index]
        {
            // Reads and writes the Args array directly.
            get { return Args[index]; }
            set { Args[index] = value; }
        }
    }
}
