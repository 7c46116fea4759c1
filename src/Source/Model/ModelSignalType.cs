/*
 * Holds one model signal's description as read through the model wrapper. The dimensions array is
 * copied on the way in and on every read, so neither the caller's array nor the returned array can
 * change the stored one. GetPathString builds the same text that MITModelLoader.GetSignals matches
 * its filter pattern against.
 */
namespace NationalInstruments.VeriStand.SystemDefinitionAPI.ModelSupport
{
    using System;

    public class ModelSignalType
    {
        public readonly string BlockName;
        public readonly int DataType;
        public readonly string ID;
        public readonly int Idx;
        public readonly string Name;
        public readonly int PortNumber;

        /// <summary>
        /// Private copy of the dimensions. It is never exposed directly, only through copies made
        /// by Dims.
        /// </summary>
        private int[] m_dims;

        public ModelSignalType(int idx, string id, string name, string blockName, int portNumber, int datatype, int[] dims)
        {
            this.Idx = idx;
            this.ID = id;
            this.Name = name;
            this.BlockName = blockName;
            this.PortNumber = portNumber;
            this.DataType = datatype;
            // A null dims throws NullReferenceException here. An empty array gives an empty copy.
            this.m_dims = new int[dims.Length];
            if (dims.Length != 0)
            {
                Array.Copy(dims, this.m_dims, dims.Length);
            }
        }

        public int[] Dims
        {
            get
            {
                // Each read returns a new array, so changing the result leaves this signal
                // unchanged.
                int[] destinationArray = new int[this.m_dims.Length];
                if (this.m_dims.Length != 0)
                {
                    Array.Copy(this.m_dims, destinationArray, this.m_dims.Length);
                }
                return destinationArray;
            }
        }

        internal string GetPathString()
        {
            // Unnamed signals are identified by ID. Named ones are identified by block path and
            // name joined with a slash, for example "Model/Gain/out".
            if (this.Name == string.Empty)
            {
                return this.ID;
            }
            return (this.BlockName + @"/" + this.Name);
        }
    }
}
