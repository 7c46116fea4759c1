using System;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.ClientAPI;

namespace NationalInstruments.VeriStand.SystemDefinitionAPI
{
    /// <summary>
    /// Polynomial scale
    /// </summary>
    public class PolynomialScale : Scale
    {
        #region Constructors
        /// <summary>
        /// Constructs a polynomial scale object.
        /// </summary>
        /// <param name="name">Name of proposed scale object.</param>
        public PolynomialScale(string name)
            : base()
        {
            /// Allocate memory
            this.myNode = new SectionType(name, "efc327ee-9f55-5043-0433-babd68e52172");

            /// Initialize
            this.Initialize();

            /// Scale type
            this.SetScaleType(ScaleType.Polynomial);

            /// Default settings
            this.ScaleUnit = "V";

            // One empty array serves as both coefficient sets. Zero coefficients is inside the
            // allowed range of 0 to 10.
            double[] defaultCoeffs = new double[0];
            this.PolynomialCoeff = defaultCoeffs;
            this.ReversePolynomialCoeff = defaultCoeffs;
        }

        /// <summary>
        /// Constructs a polynomial scale object.
        /// </summary>
        /// <param name="name">Name of proposed scale object.</param>
        /// <param name="polynomialCoeff">Polynomial coefficient values.</param>
        /// <param name="reversePolynomialCoeff">Reverse polynomial coefficient values.</param>
        /// <param name="scaleUnit">Scale unit, Example "V" or "F".</param>
        public PolynomialScale(string name, double[] polynomialCoeff, double[] reversePolynomialCoeff, string scaleUnit)
            : base()
        {
            /// Allocate memory
            this.myNode = new SectionType(name, "efc327ee-9f55-5043-0433-babd68e52172");

            /// Initialize
            this.Initialize();

            /// Scale type
            this.SetScaleType(ScaleType.Polynomial);

            /// Set input
            this.ScaleUnit = scaleUnit;
            // Both setters range-check their arrays. More than 10 coefficients throws
            // ArgumentException after the node, scale type and unit have already been written. A
            // null array throws from value.Length.
            this.PolynomialCoeff = polynomialCoeff;
            this.ReversePolynomialCoeff = reversePolynomialCoeff;
        }

        internal PolynomialScale(BaseNodeType node)
            : base()
        {
            // This GUID must match the one the public constructors write and the ones ScaleFolder
            // and Scales look for. The string comparison is case-sensitive.
            if( node.TypeGUID == "efc327ee-9f55-5043-0433-babd68e52172" )
            {
                this.myNode = (SectionType)node;
                // Initialize is not called, so the existing node keeps its stored flags. Only the
                // scale type is written again.
                this.SetScaleType(ScaleType.Polynomial);
                return;
            }
            // Any other node type leaves myNode unset and throws.
            throw new ArgumentException("Object type mismatch","Polynomial Scale");
        }

        internal PolynomialScale(SectionType node)
            : base()
        {
            if( node.TypeGUID == "efc327ee-9f55-5043-0433-babd68e52172" )
            {
                this.myNode = node;
                this.SetScaleType(ScaleType.Polynomial);
                return;
            }
            throw new ArgumentException("Object type mismatch","Polynomial Scale");
        }

        internal PolynomialScale()
            : base()
        {
            // The object is left without a node. Any property access throws NullReferenceException
            // until myNode is assigned.
            this.myNode = null;
        }

        /// <summary>
        /// Destructor that sets myNode to null.
        /// </summary>
        ~PolynomialScale()
        {
            this.myNode = null;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Polynomial coefficients.
        /// </summary>
        /// <exception cref="System.ArgumentException">If number of coefficients is not within a valid range.</exception>
        public double[] PolynomialCoeff
        {
            get
            {
                double[] r;
                // Returns the array as the node gives it. The status of the get call is ignored.
                this.myNode.GetDoubleArrayProperty("Polynomial Coeff", out r);
                return r;
            }
            set
            {
                int numberOfCoeffs = value.Length;
                // The allowed count is 0 to 10 inclusive. For example, 11 coefficients throws and
                // the stored array is left unchanged.
                if (numberOfCoeffs <= 10 &&
                    numberOfCoeffs >= 0)
                {
                    this.myNode.SetDoubleArrayProperty("Polynomial Coeff", value);
                }
                else
                {
                    throw new ArgumentException(Properties.Resources.CoefficientsOutOfRange, "value");
                }
            }
        }
        /// <summary>
        /// Reverse polynomial coefficients.
        /// </summary>
        /// <exception cref="System.ArgumentException">If number of coefficients is not within a valid range.</exception>
        public double[] ReversePolynomialCoeff
        {
            get
            {
                double[] r;
                this.myNode.GetDoubleArrayProperty("Reverse Polynomial Coeff", out r);
                return r;
            }
            set
            {
                int numberOfCoeffs = value.Length;
                if (numberOfCoeffs <= 10 &&
                    numberOfCoeffs >= 0)
                {
                    this.myNode.SetDoubleArrayProperty("Reverse Polynomial Coeff", value);
                }
                else
                {
                    throw new ArgumentException(Properties.Resources.CoefficientsOutOfRange, "value");
                }
            }
        }
        #endregion

        #region Methods
        internal override void Initialize()
        {
            base.Initialize();
            return;
        }

        private void SetScaleType(ScaleType scaleType)
        {
            // The enum is stored as an unsigned 32-bit value, and Scale.ScaleType casts it back on
            // read.
            this.myNode.SetU32Property("Scale Type", (uint)scaleType);
        }
        #endregion
    }
}
