using System.Text;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.Internal;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Represents a SignalBasedSignal.
    /// </summary>
    public class SignalBasedSignal : Channel
    {
        #region Constructors

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal SignalBasedSignal(BaseNodeType node) { myNode = (ChannelType) node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a copy of an already existing block within the tree.
        /// </summary>
        /// <param name="node">Node to copy</param>
        internal SignalBasedSignal(ChannelType node) { myNode = node; }

        /// <summary>
        /// Constructor. This is used by the API DLL to construct a class instance but set the internal node to null.
        /// </summary>
        internal SignalBasedSignal() { myNode = null; }

        /// <summary>
        /// Builds a new signal node. Description and Units are stored but do not enter the MD5
        /// signature; only FrameID, DefaultValue and Name do.
        /// </summary>
        internal SignalBasedSignal(string Name, string Description, bool Outgoing, string Units, double DefaultValue, uint FrameID)
        {
            myNode = new ChannelType(Name, "7219d3d0-e11d-11de-8a39-0800200c9a66");

            // Initialize must run before the assignments below because it resets description,
            // units, bit fields, default value and MD5 to their defaults.
            Initialize();

            _Description = Description;
            // Outgoing only adds K_WRITABLE; the other three flags match the Initialize defaults.
            _BitFields = K_SCALABLE | K_FAULTABLE | K_READABLE | (Outgoing ? K_WRITABLE : 0);
            _Units = Units;
            _DefaultValue = new double[] {DefaultValue};
            // Example: FrameID 5, DefaultValue 1.5, Name "Sig" hashes "5 1.500000 FALSE FALSE 0
            // Sig". The number uses the current culture's format. The stored bytes are the UTF-8
            // text of the returned digest string.
            _MD5 = Encoding.UTF8.GetBytes(MD5Utilities.getMD5ForString(string.Format("{0} {1:0.000000} {2} {3} {4} {5}",
                FrameID, DefaultValue, "FALSE", "FALSE", 0, Name)));
        }

        /// <summary>
        /// Destructor. Nulls the internal node.
        /// </summary>
        ~SignalBasedSignal()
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
        
            // These are the default values for the Common SignalBasedSignals."Signal Name"::Section::"Section 1" Section     Properties.
            _Description = "";
            _Units = "";
            _RowDimensions = 1;
            _ColumnDimensions = 1;
            _BitFields = K_SCALABLE | K_FAULTABLE | K_READABLE;
            // A single zero, matching the 1 by 1 dimensions set just above.
            _DefaultValue = new double[1];
            ((BaseNodeType)((ChannelType)myNode)).SetBinaryStringProperty("user.CD.MD5 Signal", new byte[0]);
        }

        #region Public Static Properties (exposed if applicable) ------

        internal virtual byte[] _MD5
        {
            get
            {
                byte[] md5;
                myNode.GetBinaryStringProperty("user.CD.MD5 Signal", out md5);
                return md5;
            }
            set
            {
                myNode.SetBinaryStringProperty("user.CD.MD5 Signal", value);
            }
        }

        /// <summary>
        /// MD5 is an MD5 signature string, whose base64 encoded value indicates the signature of the Signal instance.
        /// </summary>
        public virtual byte[] MD5
        {
            get { return _MD5;}
        }

        #endregion
    }
}
