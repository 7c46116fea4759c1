/*
 * Wraps a system definition section that holds XNET database sections. The named constructor
 * creates that section with its own type GUID and runs Initialize, which writes the "CD Status"
 * property that _CDStatus later reads and writes. GetDatabaseList returns the direct database
 * children, and AddDatabase attaches an existing Database section and reports failures through an
 * Error.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    public class XNETDatabases : Section
    {
        #region Constructors

        internal XNETDatabases(BaseNodeType node)
            : base()
        {
            myNode = (SectionType)node;
        }

        internal XNETDatabases(SectionType node)
            : base()
        {
            myNode = node;
        }

        internal XNETDatabases()
            : base()
        {
            myNode = null;
        }

        internal XNETDatabases(string Name)
            : base()
        {
            // Initialize runs after the node exists because it writes a property on myNode.
            myNode = new SectionType(Name, "def5630b-577f-4ae9-9682-5f8ee445ee21");
            Initialize();
        }

        #endregion

        #region Deconstructor

        ~XNETDatabases()
        {
            myNode = null;
        }

        #endregion

        #region Protected and Unique Members

        /// <summary>
        /// The base initialization runs first, and then the read-only "CD Status" default is stored
        /// as the HardwareEndpoints value.
        /// </summary>
        internal override void Initialize()
        {
            //Invoke the initialize method of this element's super class
            base.Initialize();

            //Set the default values for any read-only properties
            myNode.SetU32Property("CD Status", (uint)CD_LabVIEW_Types.HardwareEndpoints);

        }

        /// <summary>
        /// Reads and writes the same "CD Status" U32 property that Initialize sets.
        /// </summary>
        internal virtual uint _CDStatus
        {
            get
            {
                uint result;
                myNode.GetU32Property("CD Status", out result);
                return result;
            }
            set
            {
                myNode.SetU32Property("CD Status", value);
            }
        }

        public Database[] GetDatabaseList()
        {
            // The list of accepted type GUIDs holds a single entry and is checked with Contains.
            string[] DatabaseGUID = { "324b18e1-6d08-49a2-8541-607bc6c74f0b" };

            List<Database> result = new List<Database>();

            // No deep traversal is done, so only the direct folder children are inspected.
            foreach (var child in myNode.GetNodeChildren(false, TraversalMode.ModeFolders))
            {
                if (DatabaseGUID.Contains(child.TypeGUID))
                {
                    result.Add((Database)Utilities.BaseNodeFixType(new Database((SectionType)child)));
                }
            }
            return result.ToArray();
        }

        [System.Obsolete("Methods which do not report errors are obsolete. Please use the overload method with the same name that has an Error parameter.")]
        public bool AddDatabase(Database database)
        {
            Error error;
            AddDatabase(database, out error);

            return !error.IsError;
        }
        /// <summary>
        /// Rejects a null database, then adds its node through a one-element array. A
        /// VeriStandException becomes an Error and a false result.
        /// </summary>
        public bool AddDatabase(Database database, out Error error)
        {
            if (database == null)
            {
                error = new Error(ErrorCode.UnexpectedPropertyType, "Input Database cannot be null.");
                return false;
            }

            var addList = new SectionType[] { (SectionType)database.myNode };
            try
            {
                error = Error.NoError;
                return ((SectionType)myNode).AddMultipleSectionType(ref addList);
            }
            catch (VeriStandException ex)
            {
                error = new Error(ex);
                return false;
            }
        }

        #endregion
    }
}
