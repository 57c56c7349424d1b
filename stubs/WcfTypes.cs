// Replacement (stand-in) for the WcfTypes library, which is not available here: only the members this library calls.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using torneTec.Veos.Common.Libraries.VeosTypes;

namespace torneTec.Veos.Common.Libraries.WcfTypes
{
    /// <summary>
    /// Format of the dialog that shows a message.
    /// </summary>
    public enum DialogFormat
    {
        /// <summary>
        /// Plain error format.
        /// </summary>
        Err,

        /// <summary>
        /// Detailed error format.
        /// </summary>
        ErrDetail,
    }

    /// <summary>
    /// A message parameter that pairs an element's link id with its name.
    /// </summary>
    public class OffSimMessageParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OffSimMessageParameter"/> class.
        /// </summary>
        /// <param name="link">Link id of the element.</param>
        /// <param name="name">Name of the element.</param>
        public OffSimMessageParameter(Guid link, string name)
        {
            this.Link = link;
            this.Name = name;
        }

        /// <summary>
        /// Gets the link id of the element.
        /// </summary>
        public Guid Link { get; }

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Returns the name followed by the link in braces.
        /// </summary>
        /// <returns>The text form of the parameter, e.g. <c>Vpu1 {guid}</c>.</returns>
        public override string ToString()
        {
            return this.Name + " {" + this.Link + "}";
        }
    }

    /// <summary>
    /// An offline simulator message with its module numbers, code and parameters.
    /// </summary>
    public class OffSimRawMessage
    {
        private readonly List<object> parameters = new List<object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="OffSimRawMessage"/> class.
        /// </summary>
        /// <param name="severity">Severity of the message.</param>
        public OffSimRawMessage(Severity severity)
        {
            this.Severity = severity;
        }

        /// <summary>
        /// Gets or sets the severity of the message.
        /// </summary>
        public Severity Severity { get; set; }

        /// <summary>
        /// Gets or sets the format of the dialog that shows the message.
        /// </summary>
        public DialogFormat DialogFormat { get; set; }

        /// <summary>
        /// Gets or sets the main module number.
        /// </summary>
        public int MainModuleNumber { get; set; }

        /// <summary>
        /// Gets or sets the sub-module number.
        /// </summary>
        public int SubModuleNumber { get; set; }

        /// <summary>
        /// Gets or sets the module name.
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// Gets or sets the message code.
        /// </summary>
        public int MessageCode { get; set; }

        /// <summary>
        /// Gets a read-only view of the message parameters, in the order they were added.
        /// </summary>
        public IList<object> Parameters
        {
            get { return new ReadOnlyCollection<object>(this.parameters); }
        }

        /// <summary>
        /// Appends a link-and-name parameter.
        /// </summary>
        /// <param name="parameter">The parameter to append.</param>
        public void AddParameter(OffSimMessageParameter parameter)
        {
            this.parameters.Add(parameter);
        }

        /// <summary>
        /// Appends a text parameter.
        /// </summary>
        /// <param name="parameter">The parameter to append.</param>
        public void AddParameter(string parameter)
        {
            this.parameters.Add(parameter);
        }

        /// <summary>
        /// Appends an integer parameter.
        /// </summary>
        /// <param name="parameter">The parameter to append.</param>
        public void AddParameter(int parameter)
        {
            this.parameters.Add(parameter);
        }
    }
}
