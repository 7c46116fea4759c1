using System.Linq;
using NationalInstruments.VeriStand.SystemStorage;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// A Section that represents Stimulus data, inherits from section
    /// </summary>
    public class Stimulus : Section
    {
        internal int _MaxGenMaps
        {
            get
            {
                int result;
                myNode.GetI32Property ("Max Gen Maps", out result);
                return result;
            }
            set
            {
                // The limit can never drop below the current number of generator children. A
                // smaller value is ignored without an error, and the stored limit stays as it was.
                if (value >= FindChildrenByGUID ("03D3B80E-1485-13A6-56528B60DC00DC89").Length)
                {
                    myNode.SetI32Property ("Max Gen Maps", value);
                }
            }
        }

        /// <summary>
        /// Maximum number of supported generation profiles.
        /// </summary>
        /// <value>
        /// The MaxGenMaps is allows for an increase to a count of the current generation profiles.
        /// </value>
        public int MaxGenMaps
        {
            get { return _MaxGenMaps; }
            set { _MaxGenMaps = value; }
        }

        /// <summary>
        /// Function used to set the number of Stimulus Generators available.
        /// </summary>
        /// <param name="Count">The request number of Generators.</param>
        /// <returns>Returns a boolean indicating whether the action was sucessful.</returns>
        /// <remarks>If the Count is greater than the existing children, it creates GENxxx number of generators,
        /// if the count is less than the existing children it deletes any extra.</remarks>
        public bool SetGeneratorCount (int Count)
        {
            bool result;
            // Same generator type GUID as in _MaxGenMaps and GetGeneratorList. Keep all three in
            // step.
            BaseNode[] childNodes = FindChildrenByGUID ("03D3B80E-1485-13A6-56528B60DC00DC89");
            if (Count == childNodes.Length)
            {
                result = true;
            }
            else if (Count < childNodes.Length)
            {
                // Removes the trailing generators in the order FindChildrenByGUID returns them.
                // For example, with 5 existing and Count 2, indexes 2, 3 and 4 are removed.
                for (int i = Count; i < childNodes.Length; ++i)
                {
                    childNodes[i].myNode.RemoveNode();
                }
                result = true;
            }
            else
            {
                result = true;
                for (int i = childNodes.Length; i < Count; ++i)
                {
                    // Names continue from the existing count. For example, with 3 existing and
                    // Count 5, this adds GEN004 and GEN005.
                    result |= AddGenerator (new Generator(string.Format("GEN{0:D3}", i+1)));
                }
                // Raises the limit so it covers every generator. Shrinking the count never lowers
                // it.
                if (MaxGenMaps < Count)
                {
                    MaxGenMaps = Count;
                }
            }
            return result;
        }
        
        // this internal constructor is added to allow for casting from BaseNode to derived Section Types
        internal Stimulus (BaseNodeType node)
        {
            myNode = (SectionType)node;
        }

        // this internal constructor is added to allow for casting from BaseNode to derived Section Types
        internal Stimulus (SectionType node)
        {
            myNode = node;
        }

        // to make sure initialize will work well this is needed
        internal Stimulus () { myNode = null; }

        // to make sure initialize will work well this is needed
        internal Stimulus (string Name)
        {
            myNode = new SectionType (Name, "03D3B7FF-1485-13A6-56B2328F9511AC8B");
            Initialize ();
            // A fresh section has no generator children, so this takes the equal-count branch and
            // adds nothing.
            SetGeneratorCount (0);
        }
        
        ~Stimulus () { myNode=null; }
        
        internal override void Initialize ()
        {
            // setup the base class
            base.Initialize ();

            (this.myNode).SetI32Property ("Max Steps", 128);
            // Goes through the guarded setter. A node that already has more than 256 generators
            // keeps its old limit.
            _MaxGenMaps = 256;
            (this.myNode).SetI32Property ("Aux Buffer Size", 10000);
            (this.myNode).SetI32Property ("Analysis Buffer Size", 10000);
            (this.myNode).SetI32Property ("Analysis Result Size", 5000);
        }

        /// <summary>
        /// The internal virtual accessors back the public virtual properties. Overriding either
        /// level changes what callers of MaxSteps see.
        /// </summary>
        internal virtual int _MaxSteps
        {
            get
            {
                int result;
                (this.myNode).GetI32Property ("Max Steps", out result);
                return result;
            }
            set
            {
                (this.myNode).SetI32Property ("Max Steps", value);
            }
        }

        /// <summary>
        /// Overall maximum number of steps supported on the LabVIEW Real-Time side. 
        /// </summary>
        /// <value>
        /// The MaxNumberSteps must be larger than the length of any stimulus map.
        /// </value>
        /// <remarks>
        /// This limit is imposed to make sure that Stimulus Profiles do not starve other
        /// usages of system resources. It does, however, require increasing the buffer
        /// sizes for asynchronous command communication of the desired profile.
        /// </remarks>
        public virtual int MaxSteps
        {
            get { return _MaxSteps; }
            set { _MaxSteps = value; }
        }

        internal virtual int _AuxilliaryBufferSize
        {
            get
            {
                int result;
                (this.myNode).GetI32Property ("Aux Buffer Size", out result);
                return result;
            }
            set
            {
                (this.myNode).SetI32Property ("Aux Buffer Size", value);
            }
        }

        /// <summary>
        /// Buffer size for saving the auxiliary signals.
        /// </summary>
        /// <value>
        /// Auxiliary signals are signals that are read within Execution Engine cycle after all simulation
        /// fixation layers.
        /// </value>
        public virtual int AuxilliaryBufferSize
        {
            get { return _AuxilliaryBufferSize; }
            set { _AuxilliaryBufferSize = value; }
        }

        internal virtual int _AnalysisBufferSize
        {
            get
            {
                int result;
                (this.myNode).GetI32Property ("Analysis Buffer Size", out result);
                return result;
            }
            set
            {
                (this.myNode).SetI32Property ("Analysis Buffer Size", value);
            }
        }

        /// <summary>
        /// Buffer size for saving the output of the synchronous analyses.
        /// </summary>
        /// <value>
        /// Analyses are computed within Execution Engine cycle after all simulation fixation layers.
        /// </value>
        public virtual int AnalysisBufferSize
        {
            get { return _AnalysisBufferSize; }
            set { _AnalysisBufferSize = value; }
        }

        internal virtual int _AnalysisResultSize
        {
            get
            {
                int result;
                (this.myNode).GetI32Property ("Analysis Result Size", out result);
                return result;
            }
            set
            {
                (this.myNode).SetI32Property ("Analysis Result Size", value);
            }
        }

        /// <summary>
        /// Buffer size for saving the output of the synchronous analyses.
        /// </summary>
        /// <value>
        /// Analyses are computed within Execution Engine cycle after all simulation fixation layers.
        /// </value>
        public virtual int AnalysisResultSize
        {
            get { return _AnalysisResultSize; }
            set { _AnalysisResultSize = value; }
        }

        // Do to the nature of the type of child sections used by Stimulus
        // we cannot simply nest them inside attributes. So I make those
        // private and have public getters to retreive arrays of the child sections,
        // specifically Generator Maps.
        /// <summary>
        /// Lists the Generators of the Stimulus in a Generator Array.
        /// </summary>
        /// <returns>Returns a Generator Array, </returns>
        public Generator[] GetGeneratorList ()
        {
            // Searches direct children only, in the order the node returns them. When no generator
            // exists, the result is an empty array, never null.
            string[] TargetGUIDs = { "03D3B80E-1485-13A6-56528B60DC00DC89" };
            System.Collections.Generic.List<Generator> genMaps = new System.Collections.Generic.List<Generator>();
            // results in the return of the first set of child nodes
            BaseNodeType[] sectionTypes = myNode.GetNodeChildren(false, TraversalMode.Children);
            foreach (BaseNodeType child in sectionTypes)
            {
                if (TargetGUIDs.Contains(child.TypeGUID))
                {
                    genMaps.Add((Generator)(Utilities.BaseNodeFixType(new Generator((SectionType)child))));
                }
            }
            return genMaps.ToArray();
        }

        /// <summary>
        /// Sets the stimulus object's Generator and adds it to Stimulus
        /// </summary>
        /// <param name="generator">Generator array of Generator objects.</param>
        /// <returns>Returns a Boolean indicating whether the Generator was added to the stimulus.</returns>
        //  Only expose one constructor that doesn't allow possible empty Generators
        //  Only expose Getters for Generators
        internal bool AddGenerator(Generator generator)
        {
            // A null generator returns false without touching the node. Otherwise the result of
            // AddMultipleSectionType is passed back.
            if (generator == null) return false;
            SectionType[] mods = new SectionType[1];
            mods[0] = (SectionType)generator.myNode;
            return ((SectionType)myNode).AddMultipleSectionType(ref mods, default(DuplicateOp));
        }
  }
}
