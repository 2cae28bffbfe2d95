using System;

namespace WelviTix
{
    /// <summary>
    /// Represents a testing question paths structure
    /// </summary>
    public interface IInterviewTestSimulationMode
    {
        /// <summary>
        /// Is the running Interview a testing one?
        /// </summary>
        /// <value><c>true</c> if test; otherwise, <c>false</c>.</value>
        bool Test {get;set;}

        /// <summary>Simulation mode</summary>
        InterviewSimulationMode SimulationMode {get;set;}
    }

    /// <summary>
    /// Simulation mode of execution
    /// </summary>
    [Serializable]
    public enum InterviewSimulationMode
    {
        /// <summary>
        /// Zero is the default for this enum, so a mode never assigned reads as None, meaning no
        /// container driven simulation. Keep the explicit numbers, since the type is serializable.
        /// </summary>
        None = 0,

        /// <summary>
        /// Container driven simulation (once)
        /// </summary>
        Once = 1,

        /// <summary>
        /// Container driven simulation (loop to deep)
        /// </summary>
        Loop = 2
    }
}
