using System;
namespace Selvania.Model
{
    /// <summary>
    /// Pairs a delegate with its arguments so the call can be queued and run later.
    /// </summary>
    public class DelegateInfo
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        private string name;

        /// <summary>
        /// Gets or sets the task.
        /// </summary>
        private Delegate task;

        /// <summary>
        /// Gets or sets the args.
        /// </summary>
        private object[] args;

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>
        /// The Name.
        /// </value>
        public string Name
        {
            // Label for the queued call.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the Task.
        /// </summary>
        /// <value>
        /// The Task.
        /// </value>
        public Delegate Task
        {
            // Delegate to run; its parameter list has to match Args.
            get { return task; }
            // Stored as Delegate, so calling it is late bound, and a wrong argument count or type
            // shows up only at run time.
            set { task = value; }
        }

        /// <summary>
        /// Gets or sets the Args.
        /// </summary>
        /// <value>
        /// The Args.
        /// </value>
        public object[] Args
        {
            // Arguments passed in this order when Task runs; null for a delegate with no
            // parameters.
            get { return args; }
            // The array is stored by reference, so later changes to it affect the queued call.
            set { args = value; }
        }

    }
}
