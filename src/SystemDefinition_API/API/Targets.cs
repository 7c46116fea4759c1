using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents Target Sections
    /// </summary>
    public class Targets : BaseNode
    {
        #region Constructors

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal Targets(BaseNodeType node) { myNode = (TargetSectionsType) node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal Targets(TargetSectionsType node) { myNode = node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a class instance but set the internal node to null.
        /// </summary>
        internal Targets() { myNode = null; }

        internal Targets(string Name, string TargetName, string TargetType)
        {
            // Creates the container node, then adds exactly one target. If that add reports an
            // error, construction throws a VeriStandException, so no Targets is returned without
            // its first target.
            myNode = new TargetSectionsType(Name, "eb379619-68d7-4d81-be90-c0bc511cdc10");

            Initialize();
            Error Error;
            AddTarget(new Target(TargetName, TargetType), out Error);
            if( Error.IsError ) throw new VeriStandException(Error);
        }

        /// <summary>
        /// Destructor. Nulls the internal node.
        /// </summary>
        ~Targets()
        {
            myNode = null;
        }

        #endregion

        /// <summary>
        /// This method initializes the properties with appropriate suggested defaults.
        /// </summary>
        internal override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Gets the target list.
        /// </summary>
        /// <returns>An array that contains all targets.</returns>
        public Target[] GetTargetList()
        {
            // Only children whose TypeGUID equals this uppercase string exactly are returned; the
            // comparison is case-sensitive.
            var TargetsGUID = new[] {"775504BB-1485-13A6-56755DBF2C326980"};
            var TargetList = new List<Target>();
            foreach(var node in myNode.GetNodeChildren())
                if( TargetsGUID.Contains(node.TypeGUID) )
                    TargetList.Add((Target) Utilities.BaseNodeFixType(new Target((TargetType) node)));
            // Never null; with no target children this is an empty array, ordered as
            // GetNodeChildren returns them.
            return TargetList.ToArray();
        }

        /// <summary>
        /// Add a target to Target Sections. Please use AddTarget(BaseNode node, out Error Error) instead, since this method is obsolete.
        /// </summary>
        /// <param name="target">Target node to add.</param>
        /// <returns>True if successful; False otherwise.</returns>
        [Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddTarget(Target target)
        {
            // The result depends only on whether an error was reported, not on the bool returned
            // by the other overload.
            Error Error;
            
            AddTarget(target, out Error);
            
            return Error.IsError ? false : true;
        }

        /// <summary>
        /// Add a target to Target Sections.
        /// </summary>
        /// <param name="target">Target node to add.</param>
        /// <param name="error">The error codes of the method indicating if the operation is successful or not.</param>
        /// <returns>True if successful; False otherwise.</returns>
        public bool AddTarget(Target target, out Error error)
        {
            // A null target is reported through error instead of being thrown.
            if(target == null)
            {
                error = new Error((ErrorCode)(-307676), "Input Target cannot be null.");
                return false;
            }

            // The storage call takes an array by ref, so the single target node goes into a
            // one-element array.
            var targetArray = new[]
            {
                (TargetType) target.myNode
            };
            try
            {
                // Assigned first because an out parameter must be set on every path. DuplicateOp
                // is passed as its zero value.
                error = Error.NoError;
                return ((TargetSectionsType) myNode).AddMultipleTargetType(ref targetArray,
                    default(DuplicateOp));
            }
            catch(VeriStandException e)
            {
                // Only VeriStandException becomes an error; other exceptions propagate.
                error = new Error(e);
                return false;
            }
        }
    }
}
