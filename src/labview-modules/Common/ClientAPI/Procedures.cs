using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.XMLReader;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Wraps the section that holds the procedure list and the pointer to the startup procedure.
    /// </summary>
    public class Procedures : Section
    {
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool ReorderProcedureList(Procedure[] procedures)
        {
            Error error;
            // The error is discarded, so callers of this overload only see the bool.
            return ReorderProcedureList(procedures, out error);
        }

        public bool ReorderProcedureList(Procedure[] procedures, out Error error)
        {
            // The new order is the order of the array passed in. A null entry throws here, before
            // the try, so it is not reported through error.
            List<BaseNodeType> procedureList = new List<BaseNodeType>();
            foreach (Procedure procedure in procedures)
            {
                procedureList.Add(procedure.BaseNodeType);
            }

            try
            {
                // Set before the call so a normal return reports NoError. Only VeriStandException
                // is turned into an error; other exceptions propagate.
                error = Error.NoError;
                return myNode.ReorderSectionTypeChildNodes(procedureList.ToArray());
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Get and sets a pointer to the procedure which will be run when the system definition file is deployed.
        /// </summary>
        public Procedure StartupProcedure
        {
            get
            {
                BaseNodeType procedureNode;

                // Each read builds a new Procedure wrapper. The result is null when no pointer is
                // stored.
                if (myNode.GetDependentNodeValue("Startup Procedure Ptr", out procedureNode))
                    return new Procedure(procedureNode);
                else
                    return null;
            }

            set
            {
                if (value != null)
                {
                    // Only procedures for which IsNodeRelative holds against this section are
                    // accepted; any other procedure throws instead of being stored.
                    if (value.BaseNodeType.IsNodeRelative(BaseNodeType))
                    {
                        myNode.SetDependentNodeValue("Startup Procedure Ptr", value.BaseNodeType);
                    }
                    else
                    {
                        throw new Exception(Properties.Resources.InvalidStartupProcedure);
                    }
                }
                else
                {
                    // Assigning null removes the pointer property, so the getter then returns
                    // null.
                    myNode.RemoveProperty("Startup Procedure Ptr");
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="node"> The <see cref="BaseNodeType">BaseNodeType</see>.</param>
        internal Procedures(BaseNodeType node)
        {
            // Throws InvalidCastException if the node is not a SectionType.
            myNode = (SectionType)node;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="node"> The <see cref="SectionType">SectionType</see>.</param>
        internal Procedures(SectionType node)
            : base()
        {
            myNode = node;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal Procedures()
        {
            myNode = null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Name">The name to use for this section, which is not fully qualified. The name needs to be valid to work in the XML file.</param>
        internal Procedures(string Name)
        {
            // Initialize must run after myNode exists, since the base initialization works on it.
            myNode = new SectionType(Name, "03D3B7B1-1485-13A6-56649C7783203F22");
            Initialize();
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Procedures()
        {
            myNode = null;
        }

        /// <summary>
        /// Sets up all the locally defined data values
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary> 
        /// Gets the list of procedures from within this container
        /// </summary>
        /// <returns>A list of procedures.</returns>
        public Procedure[] GetProceduresList()
        {
            // Only children with this type GUID are returned; other children are skipped. If no
            // child matches, the result is an empty array.
            string[] procedureTypeList = { "03D3B7C0-1485-13A6-5652B22D1EEB1FA1" };
            List<Procedure> procedures = new List<Procedure>();
            foreach (BaseNodeType node in myNode.GetNodeChildren(false, TraversalMode.ShallowBypass))
            {
                if (procedureTypeList.Contains(node.TypeGUID))
                {
                    procedures.Add((Procedure)Utilities.BaseNodeFixType(new Procedure((SectionType)node)));
                }
            }
            return procedures.ToArray();
        }

        /// <summary>
        /// Adds a procedure into this Procedures.
        /// </summary>
        /// <param name="procedure">The <see cref="Procedure"/> to add.</param>
        /// <returns>Returns <b>true</b> upon success, else returns <b>false</b>.</returns>
        public bool AddProcedure(Procedure procedure)
        {
            Error error;
            AddProcedure(procedure, out error);
            // The result depends only on error, not on the bool the other overload returns.
            return !error.IsError;
        }

        /// <summary>
        /// Adds a procedure into this Procedures.
        /// </summary>
        /// <param name="procedure">The <see cref="Procedure"/> to add.</param>
        /// <param name="error">Returns an <see cref="Error"/> describing the error if an error occurred.</param>
        /// <returns>Returns <b>true</b> upon success, else returns <b>false</b>.</returns>
        public bool AddProcedure(Procedure procedure, out Error error)
        {
            if (procedure == null)
            {
                // Checked before the cast below, which would otherwise throw on null.
                error = new Error(unchecked((ErrorCode)(-307676)), "Input Procedure cannot be null.");
                return false;
            }

            // The section API takes an array passed by ref, so the single procedure is wrapped in
            // a one-element array.
            SectionType[] procedures = new SectionType[] { (SectionType)procedure.myNode };

            try
            {
                error = Error.NoError;
                return myNode.AddMultipleSectionType(ref procedures, DuplicateOp.Auto);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }
    }
}
