using System.Linq;
using System.Text;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.Internal;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a formula that uses the Expression Parser to produce a derived value.
    /// </summary>
    public class Formula : CalculatedChannel
    {
        /// <summary>
        /// Initializes a new instance of the Formula class with no message handler object.
        /// </summary>
        /// <param name="Name">The name of the formula.</param>
        /// <param name="Description">The description of the formula.</param>
        /// <param name="Formula">A tokenized array of strings that represent the Expression Parser expression.</param>
        /// <param name="VariableNames">The variable names in the formula that correspond to the Variables array.</param>
        /// <param name="Variables">The variable names in the formula that correspond to VariableNames array.</param>
        public Formula(string Name, string Description, string Formula, string[] VariableNames, BaseNode[] Variables)
            :this(Name, Description)
        {
            // The chained constructor runs first, so myNode exists and Initialize has run before
            // SetFormula writes the formula properties.
            SetFormula(Formula, VariableNames, Variables);
        }

        /// <summary>
        /// Initializes a new instance of the Formula class without specifying the formula content.
        /// </summary>
        /// <param name="Name">The name of the formula.</param>
        /// <param name="Description">The description of the formula.</param>
        public Formula(string Name, string Description)
        {
            myNode = new ChannelType(Name, "03D3B772-1485-13A6-56D8DB23F9C234C2");

            // Initialize runs only after myNode is assigned; the override sets the channel type
            // after base.Initialize.
            Initialize();
            this.Description = Description;
        }

        /// <summary>
        /// The content of the formula, a tokenized array of strings. 
        /// </summary>
        public string FormulaString
        {
            get
            {
                string[] formulaStringArray;

                // If the property cannot be read, the result is an empty string rather than null.
                string result = string.Empty;

                if (myNode.GetStringArrayProperty("CalcCh:Formula:FormulaString", out formulaStringArray))
                {
                    StringBuilder sb = new StringBuilder();

                    // Tokens are joined with no separator, so {"x", "+", "1"} reads back as "x+1".
                    foreach (string s in formulaStringArray)
                    {
                        sb.Append(s);
                    }

                    result = sb.ToString();
                }

                return result;
            }
        }

        /// <summary>
        /// Sets the tokenized content to the formula. 
        /// </summary>
        /// <param name="Formula">A tokenized array of strings containing the formula.</param>
        /// <param name="VariableNames">The variable names in the formula that correspond to the Variables array.</param>
        /// <param name="Variables">The variable names in the formula that correspond to VariableNames array.</param>
        public void SetFormula(string Formula, string[] VariableNames, BaseNode[] Variables)
        {
            // Clearing first drops variables bound by a previous formula, so only the pairs given
            // here stay attached.
            this.ResetFormula();
            myNode.SetStringArrayProperty("CalcCh:Formula:FormulaString", FormulaUtilities.TokenizeFormula(Formula));

            // Only pairs up to the shorter array are bound: 3 names and 2 nodes bind the first 2
            // names, and the third name is ignored.
            int destIndex = VariableNames.Length < Variables.Length ? VariableNames.Length : Variables.Length;

            for (int i = 0; i < destIndex; i++)
            {
                // A null entry in Variables is passed on as null instead of being dereferenced.
                myNode.SetDependentNodeValue(VariableNames[i], (Variables[i] == null) ? null : Variables[i].myNode);
            }
        }

        /// <summary>
        /// Clears all contents of formula.
        /// </summary>
        public void ResetFormula()
        {
            // The property is set to an empty array rather than removed, so FormulaString then
            // reads as "".
            myNode.SetStringArrayProperty("CalcCh:Formula:FormulaString", new string[0]);

            // remove any variables still attached 
            string[] names;
            PropertyContent[] content;
            // Removes every dependent-node property on this node, not only those SetFormula added;
            // names and content are read once, so removals do not shift the loop.
            myNode.GetNodeProperties(out names, out content);
            for (int i = 0; i < content.Length; i++)
            {
                if (content[i] == PropertyContent.DependentNode)
                {
                    myNode.RemoveProperty(names[i]);
                }
            }
        }

        /// <summary>
        /// Wraps an existing node without calling Initialize, so its stored properties stay as they
        /// are; a node that is not a ChannelType makes the cast throw.
        /// </summary>
        internal Formula(BaseNodeType node)
        {
            myNode = (ChannelType)node;
        }

        internal Formula(ChannelType node)
        {
            myNode = node;
        }

        internal Formula()
        {
            // Any member that reaches myNode fails until a node is assigned.
            myNode = null;
        }

        ~Formula()
        {
            myNode = null;
        }

        internal override void Initialize()
        {
 	        base.Initialize();
            // Initialize various channel-specific needs
            _CalculatedChannelType = CalculatedChannel.Formula;
        }
    }
}
