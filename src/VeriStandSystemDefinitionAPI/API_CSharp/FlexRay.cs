using NationalInstruments.VeriStand.SystemStorage;
using System;
using System.Linq;
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// FlexRay
    /// </summary>
    public class FlexRay : Section
    {

        /// <summary>
        /// Leaves myNode null, so GetFlexRayPortList and AddFlexRayPort would throw until a node is
        /// assigned.
        /// </summary>
        internal FlexRay() : base()
        {
            myNode = null;
        }

        internal FlexRay(BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        internal FlexRay(SectionType node)
        {
            myNode = node;
        }

        internal FlexRay(string Name)
        {
            myNode = new SectionType(Name, "e33fae90-03f1-4f76-b2f1-6eb8fcac2676");
            Initialize();
        }

        ~FlexRay()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
            base.Initialize();
        }

        #region Public Methods
        /// <summary>
        /// Gets an array of FlexRayPort from this FlexRay section
        /// </summary>
        /// <returns>Returns a list of FlexRayPorts</returns>
        public FlexRayPort[] GetFlexRayPortList()
        {
            // The port GUID is matched both as is and with a -DISABLED suffix, so disabled ports
            // are listed alongside enabled ones. Both kinds are wrapped as FlexRayPort the same
            // way.
            var FlexRayPortTypes = new string[] { "2cc91995-c247-480b-a96d-47b20600b52a", "2cc91995-c247-480b-a96d-47b20600b52a-DISABLED" };
            List<FlexRayPort> FlexRayPortList = new List<FlexRayPort>();
            foreach (BaseNodeType child in myNode.GetNodeChildren(false, TraversalMode.ExecutionOrder))
            {
                if (FlexRayPortTypes.Contains<string>(child.TypeGUID))
                {
                    FlexRayPortList.Add((FlexRayPort)Utilities.BaseNodeFixType(new FlexRayPort((SectionType)child)));
                }
            }
            // Returns an empty array, never null, when no child matches.
            return FlexRayPortList.ToArray();
        }
        /// <summary>
        /// Function for adding a flexRayPort to this FlexRay section
        /// </summary>
        /// <param name="flexRayPort">FlexRayPort to be added</param>
        /// <returns>Returns TRUE if FlexRayPort was added successfully, FALSE if a section with the same name already exists</returns>
        /// <remarks>To ensure compatibility with future releases, use the overloaded method with an Error parameter.</remarks>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddFlexRayPort(FlexRayPort flexRayPort)
        {
            // Delegates to the overload that reports an Error, and returns true exactly when that
            // overload reported no error.
            Error theError;
            AddFlexRayPort(flexRayPort, out theError);
            return !theError.IsError;
        }

        /// <summary>
        /// Function for adding a flexRayPort to this FlexRay section
        /// </summary>
        /// <param name="flexRayPort">FlexRayPort to be added</param>
        /// <param name="error">To be filled in in case of errors.</param>
        /// <returns>Returns TRUE if FlexRayPort was added successfully, FALSE if a section with the same name already exists</returns>
        public bool AddFlexRayPort(FlexRayPort flexRayPort, out Error error)
        {
            if (flexRayPort == null)
            {
                // A null port gets its own error code and returns false without touching the
                // section.
                error = new Error(ErrorCode.AddFlexRayPortNullParameter, "Input FlexRayPort cannot be null.");
                return false;
            }

            var Secs = new SectionType[] { (SectionType)flexRayPort.myNode };
            try
            {
                // An out parameter must be assigned on every return path. It is set to NoError
                // before the call so that a normal return leaves it set, and the catch replaces
                // it.
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref Secs, DuplicateOp.Error);
            }
            catch (VeriStandException e)
            {
                // Only VeriStandException is turned into an Error here. Any other exception
                // propagates to the caller.
                error = new Error(e);
                return false;
            }
        }
        #endregion
    }
}
