#region VeriStandâ–¸Manage using directives

using NationalInstruments.VeriStand.SystemStorage;
using System;
using SysDef = NationalInstruments.VeriStand.SystemDefinitionAPI;

#endregion VeriStandâ–¸Manage using directives

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a lookup table transformation for a channel (<see cref="Channel.SetScale"/>).  This would take the channel value, 
    /// apply the LookupTableValues, then pass the resulting value will be passed to the model.  EngUnits and Offset do not affect the 
    /// Lookup table.
    /// </summary>
    public class LookupTable : Scale
    {
        /// <summary>
        /// Creates a new LookupTable
        /// </summary>
        /// <param name="name">The name of the LookupTable scale.</param>
        public LookupTable(string name)
        {
            myNode = new SectionType(name, "2e37de6d-be56-3367-4bd8-c77a6ea39ffa");//Lookup Table

            Initialize();
            SetScaleType(SysDef.ScaleType.LookupTable);
            ScaleUnit = "V";
            // A null value is ignored by the setter, so a new table has no "Lookup Values"
            // property until values are set.
            LookupTableValues = null;
        }

        /// <summary>
        /// Creates a new LookupTable
        /// </summary>
        /// <param name="name">The name of the LookupTable scale.</param>
        /// <param name="lookupTableValues">The array of tranformation values.</param>
        /// <param name="scaleUnit">The units that the lookup values will be transformed into.</param>
        public LookupTable(string name,LUTValue[] lookupTableValues, string scaleUnit)
        {
            myNode = new SectionType(name, "2e37de6d-be56-3367-4bd8-c77a6ea39ffa");//Lookup Table

            Initialize();
            SetScaleType(SysDef.ScaleType.LookupTable);
            ScaleUnit = scaleUnit;
            LookupTableValues = lookupTableValues;
        }

        /// <summary>
        /// Creates a reference to an existing BaseNodeType representing a lookup table scale.
        /// </summary>
        /// <param name="node">The existing node.</param>
        public LookupTable(BaseNodeType node)
        {
            // Only nodes carrying the Lookup Table type GUID are accepted. Anything else throws
            // ArgumentException.
            if (node.TypeGUID == "2e37de6d-be56-3367-4bd8-c77a6ea39ffa")//Lookup Table
            {
                myNode = (SectionType)node;
                SetScaleType(SysDef.ScaleType.LookupTable);
            }
            else
                throw new ArgumentException("Object type mismatch", "LookupTable");
        }

        internal LookupTable(SectionType node)
        {
            if (node.TypeGUID == "2e37de6d-be56-3367-4bd8-c77a6ea39ffa")//Lookup Table
            {
                myNode = node;
                SetScaleType(SysDef.ScaleType.LookupTable);
            }
            else
                throw new ArgumentException("Object type mismatch", "LookupTable");
        }

        internal LookupTable()
        {
            myNode = null;
        }

        /// <summary>
        /// Nullifies the underlying SystemStorage type
        /// </summary>
        ~LookupTable()
        {
            myNode = null;
        }

        /// <summary>
        /// Gets and sets the array of values to be used in the LookupTable for a channel.
        /// </summary>
        public LUTValue[] LookupTableValues
        {
            get
            {
                double[] values;
                myNode.GetDoubleArrayProperty("Lookup Values", out values);

                if (values != null)
                {
                    // The stored array holds all PreScaled values first, then all Scaled values.
                    // For example, {0, 1, 10, 20} reads back as 0→10 and 1→20. With an odd length,
                    // the last element is dropped.
                    int arm_size = values.Length / 2;
                    LUTValue[] f_vals = new LUTValue[arm_size];
                    for (int i = 0; i < arm_size; i++)
                    {
                        f_vals[i] = new LUTValue();
                        f_vals[i].PreScaled = values[i];
                        f_vals[i].Scaled = values[i + arm_size];
                    }

                    return f_vals;
                }
                return null;
            }
            set
            {
                // Setting null leaves any stored values unchanged.
                if (value != null)
                {
                    // Builds the two-half layout the getter expects, so 3 entries give 6 doubles.
                    double[] vals = new double[value.Length * 2];
                    for (int i = 0; i < value.Length; i++)
                    {
                        vals[i] = value[i].PreScaled;
                        vals[i + value.Length] = value[i].Scaled;
                    }
                    myNode.SetDoubleArrayProperty("Lookup Values", vals);
                }
            }
        }
        internal override void Initialize()
        {
            base.Initialize();
        }

        private void SetScaleType(SysDef.ScaleType scaleType)
        {
            // The scale type is stored as a U32.
            myNode.SetU32Property("Scale Type", (UInt32)scaleType);
        }
    }
}
