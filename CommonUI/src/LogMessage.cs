namespace CommonUI
{
	using System;
    
    using C1Logger;

    /// <summary>
    /// A class to hold individual log message data.
    /// </summary>
    public class LogMessage
    {
        public DateTime DateTime { get; set; }
        public ELogLevels LoggerLevel { get; set; }
        public string Sender { get; set; }
        /// <summary>
        /// Inside this class, System names this property, so the namespace needs global::System.
        /// </summary>
        public string System { get; set; }
        public string MessageText { get; set; }
    }
}
